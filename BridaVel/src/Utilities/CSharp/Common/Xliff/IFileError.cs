/*
 * Pairs an error message with the index of the file it concerns.
 */
namespace BridaVel.Utilities.CSharp.Common.Xliff{
  public interface IFileError{
  
    int		FileIndex								{get;set;}
    string	ErrorMessage						{get;set;}
    
  }
  
}

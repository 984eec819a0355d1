/*
 * Describes one file to export: its index, its text encoding, its original and output file names,
 * whether target text is written as source, and a language-validation setting.
 */
using System;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.Xliff{
  public interface IExportFileDescription{
    
    int						FileIndex										{get;set;}
    Encoding			ExportFileEncoding					{get;set;}
    string				OriginalFileName						{get;set;}
    string				ExportFileName							{get;set;}
    Boolean				ExportTargetAsSource				{get;set;}
    LanguageValidation LanguageValidation					{get;set;}
    
  }
  
}

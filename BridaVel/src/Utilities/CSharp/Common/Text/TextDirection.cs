/*
 * Gives the two reading directions that text can run in.
 */
namespace BridaVel.Utilities.CSharp.Common.Text{
  public enum TextDirection{
    LeftToRight,
    RightToLeft
  }
}

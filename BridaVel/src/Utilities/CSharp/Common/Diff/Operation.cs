/*
 * Lists the three kinds of step a diff can record: delete, insert or equal.
 */
namespace BridaVel.Utilities.CSharp.Common.Diff{
  public enum Operation {
    Delete, Insert, Equal
  }
}

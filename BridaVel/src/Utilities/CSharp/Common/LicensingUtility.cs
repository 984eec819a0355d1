/*
 * Holds shared licensing identifiers: an enum of client kinds, an enum of license kinds with fixed
 * numbers, and string constants for translator licenses and the no-license result.
 */
namespace BridaVel.Utilities.CSharp.Common {
  public class LicensingUtility {

    /// <summary>
    /// Values are implicit and count from 0 at UNKNOWN_CLIENT, so inserting or reordering members
    /// changes their numbers.
    /// </summary>
    public enum ClientType {
      UNKNOWN_CLIENT,
      MT_CLIENT,
      MT_EXT_SERVER_ACCESS_CLIENT,
      TERMBASEWEB_CLIENT,
      TEXTBASEWEB_CLIENT,
      ANALYSISWEB,
      XLIFF,
      XLIFFWEB,
      AUTO_ALIGN_SCHEDULER
    };

    public enum LicenseType{
      TERMBASEWEB_ADMIN = 0,
      TERMBASEWEB_COLLABORATOR = 1,
      TERMBASEWEB_VIEWER = 2,

      TEXTBASEWEB_VIEWER = 3,

      XLIFFWEB_TRANSLATOR_EXTERNAL = 4,
      XLIFFWEB_TRANSLATOR_INTERNAL = 5
    };
    

    public const string EXTERNAL_TRANSLATOR_LICENSE = "EXTERNAL_TRANSLATOR_LICENSE"; 
    public const string INTERNAL_TRANSLATOR_LICENSE = "INTERNAL_TRANSLATOR_LICENSE";
    public const string NO_LICENSE_FOUND = "NONE";

  }
}

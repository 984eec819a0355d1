/*
 * Each permission is a distinct power of two, so a set of permissions can be combined with bitwise
 * OR.
 */
namespace BridaVel.Utilities.CSharp.Common{
  public enum TmCrud{
    /// <summary>
    /// For example, 1 | 2 | 64 = 67 grants retrieving matches, contributing and exporting.
    /// </summary>
    CAN_RETRIEVE_TM_MATCHES				= 1,
    CAN_CONTRIBUTE								= 2,
    CAN_MANAGE										= 4,
    CAN_DELETE_TRANSLATION_UNITS	= 8,
    CAN_DELETE_DOCUMENTS					= 16,
    CAN_UPDATE_METADATA						= 32,
    /// <summary>
    /// All seven flags together give 127.
    /// </summary>
    CAN_EXPORT										= 64
	  }
}

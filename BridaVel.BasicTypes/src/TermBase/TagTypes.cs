/*
 * Term tag kinds, each value a separate bit so tags can combine.
 */
namespace BridaVel.BasicTypes.TermBase
{
    public enum TagTypes: int
    {
        Accepted = 0x1, 
        Temporary = 0x2, 
        Refused = 0x4, 
        Misspelled = 0x8, 
        Prefered = 0x10 
    }
}

/*
 * Term base field types, given as plain codes.
 */
namespace BridaVel.BasicTypes.TermBase
{
    public enum TermBaseFieldTypes: int
    {
        /// <summary>
        /// Unlike the tag bits these run 1 to 16 in sequence, so OR-ing them is meaningless:
        /// FTSTRING | FTNUMBER gives 3, which is FTDATE.
        /// </summary>
        FTSTRING = 0x1, 
        FTNUMBER = 0x2, 
        FTDATE = 0x3, 
        FTYESNO = 0x4, 
        FTDESC = 0x5, 
        FTTAG = 0x6, 
        FTLISTBOX = 0x7, 
        FTIMAGE = 0x8, 
        FTVIDEO = 0x9, 
        FTSOUND = 0xa, 
        FTHTML = 0xb, 
        FTFILEREF = 0xc, 
        FTEXPREF = 0xd, 
        FTMULTIPLECHOICE = 0xe, 
        FTMULTILEVELCHOICE = 0xf, 
        FTMULTIMEDIA = 0x10, 
    }
}

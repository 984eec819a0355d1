/*
 * Holds four plain strings for one analysed segment: its text, its translation, and the text bases
 * and term bases attached to it.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnalyzeSegmentResult
    {
        public string Text { get; set; }
        public string Translation { get; set; }
        public string TextBases { get; set; }
        public string TermBases { get; set; }
    }
}

/*
 * Search result source kinds, each a distinct bit from 1 to 32.
 */
using System;

namespace BridaVel.BasicTypes.Search
{   
    [Serializable()]
    public enum SearchResultPriority
    {
        TermBase = 1,
        APM = 2,
        TextBase = 4,
        MT = 8,
        TermBaseSubSegment = 16,
        TextBaseSubSegment = 32,
    }
}

/*
 * Locates one occurrence of a term: the text base and document ids, the start and count of its
 * source and target segments, the source and target word positions, a Consecutive flag and the
 * Translation text. Every member is a settable property, so implementations are plain data
 * carriers for COM clients.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
    [Guid("C57EB2FE-0385-4179-9F83-6ACAD1552926")]
    public interface ITermHit
    {
        bool Consecutive
        {
            get;
            set;
        }

        int DocumentId
        {
            get;
            set;
        }

        int SourceSegmentCount
        {
            get;
            set;
        }

        int SourceSegmentStart
        {
            get;
            set;
        }

        int SourceWord
        {
            get;
            set;
        }

        int TargetSegmentCount
        {
            get;
            set;
        }

        int TargetSegmentStart
        {
            get;
            set;
        }

        int TargetWord
        {
            get;
            set;
        }

        int TextBaseId
        {
            get;
            set;
        }

        string Translation
        {
            get;
            set;
        }
    }
}

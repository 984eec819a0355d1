/*
 * Describes one subsegment result: where it lies in a text base document (offset, length, word
 * count, document name and number), whether it covers a full segment, the start and count of its
 * source and target segments, and its translation text. Every member is a settable property.
 */
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
    /// <summary>
    /// The Guid fixes the COM interface id; changing it breaks COM clients bound to it.
    /// </summary>
    [Guid("E9FD2D5D-E092-4ac4-BFC7-1C708476CF0B")]
    public interface ISubsegment
    {
        int TextBaseId
        {
            get;
            set;
        }

        int TextOffset
        {
            get;
            set;
        }

        int SegmentLength
        {
            get;
            set;
        }

        int WordCount
        {
            get;
            set;
        }

        string DocumentName
        {
            get;
            set;
        }

        int DocumentNumber
        {
            get;
            set;
        }

        bool FullSegment
        {
            get;
            set;
        }

        int SourceSegment
        {
            get;
            set;
        }

        int SourceCount
        {
            get;
            set;
        }

        int TargetSegment
        {
            get;
            set;
        }

        int TargetCount
        {
            get;
            set;
        }

        string TranslationText
        {
            get;
            set;
        }
    }
}

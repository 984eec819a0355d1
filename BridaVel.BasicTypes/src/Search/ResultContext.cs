/*
 * A plain data holder describing the text around a result. For both the source and the target side
 * it keeps a sentence index and count, the text, a list of segment ranges and a base index. It
 * also carries a read-only flag. Nothing here checks that the fields agree with one another.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BridaVel.BasicTypes.Segmentation;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class ResultContext
    {
        public const int DefaultSentenceRadious = 8;

        /// <summary>
        /// Both segmentation lists start empty rather than null, and SourceType starts at 2 while
        /// the other numbers start at 0.
        /// </summary>
        public ResultContext()
        {
            SourceSegmentation = new List<SegmentRange>();
            TargetSegmentation = new List<SegmentRange>();

            SourceType = 2;
        }

        public int SourceType
        {
            get; 
            set;
        }

        public int SourceSentenceIndex
        {
            get;
            set;
        }

        public int SourceSentenceCount
        {
            get; 
            set;
        }

        public string SourceText
        {
            get;
            set;
        }

        public List<SegmentRange> SourceSegmentation
        {
            get;
            set;
        }

        public int SourceBaseIndex
        {
            get;
            set;
        }

        public int TargetSentenceIndex
        {
            get;
            set;
        }

        public int TargetSentenceCount
        {
            get;
            set;
        }

        public string TargetText
        {
            get;
            set;
        }

        public List<SegmentRange> TargetSegmentation
        {
            get;
            set;
        }

        public int TargetBaseIndex
        {
            get;
            set;
        }

        public bool ReadOnly
        {
            get;
            set;
        }
    }
}

using BridaVel.BasicTypes.Metadata;
using BridaVel.BasicTypes.Search;
using BridaVel.BasicTypes.Segmentation;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace BridaVel.BasicTypes.Translation
{
    /// <summary>
    /// SentenceReplacement.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class SentenceReplacement
    {
        /// <summary>
        /// placeableCount.
        /// </summary>
        public int placeableCount { get; set; }

        /// <summary>
        /// TranslationSourceType.
        /// </summary>
        public int translationSource { get; set; }

        /// <summary>
        /// NumbersTranslated.
        /// </summary>
        public int numbersTranslated { get; set; }

        /// <summary>
        /// FuzzyValue.
        /// </summary>
        public float fuzzyValue { get; set; }

        /// <summary>
        /// FuzzyActions.
        /// </summary>
        public FuzzyActions fuzzyActions { get; set; }

        /// <summary>
        /// MetadataDefinitions.
        /// </summary>
        public UDFDefinitions MetadataDefinitions { get; set; }

        /// <summary>
        /// Metadata.
        /// </summary>
        public List<UDFValue> Metadata { get; set; }

        /// <summary>
        /// Action.
        /// </summary>
        public ModificationType Action { get; set; }

        /// <summary>
        /// sourceRange.
        /// </summary>
        public SegmentRange sourceRange;

        /// <summary>
        /// translationRange.
        /// </summary>
        public SegmentRange translationRange;
    }
}

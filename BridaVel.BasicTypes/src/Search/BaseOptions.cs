/*
 * Holds the search settings shared by the term base, translation memory and machine translation
 * option types, with a field-by-field comparison that the subclasses' Equals methods build on.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class BaseOptions
    {
        /// <summary>
        /// Only enabled, keepCaps and a minimum subsegment length of 2 differ from the default
        /// false, null or zero.
        /// </summary>
        public BaseOptions()
        {
            enabled = true;

            minSubsegmentLength = 2;
            keepCaps = true;
        }

        /// <summary>
        /// The same instance matches at once; otherwise every field must match, with language codes
        /// compared case-insensitively under the invariant culture, so "EN" equals "en" and two
        /// null codes are equal.
        /// </summary>
        public bool Equal(BaseOptions other)
        {
            if (other == this)
                return true;

            return enabled == other.enabled &&
                   String.Equals(sourceLang, other.sourceLang, StringComparison.InvariantCultureIgnoreCase) &&
                   String.Equals(targetLang, other.targetLang, StringComparison.InvariantCultureIgnoreCase) &&
                   caseSensitive == other.caseSensitive &&
                   keepCaps == other.keepCaps &&
                   searchSubsegments == other.searchSubsegments &&
                   minSubsegmentLength == other.minSubsegmentLength &&
                   useStemming == other.useStemming;
        }

        #region Properties
        public bool enabled { get; set; }
        public String sourceLang { get; set; }
        public String targetLang { get; set; }
        public bool caseSensitive { get; set; }
        public bool keepCaps { get; set; }
        public bool searchSubsegments { get; set; }
        public int minSubsegmentLength { get; set; }
        public bool useStemming { get; set; }
        #endregion
    }
}

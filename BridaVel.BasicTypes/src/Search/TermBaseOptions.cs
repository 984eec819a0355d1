/*
 * Term base search settings: the base options plus preferred-term selection, the tag bits to
 * search and a list of term base ids.
 */
using System;
using System.Runtime.InteropServices;
using BridaVel.BasicTypes.TermBase;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class TermBaseOptions : BaseOptions
    {
        public TermBaseOptions()
            : base()
        {
            ids = null;
            searchTags = TagBits.Default;
            selectPreferred = true;
        }

        /// <summary>
        /// Matches when the base fields match, both selectPreferred and searchTags agree, and
        /// matchIds accepts the two id arrays; the same instance matches at once.
        /// </summary>
        public bool Equals(TermBaseOptions other)
        {
            if (other == this)
                return true;

            if (!Equal(other))
                return false;

            if (selectPreferred != other.selectPreferred ||
                searchTags != other.searchTags)
                return false;

            return SearchOptionUtils.matchIds(ids, other.ids);
        }
        #region Properties
        public bool selectPreferred {get; set;}
        public int searchTags {get; set;}
        public int[] ids {get; set;}

        #endregion
    }
}

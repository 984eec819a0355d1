/*
 * Represents a translation proposed by a machine-translation add-on, identified by an add-on id,
 * with the add-on name kept as the source name. It reports a fixed source type, color and
 * priority. It counts as contiguous only with results from the same add-on. Its binary form is the
 * base part followed by the id and the name.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class MTResult : SearchResult
    {
        private string mAddonId;

        internal MTResult() { }

        public MTResult(int lBound, int uBound, string transl, bool isFullSeg, float fuzzyMatch, FuzzyActions fuzzyActions,
                    int matchedWords, bool merged, bool isStemmed, string addonId, string addonName)
            : base(lBound, uBound, transl, isFullSeg, matchedWords, fuzzyMatch, fuzzyActions, merged, isStemmed, addonName)
        {
            mAddonId = addonId;
        }

        public override byte getSourceType()
        {
            return SearchResultSource.MT;
        }

        public override Color getDefaultColor()
        {
            return Color.Fuchsia;
        }

        public override SearchResultPriority getPriority()
        {
            return SearchResultPriority.MT;
        }

        public override bool isContiguous(SearchResult other)
        {
            // Checking the exact runtime type first makes the cast to MTResult valid. Ids are
            // compared ignoring case, so "Engine" and "ENGINE" match.
            return other.GetType() == GetType() && String.Compare(mAddonId, (other as MTResult).mAddonId, true, CultureInfo.InvariantCulture) == 0;
        }

        protected override void readDetails(BinaryReader reader)
        {
            // The read order must match writeDetails: the id first, then the name.
            mAddonId = DeserializeUtil.readString(reader);
            mSourceName = DeserializeUtil.readString(reader);
        }

        protected override void writeDetails(BinaryWriter writer)
        {
            base.writeDetails(writer);
            SerializeUtil.writeString(writer, mAddonId);
            SerializeUtil.writeString(writer, mSourceName);
        }
    }
}

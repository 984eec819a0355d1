/*
 * Carries the settings for a terminology extraction job as a COM-visible data contract: depth
 * bounds, a minimum frequency, abbreviation and exclude switches, the text base path and a list of
 * integer language codes. OperationParams holds one in ExtractTerminologyParams, and its
 * TextBasePath is one of the sources that OperationParams.LogicalPath reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [Guid("FCB8D7AC-63EB-4040-9CA1-DBAB8F9BD3DF"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class ExtractTerminologyJobData : IExtractTerminologyJobData
    {
        public ExtractTerminologyJobData()
        {
            // The list is created here so that addLangCode and the count and index helpers have an
            // object to work on. Assigning langCodes later replaces this list rather than filling
            // it.
            mLangCodes = new List<int>();
        }

        [DataMember]
        public int MinDepth
        {
            get { return mMinDepth; }
            set { mMinDepth = value; }
        }

        [DataMember]
        public int MaxDepth
        {
            get { return mMaxDepth; }
            set { mMaxDepth = value; }
        }

        [DataMember]
        public bool UseAbbreviations
        {
            get { return mUseAbbreviations; }
            set { mUseAbbreviations = value; }
        }

        [DataMember]
        public bool UseExcludes
        {
            get { return mUseExcludes; }
            set { mUseExcludes = value; }
        }

        [DataMember]
        public List<int> langCodes
        {
            get { return mLangCodes; }
            set { mLangCodes = value; }
        }

        [DataMember]
        public string TextBasePath
        {
            get { return mTextBasePath; }
            set { mTextBasePath = value; }
        }

        public void addLangCode(int langCode)
        {
            mLangCodes.Add(langCode);
        }

        /// <summary>
        /// An index at or past the end returns -1 instead of throwing. With codes {9, 12}, index 1
        /// gives 12 and index 2 gives -1. A negative index passes the Count test and reaches the
        /// list indexer, which throws.
        /// </summary>
        public int getLangCode(int index)
        {
            return mLangCodes.Count > index ? mLangCodes[index] : -1;
        }

        public int getLangCodesCount()
        {
            return mLangCodes.Count;
        }

        [DataMember]
        public int MinFrequency {
            get { return mMinFrequency; }
            set { mMinFrequency = value; }
        }

        #region Private members

        private String mTextBasePath;
        private bool mUseExcludes;
        private bool mUseAbbreviations;
        private int mMinDepth;
        private int mMaxDepth;
        private List<int> mLangCodes;
        /// <summary>
        /// Starts at 2 unless it is set. The other numeric settings start at 0.
        /// </summary>
        private int mMinFrequency = 2;
        #endregion
    }
}

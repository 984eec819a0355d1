/*
 * Gathers the results of a text base build: the text base path, the conversion and extraction
 * error files, per-language indexing and extraction statistics, alignment statistics, a required
 * licensed word count, a build status, and any exception data. Workers append entries through the
 * add methods, which recreate a list that has been set to null. Readers use either the list
 * properties or the non-generic enumerator methods. forceToErrorState and getExceptionMessage mark
 * and report a failed build.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// The KnownType entries let the data contract serializer handle the element and exception
    /// types carried by these members.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ErrorFile))]
    [KnownType(typeof(IndexedLanguageStatistics))]
    [KnownType(typeof(ExtractedLanguageStatistics))]
    [KnownType(typeof(AlignmentStatistics))]
    [KnownType(typeof(JobExceptionData))]
    [Guid("22232E29-4968-42FC-8D09-2CB26A9411BF")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TextBaseBuilderResults : ITextBaseBuilderResults
    {
        private String mTextBasePath;
        private List<ErrorFile> mConversionErrors;
        private List<ErrorFile> mExtractionErrors;
        private List<IndexedLanguageStatistics> mIndexingStats;
        private List<ExtractedLanguageStatistics> mExtractionStats;
        private List<AlignmentStatistics> mAlignmentStats;
        private BuildStatus mStatus;

        /// <summary>
        /// All five lists start empty. Status keeps its enum default until it is set.
        /// </summary>
        public TextBaseBuilderResults()
        {
            mConversionErrors = new List<ErrorFile>();
            mExtractionErrors = new List<ErrorFile>();
            mIndexingStats = new List<IndexedLanguageStatistics>();
            mExtractionStats = new List<ExtractedLanguageStatistics>();
            mAlignmentStats = new List<AlignmentStatistics>();
        }

        #region ITextBaseBuilderResults Members
        /// <summary>
        /// Recreates the list if a setter assigned null, so adding still works after a null
        /// assignment. The other add methods follow the same pattern.
        /// </summary>
        public void addConversionError(ErrorFile errorFile)
        {
            if (mConversionErrors == null)
            {
                mConversionErrors = new List<ErrorFile>();
            }
            mConversionErrors.Add(errorFile);
        }

        public void addExtractionError(ErrorFile errorFile)
        {
            if (mExtractionErrors == null)
            {
                mExtractionErrors = new List<ErrorFile>();
            }
            mExtractionErrors.Add(errorFile);
        }

        public void addIndexingStatistics(IndexedLanguageStatistics indexedLangStats)
        {
            if (mIndexingStats == null)
            {
                mIndexingStats = new List<IndexedLanguageStatistics>();
            }
            mIndexingStats.Add(indexedLangStats);
        }

        public void addExtractionStatistics(ExtractedLanguageStatistics extractedLangStats)
        {
            if (mExtractionStats == null)
            {
                mExtractionStats = new List<ExtractedLanguageStatistics>();
            }
            mExtractionStats.Add(extractedLangStats);
        }

        public void addAlignmentStatistics(AlignmentStatistics alignedLangPairStats)
        {
            if (mAlignmentStats == null)
            {
                mAlignmentStats = new List<AlignmentStatistics>();
            }
            mAlignmentStats.Add(alignedLangPairStats);
        }

        [DataMember]
        public String TextBasePath
        {
            get { return mTextBasePath; }
            set { mTextBasePath = value; }
        }

        [DataMember]
        public List<ErrorFile> ConversionErrors
        {
            get { return mConversionErrors; }
            set { mConversionErrors = value; }
        }

        [DataMember]
        public List<ErrorFile> ExtractionErrors
        {
            get { return mExtractionErrors; }
            set { mExtractionErrors = value; }
        }

        [DataMember]
        public List<IndexedLanguageStatistics> IndexingStats
        {
            get { return mIndexingStats; }
            set { mIndexingStats = value; }
        }

        [DataMember]
        public List<ExtractedLanguageStatistics> ExtractionStats
        {
            get { return mExtractionStats; }
            set { mExtractionStats = value; }
        }

        [DataMember]
        public List<AlignmentStatistics> AlignmentStats
        {
            get { return mAlignmentStats; }
            set { mAlignmentStats = value; }
        }

        [DataMember]
        public int RequiredLicensedWordCount { get; set; }

        [DataMember]
        public BuildStatus Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        /// <summary>
        /// Overwrites whatever status was set with UnspecifiedError.
        /// </summary>
        public void forceToErrorState()
        {
            mStatus = BuildStatus.UnspecifiedError;
        }

        /// <summary>
        /// Unlike the add methods, the enumerator methods do not recreate a null list, so the list
        /// they read must be non-null.
        /// </summary>
        public IEnumerator getConversionErrors()
        {
            return mConversionErrors.GetEnumerator();
        }

        public IEnumerator getExtractionErrors()
        {
            return mExtractionErrors.GetEnumerator();
        }

        public IEnumerator getAlignmentStats()
        {
            return mAlignmentStats.GetEnumerator();
        }

        public IEnumerator getExtractionStats()
        {
            return mExtractionStats.GetEnumerator();
        }

        public IEnumerator getIndexingStats()
        {
            return mIndexingStats.GetEnumerator();
        }

        /// <summary>
        /// Joins the recorded exception's class name and message with '|', for example
        /// "IOException|Disk full". Returns an empty string when no exception was recorded.
        /// </summary>
        public String getExceptionMessage()
        {
            if (EncounteredException != null)
            {
                return String.Format("{0}|{1}", EncounteredException.ExceptionClassName, EncounteredException.Message);                
            }
            return String.Empty;
        }

        [DataMember]
        public JobExceptionData EncounteredException { get; set; }
        #endregion
    }
}

/*
 * Defines the job scheduler's WCF contract and the data shapes a job carries: operation
 * parameters, builder options and results, language and file descriptors, statistics, exception
 * data and log entries. scheduleJob takes an OperationParams. The other operations address a job
 * by an int jobId or work on logs by owner. The Guid-attributed interfaces give COM clients stable
 * interface ids. Several of them refer to concrete types such as TextBaseBuilderParams,
 * DeleteTuplesParams and ErrorFile rather than to their interfaces. The DataContract enums travel
 * in WCF messages by member name.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BridaVel.Utilities.CSharp.Common.WCF;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// Both fields have a DataMember attribute. Under DataContract serialization, only marked
    /// members are serialized.
    /// </summary>
    [DataContract]
    public struct LanguagePair
    {
        [DataMember]
        public string sourceLang;

        [DataMember]
        public string targetLang;
    }

    /// <summary>
    /// ComVisible(false) hides this service contract from COM. UICultureAwareBehavior is applied
    /// next to ServiceContract.
    /// </summary>
    [ComVisible(false)]
    [ServiceContract, UICultureAwareBehavior]
    public interface ITextBaseJobScheduler
    {
        [OperationContract]
        int cancelJob(int jobId);

        [OperationContract]
        void clearLog(string owner, OperationStatus status);

        [OperationContract]
        string getVersion();

        [OperationContract]
        bool isJobCompleted(int jobId);

        [OperationContract]
        JobLogEntry getJobLog(int jobId);

        [OperationContract]
        List<JobLogEntry> getAllJobLogs(string owner);

        /// <summary>
        /// The argument carries an OperationType together with separate parameter objects for
        /// builds, terminology extraction, alignment, tuple deletion and document renaming, plus an
        /// OperationScheduling that holds an ExecutionDate.
        /// </summary>
        [OperationContract]
        int scheduleJob(OperationParams operationParams);

        [OperationContract]
        bool checkTextBaseExists(int textBaseId);
    }

    /// <summary>
    /// This is the only internal interface here, so it is not visible outside the assembly or to
    /// COM, despite its Guid.
    /// </summary>
    [Guid("9CC31BED-00B1-49DD-B8F3-64A2FC94F3A7")]
    internal interface ITextBaseTmxExportParams
    {
        string TmxFileName{ get; set; }

        string SourceLangIsoCode { get; set; }

        string SourceTmxLanguage { get; set; }

        string TargetLangIsoCode { get; set; }

        string TargetTmxLanguage { get; set; }

        string TmxHeader { get; set; }

        string Parameters { get; set; }
    }

    /// <summary>
    /// The Guid fixes the COM interface id of this and of each following public interface. Changing
    /// one breaks COM clients built against the old id.
    /// </summary>
    [Guid("5064BF58-4B20-44AA-B017-09130110211B")]
    public interface IAlignmentLanguagePair
    {
        string LexiconPath { get; set; }

        string SourceLangIso { get; set; }

        string TargetLangIso { get; set; }
    }

    [Guid("8E1819F3-A794-4EEF-A75E-FBB072CDAA8B")]
    public interface IAlignmentOptions
    {
        int AlignmentMethod { get; set; }

        bool Confirm { get; set; }

        /// <summary>
        /// Collections are filled one item at a time through add methods, here and in IFileTuple,
        /// IDeleteTuplesParams, IExtractTerminologyJobData, IExtractionOptions and
        /// ITextBaseBuilderParams, rather than through settable list properties.
        /// </summary>
        void addLanguagePair(IAlignmentLanguagePair languagePair);
    }

    [Guid("4C00CB43-BA38-4AB5-8791-164FE1758E2D")]
    public interface IExtractedLanguageStatistics
    {
        /// <summary>
        /// Clone returns object, so a caller must cast the copy back to the statistics type.
        /// IIndexedLanguageStatistics and IErrorFile follow the same pattern.
        /// </summary>
        object Clone();

        float Coverage { get; set; }

        string IsoCode { get; set; }

        int ProcessedDocs { get; set; }

        int ProcessedWords { get; set; }

        int TermCount { get; set; }
    }

    [Guid("3813F0FD-AA32-464C-97E4-D80AD5A42A7A")]
    public interface IFileDescriptor
    {
        string ErrorDetails { get; set; }

        string IsoCode { get; set; }

        string Path { get; set; }

        string ImportCode { get; set; }

        bool IsTmx { get; set; }

        bool IsTtx { get; set; }

        bool IsXliff { get; set; }

        /// <summary>
        /// Type uses an enum nested in the concrete FileDescriptor class, so this interface depends
        /// on that class.
        /// </summary>
        FileDescriptor.FILE_DESCRIPTOR_TYPE Type { get; set; }
    }

    [Guid("2B92739C-44A5-4A9E-8511-4CE637620915")]
    public interface IFileTuple
    {
        int AlignmentMethod { get; set; }

        void addFileDescriptor(IFileDescriptor fileDescriptor);

        FileTupleStatus Status { get; set; }

        int TupleId { get; set; }

        string MetadataXml { get; set; }
    }

    [Guid("EDFDE82C-AA75-4261-AB3E-FDCC65F27437")]
    public interface IIndexedLanguageStatistics
    {
        object Clone();

        int DocCount { get; set; }

        int SegmentCount { get; set; }

        int WordClassCount { get; set; }

        int WordCount { get; set; }
    }

    [Guid("6FA7FF21-F68C-4370-9243-2A9FD9422D75")]
    public interface IDeleteTuplesParams
    {
        void addFileTuple(int tupleId);

        string TextBasePath { get; set; }
    }

    [Guid("C4B0816B-4FEA-4579-89AB-C8D375652440")]
    public interface IExtractTerminologyJobData
    {
        int MinDepth { get; set; }

        int MaxDepth { get; set; }

        void addLangCode(int langCode);

        /// <summary>
        /// Reads back the int language codes by index. getLangCodesCount gives the number of codes
        /// available for such a loop.
        /// </summary>
        int getLangCode(int index);

        int getLangCodesCount();

        bool UseAbbreviations { get; set; }

        bool UseExcludes { get; set; }

        string TextBasePath { get; set; }

        int MinFrequency { get; set; }
    }

    [Guid("84C061A2-190D-45A9-AE8D-8C845B6ACF5C")]
    public interface IErrorFile
    {       
        object Clone();

        string ErrorDetails { get; set; }

        string IsoCode { get; set; }

        string Language { get; set; }

        string Path { get; set; }

        int TupleIdx { get; set; }
    }

    [Guid("E5C34950-F3CE-4D5D-AF47-8225D4450132")]
    public interface IAlignmentStatistics
    {
        int AlignmentCount { get; set; }

        float Percentage { get; set; }

        string SourceLangIso { get; set; }

        string TargetLangIso { get; set; }
    }

    [Guid("60D5C85D-5354-40B8-BFB2-C95DE433876C")]
    public interface ITextBaseLanguage
    {
        string IsoCode { get; set; }
    }

    [Guid("C09E9D1E-3C84-4522-A8FC-86BDD7AC032B")]
    public interface IIndexingOptions
    {
        CarriageReturnUsage CarriageReturnUsage { get; set; }
    }

    [Guid("DA4D4E4D-0013-41DB-B874-436724264638")]
    public interface IExtractionOptions
    {
        void addLanguage(string language);

        bool LimitTermSize { get; set; }

        int MaxTermSize { get; set; }

        int MinTermFreq { get; set; }
    }

    [Guid("659E3C67-C319-400B-B9DE-42FA266C28F8")]
    public interface IOperationParams
    {
        /// <summary>
        /// These properties are typed as concrete classes (DeleteTuplesParams, OperationScheduling,
        /// TextBaseBuilderParams, ExtractTerminologyJobData, AlignmentOptions), so COM clients see
        /// those classes rather than the interfaces declared here.
        /// </summary>
        DeleteTuplesParams DeleteTuplesParams { get; set; }

        string LogicalPath {get; set;}

        int TextBaseId { get; set; }

        OperationType OperationType { get; set; }

        string Owner { get; set; }

        string PhysicalPath { get; set; }

        string SecurityToken { get; set; }

        string WindowsUserId { get; set; }

        string LocaleIso { get; set; }

        string TextBaseRepositoryPath { get; set; }

        OperationScheduling SchedulingParams { get; set; }

        TextBaseBuilderParams TextBaseBuilderParams { get; set; }

        ExtractTerminologyJobData ExtractTerminologyParams { get; set; }

        AlignmentOptions AlignAllParams { get; set; }

        string OperationGuid { get; set; }

        /// <summary>
        /// Returns the whole parameter set as one Base64 text string.
        /// </summary>
        string ToBase64();

        /// <summary>
        /// Rename original documents parameters
        /// </summary>
        RenameOriginalDocumentsParams RenameOriginalDocumentsParams { get; set; }
    }

    [Guid("B6E611C6-80A5-4C34-85AB-8717618B907B")]
    public interface IOperationScheduling
    {
        DateTime ExecutionDate { get; set; }
    }

    [Guid("7573A0D5-F9AD-40A5-86F0-0D904CC500A3")]
    public interface ITextBaseBuilderParams
    {
        /// <summary>
        /// The options are passed as interfaces here, while IOperationParams exposes concrete
        /// parameter classes.
        /// </summary>
        void setAlignmentOptions(IAlignmentOptions alignmentOptions);

        string DirServer { get; set; }

        string DirServerProtocol { get; set; }

        string DirServerPort { get; set; }

        string DirServerWebApp { get; set; }

        bool DoAlign { get; set; }

        bool DoExtraction { get; set; }

        string ErrorList { get; set; }

        void setExtractionOptions(IExtractionOptions extractionOptions);

        void addTuple(IFileTuple fileTuple);

        void setIndexingOptions(IIndexingOptions indexingOptions);

        void addLanguage(ITextBaseLanguage language);

        string ConversionOptions { get; set; }

        void addMetadataMapping(IMetadataMapping map);

        string Login { get; set; }

        string PasswordHash { get; set; }

        int Port { get; set; }

        string Server { get; set; }

        string TextBasePath { get; set; }

        string SourceLanguage { get; set; }

        string TextBaseToMergePath { get; set; }

        bool UploadFiles { get; set; }
    
        string WebApp { get; set; }
    }

    [Guid("26DC9E07-D359-48B0-AAD8-180587584A57")]
    public interface ITextBaseBuilderResults
    {
        void addAlignmentStatistics(AlignmentStatistics alignedLangPairStats);

        void addConversionError(ErrorFile errorFile);

        void addExtractionError(ErrorFile errorFile);

        void addExtractionStatistics(ExtractedLanguageStatistics extractedLangStats);

        void addIndexingStatistics(IndexedLanguageStatistics indexedLangStats);

        /// <summary>
        /// These getters return the non-generic IEnumerator, so each item arrives as object and
        /// needs a cast before use.
        /// </summary>
        System.Collections.IEnumerator getConversionErrors();

        System.Collections.IEnumerator getExtractionErrors();

        System.Collections.IEnumerator getAlignmentStats();

        System.Collections.IEnumerator getExtractionStats();

        System.Collections.IEnumerator getIndexingStats();

        string TextBasePath { get; set; }

        /// <summary>
        /// Exception details travel as the class-name and message strings defined by
        /// IJobExceptionData, not as an Exception object.
        /// </summary>
        JobExceptionData EncounteredException { get; set; }

        string getExceptionMessage();
    }

    [DataContract]
    public enum FileTupleStatus
    {
        [EnumMember]
        None,
        [EnumMember]
        Success,
        [EnumMember]
        Partial,
        [EnumMember]
        Fail
    }

    /// <summary>
    /// Underlying numbers follow declaration order: Append is 0, Reindex is 8 and
    /// RenameOriginalDocuments is 9. Data-contract serialization sends names, but COM interop and
    /// any stored integers use these numbers, so inserting a value in the middle shifts every later
    /// one.
    /// </summary>
    [DataContract]
    public enum OperationType
    {
        [EnumMember]
        Append,
        [EnumMember]
        Rebuild,
        [EnumMember]
        DeleteTuples,
        [EnumMember]
        Build,
        [EnumMember]
        ExtractTerminology,
        [EnumMember]
        Merge,
        [EnumMember]
        AutoAlignment,
        [EnumMember]
        ExportTmx,
        [EnumMember]
        Reindex,
         /// <summary>
        /// Rename original documents operation
        /// </summary>
        [EnumMember]
        RenameOriginalDocuments
    }

    /// <summary>
    /// Pending is 0, so default(OperationStatus) and an unset field read as Pending.
    /// </summary>
    [DataContract]
    public enum OperationStatus
    {
        [EnumMember]
        Pending,
        [EnumMember]
        InProgress,
        [EnumMember]
        Finished,
        [EnumMember]
        Cancelled,
        [EnumMember]
        Failed
    }

    /// <summary>
    /// Success is 0, so default(BuildStatus) and an unset field read as Success.
    /// </summary>
    [DataContract]
    public enum BuildStatus
    {
        [EnumMember]
        Success,
        [EnumMember]
        UnspecifiedError,
        [EnumMember]
        InsufficientWordLicenses
    }

    /// <summary>
    /// Unlike the other enums here, this one has no DataContract or EnumMember attributes. Its
    /// values are cruBreak 0, cruDoNotBreak 1 and cruBreakOnly 2, and IIndexingOptions exposes it.
    /// </summary>
    public enum CarriageReturnUsage
    {
        cruBreak,
        cruDoNotBreak, 
        cruBreakOnly
    }

    [Guid("8E20B0C6-918B-470F-A9B3-F2295F15077E")]
    public interface IJobLogEntry
    {
        DateTime DueDate { get; set; }

        int JobId { get; set; }

        OperationStatus OperationStatus { get; set; }

        OperationType OperationType { get; set; }

        DateTime PostDate { get; set; }

        string TextBaseLogicalPath { get; set; }

        /// <summary>
        /// Ties a log entry to its builder results; through EncounteredException these also carry
        /// any job exception.
        /// </summary>
        TextBaseBuilderResults TextBaseResults { get; set; }

        int ErrorCode { get; set; }

        string ErrorMessage { get; set; }
    }

    [Guid("B45F22A7-AF17-46CF-B54E-71719E4AF5ED")]
    public interface IJobExceptionData
    {
        string ExceptionClassName { get; set; }

        string Message { get; set; }

        string InnerExceptionClassName { get; set; }

        string InnerMessage { get; set; }
        
    }

    /// <summary>
    /// Each mapping pairs a Name at a Level with a MultitransName and MultitransId. Instances are
    /// added through ITextBaseBuilderParams.addMetadataMapping.
    /// </summary>
    [Guid("AF061953-5957-4CC3-BCA7-5383021A1C2B")]
    public interface IMetadataMapping
    {
        int Level { get; set; }
        string Name { get; set; }
        string MultitransName { get; set; }
        int MultitransId { get; set; }
    }


}

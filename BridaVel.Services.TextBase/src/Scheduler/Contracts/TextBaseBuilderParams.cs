/*
 * Collects everything a text base build job needs: connection details for the server and for a
 * directory server, the login and password hash, the target text base and an optional one to merge
 * into it, the languages and the source language, the file tuples to import, metadata mappings,
 * and option objects for indexing, alignment, extraction and conversion. Three flags choose
 * whether files are uploaded, aligned and extracted. The add and set methods take interface types
 * and cast them to the concrete classes before storing them. ToString renders the whole set as a
 * multi-line description for logs.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using System.Text;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [DataContract]
    [Guid("41C75673-C7E1-44CC-8518-B23970D8DA74")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TextBaseBuilderParams : ITextBaseBuilderParams
    {
        private String mServer;
        private int mPort;
        private String mWebApp;
        private String mLogin;
        private String mPasswordHash;
        private String mTextBasePath;
        private String mSourceLanguage;
        private String mTextBaseToMergePath;
        private String mDirServer;
        private String mDirServerPort;
        private String mDirServerWebApp;

        /// <summary>
        /// ToString uses DoAlign and DoExtraction to decide whether to print the alignment and
        /// extraction options. It only echoes UploadFiles.
        /// </summary>
        private bool mUploadFiles;
        private bool mDoAlign;
        private bool mDoExtraction;
        private List<TextBaseLanguage> mLanguages;
        private List<FileTuple> mFileTuples;
        private IndexingOptions mIndexingOptions;
        private AlignmentOptions mAlignmentOptions;
        private ExtractionOptions mExtractionOptions;
        private List<MetadataMapping> mMetadataMappings;
        private String mConversionOptions;

        /// <summary>
        /// A plain string carried along with the parameters. Nothing in this class writes to it.
        /// </summary>
        private String mErrorList;

        /// <summary>
        /// Languages, tuples and mappings start as empty lists, so the add methods can append right
        /// away. The indexing, alignment and extraction options stay null until set, and
        /// ConversionOptions is set to null explicitly.
        /// </summary>
        public TextBaseBuilderParams()
        {
            mLanguages = new List<TextBaseLanguage>();
            mFileTuples = new List<FileTuple>();
            mMetadataMappings = new List<MetadataMapping>();
            mConversionOptions = null;
        }

        #region IBuilderParams Members

        /// <summary>
        /// Returns false whatever argument it is given.
        /// </summary>
        public bool intersectsWith(TextBaseBuilderParams builderParams)
        {
            return false;
        }

        #region Public Properties
        [DataMember]
        public String Server
        {
            get { return mServer; }
            set { mServer = value; }
        }

        /// <summary>
        /// ToString decides on Port alone: a non-zero Port prints Server with Port, and 0 prints
        /// Server with WebApp.
        /// </summary>
        [DataMember]
        public Int32 Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        [DataMember]
        public String WebApp
        {
            get { return mWebApp; }
            set { mWebApp = value; }
        }
        [DataMember]
        public String Login
        {
            get { return mLogin; }
            set { mLogin = value; }
        }

        [DataMember]
        public String PasswordHash
        {
            get { return mPasswordHash; }
            set { mPasswordHash = value; }
        }

        [DataMember]
        public String TextBasePath
        {
            get { return mTextBasePath; }
            set { mTextBasePath = value; }
        }

        [DataMember]
        public String SourceLanguage
        {
            get { return mSourceLanguage; } 
            set { mSourceLanguage = value; }
        }

        [DataMember]
        public String TextBaseToMergePath
        {
            get { return mTextBaseToMergePath; }
            set { mTextBaseToMergePath = value; }
        }

        /// <summary>
        /// An auto-property with no m-prefixed backing field. ToString prints it only when it is
        /// not null or empty.
        /// </summary>
        [DataMember]
        public String TextBaseToMergePhysicalPath
        {
            get;
            set; 
        }

        [DataMember]
        public String DirServer
        {
            get { return mDirServer; }
            set { mDirServer = value; }
        }

        /// <summary>
        /// An auto-property that ToString does not print.
        /// </summary>
        [DataMember]
        public String DirServerProtocol
        {
            get;
            set;
        }

        [DataMember]
        public String DirServerPort
        {
            get { return mDirServerPort; }
            set { mDirServerPort = value; }
        }

        [DataMember]
        public String DirServerWebApp
        {
            get { return mDirServerWebApp; }
            set { mDirServerWebApp = value; }
        }

        [DataMember]
        public bool UploadFiles
        {
            get { return mUploadFiles; }
            set { mUploadFiles = value; }
        }

        [DataMember]
        public bool DoAlign
        {
            get { return mDoAlign; }
            set { mDoAlign = value; }
        }

        [DataMember]
        public bool DoExtraction
        {
            get { return mDoExtraction; }
            set { mDoExtraction = value; }
        }

        /// <summary>
        /// When the field is null, for example after null was assigned, the getter returns a new
        /// empty list without storing it, so items added to that returned list are not kept.
        /// addLanguage bypasses the getter and uses the field directly.
        /// </summary>
        [DataMember]
        public List<TextBaseLanguage> Languages
        {
            get
            {
                if (mLanguages == null)
                {
                    return new List<TextBaseLanguage>();
                }
                return mLanguages;
            }
            set { mLanguages = value; }
        }

        /// <summary>
        /// Casts to TextBaseLanguage, so any other ITextBaseLanguage implementation throws
        /// InvalidCastException. A null argument passes the cast and is added as null. The field
        /// must be non-null here.
        /// </summary>
        public void addLanguage(ITextBaseLanguage language)
        {
            mLanguages.Add((TextBaseLanguage)language);
        }

        [DataMember]
        public List<FileTuple> FileTuples
        {
            get { return mFileTuples; }
            set { mFileTuples = value; }
        }

        /// <summary>
        /// Works the same way as addLanguage: the argument is cast to FileTuple and appended to the
        /// field, which must be non-null.
        /// </summary>
        public void addTuple(IFileTuple fileTuple)
        {
            mFileTuples.Add((FileTuple)fileTuple);
        }

        [DataMember]
        public IndexingOptions IndexingOptions
        {
            get { return mIndexingOptions; }
            set { mIndexingOptions = value; }
        }

        /// <summary>
        /// Casts to IndexingOptions and stores the result. Null is stored as null, and any other
        /// implementation throws InvalidCastException. The alignment and extraction setters below
        /// follow the same rule.
        /// </summary>
        public void setIndexingOptions(IIndexingOptions indexingOptions)
        {
            mIndexingOptions = (IndexingOptions) indexingOptions;
        }

        [DataMember]
        public AlignmentOptions AlignmentOptions
        {
            get { return mAlignmentOptions; }
            set { mAlignmentOptions = value; }
        }

        public void setAlignmentOptions(IAlignmentOptions alignmentOptions)
        {
            mAlignmentOptions = (AlignmentOptions) alignmentOptions;
        }

        [DataMember]
        public ExtractionOptions ExtractionOptions
        {
            get { return mExtractionOptions; }
            set { mExtractionOptions = value; }
        }

        public void setExtractionOptions(IExtractionOptions extractionOptions)
        {
            mExtractionOptions = (ExtractionOptions) extractionOptions;
        }

        [DataMember]
        public List<MetadataMapping> MetadataMappings
        {
            get { return mMetadataMappings; }
            set { mMetadataMappings = value; }
        }

        [DataMember]
        public String ConversionOptions
        {
            get { return mConversionOptions; }
            set { mConversionOptions = value; }
        }

        /// <summary>
        /// Casts the mapping to MetadataMapping and appends it. This relies on mMetadataMappings
        /// not having been set to null.
        /// </summary>
        public void addMetadataMapping(IMetadataMapping map)
        {
            mMetadataMappings.Add((MetadataMapping)map);
        }

        [DataMember]
        public String ErrorList
        {
            get { return mErrorList; }
            set { mErrorList = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Builds a first line of space-separated key="value" pairs. After it come the conversion,
        /// extraction and alignment options, each on its own line, then the metadata mappings and
        /// file tuples indented with tabs.
        /// </summary>
        public override String ToString()
        {
            StringBuilder paramString = new StringBuilder();

            paramString.AppendFormat("Login=\"{0}\"", mLogin);
            // For example, Server "host" with Port 8080 gives Server:Port="host:8080". With Port 0
            // and WebApp "app" it gives Server:WebApp="host/app".
            if (Port != 0)
            {
                paramString.AppendFormat(" Server:Port=\"{0}:{1}\"", Server, Port);                
            }
            else
            {
                paramString.AppendFormat(" Server:WebApp=\"{0}/{1}\"", Server, WebApp);                
            }
            paramString.AppendFormat(" Align=\"{0}\"", DoAlign);
            paramString.AppendFormat(" Extract=\"{0}\"", DoExtraction);
            paramString.AppendFormat(" UploadFiles=\"{0}\"", UploadFiles);
            // String.Join calls ToString on each language, which returns its IsoCode, so two
            // languages print as, for example, "en|fr".
            paramString.AppendFormat(" Languages=\"{0}\"", String.Join("|", Languages));
            paramString.AppendFormat(" SourceLanguage=\"{0}\"", SourceLanguage);
            paramString.AppendFormat(" Textbase=\"{0}\"", TextBasePath);
            if (!String.IsNullOrEmpty(TextBaseToMergePath))
            {
                paramString.AppendFormat(" TextBaseToMerge(Logical)=\"{0}\"", TextBaseToMergePath);
            }
            if (!String.IsNullOrEmpty(TextBaseToMergePhysicalPath))
            {
                paramString.AppendFormat(" TextBaseToMerge(Physical)=\"{0}\"", TextBaseToMergePhysicalPath);
            }
            paramString.AppendLine();
            if (ConversionOptions != null)
            {
                paramString.AppendFormat("ConversionOptions:{0}\n", ConversionOptions.ToString());
            }
            // Extraction and alignment options are printed only when they are present and their
            // flag is on. Conversion options only need to be non-null.
            if (ExtractionOptions != null && DoExtraction)
            {
                paramString.AppendFormat("ExtractionOptions:{0}\n", ExtractionOptions.ToString());
            }
            if (AlignmentOptions != null && DoAlign)
            {
                paramString.AppendFormat("AlignmentOptions:{0}\n", AlignmentOptions.ToString());
            }

            // The mapping and tuple lists are non-null after construction unless null is assigned,
            // so their headers usually appear even when the lists are empty.
            if (MetadataMappings != null)
            {
                paramString.AppendLine("MetadataMappings:");
                foreach (var mdm in MetadataMappings)
                {
                    paramString.Append('\t');
                    paramString.AppendLine(mdm.ToString());
                }
            }

            if (FileTuples != null)
            {
                paramString.AppendLine("Tuples:");
                foreach (var tuple in FileTuples)
                {
                    paramString.AppendFormat("\tTuple {0}\n", tuple.TupleId);
                    foreach (var fileDescriptor in tuple.FileDescriptors)
                    {
                        // A descriptor whose Path is null or empty is skipped, but the tuple's
                        // header line has already been written.
                        if (!String.IsNullOrEmpty(fileDescriptor.Path))
                        {
                            paramString.AppendFormat("\t\t{0}\n", fileDescriptor.ToString());                            
                        }
                    }
                }
            }

            return paramString.ToString();
        }
    }
}

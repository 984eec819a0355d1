/*
 * Collects everything the scheduler needs to run one text base operation. That includes an
 * operation type, per-kind parameter objects (builder, TMX export, tuple deletion, terminology
 * extraction, align-all, renaming), owner and scheduling, security and locale values, and
 * physical, logical and repository paths. Job wraps an instance, reads its type, logical path and
 * scheduling from it, and pushes its own JobId into it. ToBase64 and createFromBase64 convert the
 * whole object to base64-wrapped DataContract XML and back, so only data-member properties travel.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [Guid("D185806E-5BAA-40DE-A2D0-A5DD7651A8B4"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class OperationParams : IOperationParams
    {
        #region private members        
        private TextBaseBuilderParams   mTextBaseBuilderParams;
        private TextBaseTmxExportParams mTextBaseTmxExportParams;
        private DeleteTuplesParams      mDeleteTuplesParams;
        private ExtractTerminologyJobData mExtractTerminologyParams;
        private AlignmentOptions mAlignAllParams;
                        
        private string mSecurityToken;
        private OperationType    mOperationType;
        private string           mOwner;
        private OperationScheduling mSchedulingParams;
        private String           mPhysicalPath;
        /// <summary>
        /// Used only as a fallback: LogicalPath returns it only when none of the builder,
        /// delete-tuples or extraction params is present.
        /// </summary>
        private String           mLogicalPath;
        private int mTextBaseId;
        private String           mTextBaseRepositoryPath;
        private String           mOperationGuid;
        #endregion privae members
                        
        #region Constructors

        public OperationParams()
        {                   
        }

        /// <summary>
        /// Sets no owner or scheduling, so a Job built from this without further setup is treated
        /// as immediate.
        /// </summary>
        public OperationParams(OperationType operationType, TextBaseBuilderParams textBaseBuilderParams)
        {
            mOperationType          = operationType;
            mTextBaseBuilderParams  = textBaseBuilderParams;
        }

        public OperationParams(OperationType            operationType, 
                               TextBaseBuilderParams    textBaseBuilderParams,                                
                               string                   owner,
                               OperationScheduling     schedulingParams)
        {
            mOperationType = operationType;
            mTextBaseBuilderParams = textBaseBuilderParams;
            setCommonParams(owner, schedulingParams);
        }

        /// <summary>
        /// The operation type is fixed to DeleteTuples here.
        /// </summary>
        public OperationParams(DeleteTuplesParams   deleteTuplesParams,
                               string                owner,
                               OperationScheduling  schedulingParams)
        {
            mOperationType         = OperationType.DeleteTuples;
            mDeleteTuplesParams    = deleteTuplesParams;
            setCommonParams(owner, schedulingParams);
        }
        #endregion constructors

        /// <summary>
        /// Writes every data-member property to an in-memory stream through DataContractSerializer,
        /// then base64-encodes the bytes. The mLogicalPath field itself is not written; the
        /// computed LogicalPath value is written instead.
        /// </summary>
        public String ToBase64()
        {
            byte[] bytes = null;
            DataContractSerializer serializer = new DataContractSerializer(
                typeof(OperationParams));

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, this);
                bytes = ms.ToArray();
            }

            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Reverses ToBase64. Convert.FromBase64String throws ArgumentNullException on null and
        /// FormatException on invalid base64. ReadObject throws SerializationException when the
        /// decoded bytes are not OperationParams XML.
        /// </summary>
        public static OperationParams createFromBase64(String base64Text)
        {
            OperationParams operationParams = null;
            DataContractSerializer serializer = new DataContractSerializer(
                typeof(OperationParams));

            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(base64Text)))
            {
                operationParams = (OperationParams)serializer.ReadObject(ms);
            }

            return operationParams;
        }

        /// <summary>
        /// Shared by the constructors that take an owner and scheduling.
        /// </summary>
        private void setCommonParams(string owner, OperationScheduling schedulingParams)
        {
            mOwner = owner;
            mSchedulingParams = schedulingParams;
        }                     

        [DataMember]
        public TextBaseBuilderParams TextBaseBuilderParams
        {
            get { return mTextBaseBuilderParams; }
            set { mTextBaseBuilderParams = value; }
        }

        [DataMember]
        public TextBaseTmxExportParams TextBaseTmxExportParams
        {
            get { return mTextBaseTmxExportParams; }
            set { mTextBaseTmxExportParams = value; }
        }

        /// <summary>
        /// Casts to the concrete type, so another ITextBaseBuilderParams implementation throws
        /// InvalidCastException; setDeleteTuplesParams behaves the same way.
        /// </summary>
        public void setTextBaseBuilderParams(ITextBaseBuilderParams value)
        {
            mTextBaseBuilderParams = (TextBaseBuilderParams)value;
        }

        [DataMember]
        public AlignmentOptions AlignAllParams
        {
            get { return mAlignAllParams; }
            set { mAlignAllParams = value; }
        }

        [DataMember]
        public ExtractTerminologyJobData ExtractTerminologyParams
        {
            get { return mExtractTerminologyParams; }
            set { mExtractTerminologyParams = value; }
        }

        [DataMember]
        public DeleteTuplesParams DeleteTuplesParams
        {
            get { return mDeleteTuplesParams; }
            set { mDeleteTuplesParams = value; }
        }
        
        [DataMember]
        public string SecurityToken
        {
            get { return mSecurityToken; }
            set { mSecurityToken = value;}
        }

        [DataMember]
        public string WindowsUserId { get; set; }

        [DataMember]
        public string LocaleIso { get; set; }

        public void setDeleteTuplesParams(IDeleteTuplesParams value)
        {
            mDeleteTuplesParams = (DeleteTuplesParams)value;
        }
                
        [DataMember]
        public OperationType OperationType
        {
            get { return mOperationType; }
            set { mOperationType = value; }
        }
        
        [DataMember]
        public string Owner
        {
            get { return mOwner; }
            set { mOwner = value;}
        }

        /// <summary>
        /// Job.JobId's setter copies the job's id here, so the id is carried along when these
        /// params are serialized.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        [DataMember]
        public OperationScheduling SchedulingParams
        {
            get { return mSchedulingParams;}
            set { mSchedulingParams = value;}
        }
        
        /// <summary>
        /// Uses as, so an IOperationScheduling that is not an OperationScheduling sets
        /// SchedulingParams to null instead of throwing. A Job built afterwards then counts as
        /// immediate.
        /// </summary>
        public void setSchedulingParams(IOperationScheduling value)
        {
            mSchedulingParams = value as OperationScheduling;
        }

        [DataMember]
        public string PhysicalPath
        {
            get { return mPhysicalPath;   }
            set { mPhysicalPath = value;  }
        }        

        [DataMember]
        public string LogicalPath
        {
            // Returns the first source present, in this order: builder params, delete-tuples
            // params, extraction params, then the stored field. With builder params whose
            // TextBasePath is tb/a and a stored tb/b, the result is tb/a.
            get 
            {
                if (this.TextBaseBuilderParams != null) return this.TextBaseBuilderParams.TextBasePath;
                if (this.DeleteTuplesParams != null)    return this.DeleteTuplesParams.TextBasePath;
                if (this.ExtractTerminologyParams != null) return this.ExtractTerminologyParams.TextBasePath;

			    return mLogicalPath;
            }                        
            // Writes through to the builder params if present, otherwise to the delete-tuples
            // params, and always stores the value in the field as well. Extraction params are
            // never written, so when only ExtractTerminologyParams is set, reads keep returning
            // its TextBasePath.
            set 
            {                                     
                if (this.TextBaseBuilderParams != null)     this.TextBaseBuilderParams.TextBasePath = value;                
                else if (this.DeleteTuplesParams != null)   this.DeleteTuplesParams.TextBasePath = value;                                
                
                mLogicalPath = value;                
            }
        }

        [DataMember]
        public int TextBaseId
        {
            get { return mTextBaseId;   }
            set { mTextBaseId = value;  }
        }

        [DataMember]
        public string TextBaseRepositoryPath
        {
            get { return mTextBaseRepositoryPath;  }
            set { mTextBaseRepositoryPath = value; }
        }                

        [DataMember]
        public string OperationGuid
        {
            get
            {
                return mOperationGuid;
            }
            set
            {
                mOperationGuid = value;
            }
        }

        [DataMember]
        public int AvailableLicensedWordCount { get; set; }
        
        [DataMember, Obsolete("Advanced Linguistics is no longer supported. Please delete this property and update client COM references.")]
        public string[] LxLanguages { get; set; }

        [DataMember]
        public RenameOriginalDocumentsParams RenameOriginalDocumentsParams { get; set; }

        /// <summary>
        /// Null paths print as N/A. Only the builder and delete-tuples params are appended, each on
        /// its own line through its own ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("LogicalPath: {0}\n", LogicalPath ?? "N/A");
            sb.AppendFormat("PhysicalPath: {0}\n", PhysicalPath ?? "N/A");
            sb.AppendFormat("OperationType: {0}\n", OperationType);

            if (TextBaseBuilderParams != null)
            {
                sb.Append("TextBaseBuilderParams: ");
                sb.AppendLine(TextBaseBuilderParams.ToString());
            }
            if (DeleteTuplesParams != null)
            {
                sb.Append("DeleteTuplesParams: ");
                sb.AppendLine(DeleteTuplesParams.ToString());

            }

            return sb.ToString();
        }
    }
}

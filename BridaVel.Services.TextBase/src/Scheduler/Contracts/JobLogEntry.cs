/*
 * Holds one log record for a scheduler job: its id, the text base logical path, post and due
 * dates, status, operation type, builder results, and an error code and message. Job keeps one
 * instance and refreshes the id, type, status and path every time its JobLog is read, and the due
 * date too when scheduling params exist. PostDate is set through Job.setPostDate, which also
 * clears TextBaseResults.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// KnownType registers TextBaseBuilderResults with the DataContract serializer for the
    /// TextBaseResults member.
    /// </summary>
    [Guid("54AE1D11-5A04-4CDC-B2DE-D147F1CB9BB9"),
        ClassInterface(ClassInterfaceType.None),
        KnownType(typeof(TextBaseBuilderResults)),
        DataContract]
    public class JobLogEntry : IJobLogEntry
    {
        #region private members        
        private int mJobId;
        private String mTextBaseLogicalPath;
        private DateTime mPostDate;
        /// <summary>
        /// For a job built without scheduling params this stays at its default, DateTime.MinValue,
        /// because Job copies an execution date only when one exists.
        /// </summary>
        private DateTime mDueDate;
        private OperationStatus mOperationStatus;
        private OperationType mOperationType;
        private TextBaseBuilderResults mTextBaseResults;
        private int mErrorCode;
        private String mErrorMessage;
        #endregion private members

        public JobLogEntry()
        { }

        [DataMember]
        public int JobId
        {
            get { return mJobId; }
            set { mJobId = value; }
        }        

        [DataMember]
        public String TextBaseLogicalPath
        {
            get { return mTextBaseLogicalPath; }
            set { mTextBaseLogicalPath = value; }
        }

        [DataMember]
        public DateTime PostDate
        {
            get { return mPostDate;   }
            set { mPostDate = value;  }
        }
               
        [DataMember]
        public DateTime DueDate
        {
            get { return mDueDate;   }
            set { mDueDate = value;  }
        }        

        [DataMember]
        public OperationStatus OperationStatus
        {
            get { return mOperationStatus;   }
            set { mOperationStatus = value;  }
        }        

        [DataMember]
        public OperationType OperationType
        {
            get { return mOperationType;   }
            set { mOperationType = value;  }
        }
        
        [DataMember]
        public TextBaseBuilderResults TextBaseResults
        {
            get { return mTextBaseResults;   }
            set { mTextBaseResults = value;  }
        }

        [DataMember]
        public int ErrorCode
        {
            get { return mErrorCode;   }
            set { mErrorCode = value;  }
        }        

        [DataMember]
        public String ErrorMessage
        {
            get { return mErrorMessage;   }
            set { mErrorMessage = value;  }
        }
    }
}

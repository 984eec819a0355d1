using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{    
    /// <summary>
    /// Scheduler-defined unit of work that outlines one specific
    /// operation to be performed on a TextBase (or more generally
    /// on an Index library).
    /// 
    /// Scheduled operations include building or refreshing a TextBase,
    /// adding or removing documents or file groups from an existing 
    /// TextBase, aligning a TextBase, or copying a TextBase.
    /// </summary>
    [Serializable]
    public class Job
    {  
        #region Private data members
        private int mJobId;        
        private OperationStatus mStatus;        
        private OperationParams mOperationParam;
        private JobLogEntry mJobLog;        
        private Dictionary<string, string> mData;
        private bool mIsImmediate;
        #endregion
        
        #region Constructors

        /// <summary>
        /// operationParam must not be null, since its SchedulingParams is read straight away. A job
        /// with no scheduling params is treated as immediate.
        /// </summary>
        public Job(OperationParams operationParam)
        {
            mIsImmediate = false;
            mOperationParam = operationParam;
            mJobId = -1;
            mStatus = OperationStatus.Pending;            
            mJobLog    = new JobLogEntry();
            mData = new Dictionary<string, string>();
            setPostDate(DateTime.Now);
            if (operationParam.SchedulingParams != null)
            {
                // Only the execution date is carried over. The caller's scheduling object is
                // replaced by a new one, so later changes to it do not affect the job.
                mOperationParam.SchedulingParams = new OperationScheduling(operationParam.SchedulingParams.ExecutionDate);
            }
            else
            {
                mIsImmediate = true;
            }
        }                        

        #endregion constructors
        
        public void AddErrorLogEntry(String entryMessage)
        {
        }

        public void UpdateStatus(OperationStatus updateStatus)
        {
        }       

        public void Remove()
        {
        }
        
        /**
         * Adjust post date (called by scheduled operation)
         * to time operation was actually added to the queue.
         */
        public void setPostDate(DateTime postDate)
        {
            // Clearing the builder results on each repost means a reposted job does not keep
            // results from an earlier run.
            mJobLog.PostDate = postDate;
            mJobLog.TextBaseResults = null;
        }

        /// <summary>
        /// The log fields are refreshed from the job's current state on each read, so JobLog always
        /// mirrors the job. The due date is only refreshed when scheduling params are present.
        /// </summary>
        private JobLogEntry getJobLog()
        {
            mJobLog.JobId = mJobId;
            mJobLog.OperationType = this.OperationType;
            mJobLog.OperationStatus = mStatus;
            mJobLog.TextBaseLogicalPath = this.TextBasePath;
            if (this.OperationSchedule != null)
            {
                mJobLog.DueDate = this.OperationSchedule.ExecutionDate;
            }

            return mJobLog;
        }      
        
        public int JobId
        {
            get { return mJobId; }
            // The id is copied into the params so that a serialized OperationParams carries it
            // too.
            set
            {
                mJobId = value;
                if (mOperationParam != null)
                {
                    mOperationParam.JobId = value;
                }
            }
        }
        
        public OperationStatus Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        public OperationParams OperationParam
        {
            get { return mOperationParam; }
            set { mOperationParam = value; }
        }  
      
        /// <summary>
        /// Gets operation type
        /// </summary>
        public OperationType OperationType
        {
            get { return mOperationParam.OperationType;  }
        }

        /// <summary>
        /// Gets logical TextBasePath
        /// </summary>
        private string TextBasePath
        {
            get { return mOperationParam.LogicalPath; }
        }

        /// <summary>
        /// Gets scheduling parameters of operation
        /// </summary>
        public OperationScheduling OperationSchedule
        {
            get { return mOperationParam.SchedulingParams;  }
            set { mOperationParam.SchedulingParams = value; }
        }

        /// <summary>
        /// Gets/Sets builder return when operation is a textBase builder
        /// </summary>
        public TextBaseBuilderResults TextBaseBuilderResults
        {
            get { return mJobLog.TextBaseResults;   }
            set { mJobLog.TextBaseResults = value; }
        }

        /// <summary>
        /// Indicates whether or not the job has no scheduling parameters
        /// (if so, it is implicitly immediate)
        /// </summary>
        /// <returns>True if scheduling params were null</returns>
        public bool isImmediate()
        {
            return this.mIsImmediate;
        }

        /// <summary>
        /// Gets/Sets job log entry
        /// </summary>
        public JobLogEntry JobLog
        {
            get { return getJobLog();    }
            set { mJobLog = value;    }
        }

        public Dictionary<string, string> Data
        {
            get { return mData; }
        }
    }    
}

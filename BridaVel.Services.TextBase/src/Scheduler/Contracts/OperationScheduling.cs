/*
 * Carries the date an operation should run. Job copies only this date into a new instance when the
 * job is created, and marks the job immediate when none is given. Job's log entry takes its
 * DueDate from it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [Guid("8C5597D7-D229-4B48-941D-07D0D902A27E"),
        ClassInterface(ClassInterfaceType.None),
        DataContract]
    public class OperationScheduling : IOperationScheduling
    {
        #region Private Members
        private DateTime mExecutionDate; 
        #endregion

        public OperationScheduling() { }

        public OperationScheduling(DateTime executionDate)
        {
            mExecutionDate = executionDate;
        }

        [DataMember]
        public DateTime ExecutionDate
        {
            get { return mExecutionDate; }
            set { mExecutionDate = value; }
        }
    }
}

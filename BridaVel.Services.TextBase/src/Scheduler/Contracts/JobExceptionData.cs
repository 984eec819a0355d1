using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    /// <summary>
    /// Container class to hold exception data that renders from exceptions thrown
    /// by beans during building a TextBase Job.
    /// </summary>
    [Guid("B6BB07D2-2EE0-49DD-AF99-21DB4E4CE64D"),
        ClassInterface(ClassInterfaceType.None), 
        DataContract, Serializable]
    public class JobExceptionData : IJobExceptionData
    {
        /// <summary>
        /// The four strings default to null. Inner fields stay null when no inner exception exists.
        /// </summary>
        public JobExceptionData() { }

        [DataMember]
        public String ExceptionClassName { get; set; }

        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public String InnerExceptionClassName { get; set; }

        [DataMember]
        public String InnerMessage { get; set; }
    }
}

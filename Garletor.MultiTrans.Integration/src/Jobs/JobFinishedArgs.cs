using System;

namespace Garletor.MultiTrans.Integration.Jobs
{
    /// <summary>
    /// Outcome of a job: Result holds the local file path on success and the message otherwise.
    /// </summary>
    public class JobFinishedArgs : EventArgs
    {
        public bool Success { get; set; }

        public object Result { get; set; }
    }
}

namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;

    public class ServiceBase
    {
        /// <summary>
        /// FaultException and ApplicationException pass through unchanged; any other exception is
        /// wrapped in an ApplicationException with the original as inner exception.
        /// </summary>
        protected Exception GetSerializableException(Exception e)
        {
            if (!(e is FaultException) && !(e is ApplicationException)) 
                return new ApplicationException(e.Message, e);
            return e;
        }

        /// <summary>
        /// Wraps the call to the service by a try-catch block in order to prevent exceptions from being stopping the main thread.
        /// </summary>
        protected RT Return<RT>(Func<RT> lambda)
        {
            try
            {
                return lambda();
            }
            catch (Exception e)
            {
                throw GetSerializableException(e);
            }
        }

        /// <summary>
        /// Same wrapping as Return, for operations with no result.
        /// </summary>
        protected void Call(Action lambda)
        {
            try
            {
                lambda();
            }
            catch (Exception e)
            {
                throw GetSerializableException(e);
            }
        }

        protected virtual void LogException(Exception ex)
        {
            Trace.WriteLine(ex);
        }
    }
}

namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Wraps a client channel in an object that can be used in a using block. It disposes the
    /// channel only when told it owns it, so shared channels can go through the same path
    /// untouched.
    /// </summary>
    class DisposableProxy<T> : IDisposable
    {
        public T ClientChannel { get; private set; }
        private bool mDisposeChannel;

        public DisposableProxy(T channel, bool dispose)
        {
            ClientChannel = channel;
            mDisposeChannel = dispose;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Errors from disposing are written to the trace instead of being thrown, and the
            // channel reference is cleared afterwards.
            if (mDisposeChannel)
            {
                try
                {
                    (ClientChannel as IDisposable).Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
                ClientChannel = default(T);
            }
        }

        #endregion
    }
}

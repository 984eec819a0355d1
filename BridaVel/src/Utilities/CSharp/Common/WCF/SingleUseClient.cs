/*
 * Hands out a WCF client proxy made by a factory and replaces any previous proxy on every read of
 * Instance. Reset and Dispose close or abort the current proxy, and Dispose swallows any error
 * while doing so.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;

    [ClassInterface(ClassInterfaceType.None)]
    public class SingleUseClient<T>:IDisposable
    {
        private Func<T> mFactory;
        private ICommunicationObject mProxy;

        public SingleUseClient(Func<T> factory)
        {
            mFactory = factory;
        }

        public void Dispose()
        {
            try
            {
                CloseProxy();
            }
            catch (Exception)
            {
                
            }
            finally
            {
                mProxy = null;
            }
        }

        private void CloseProxy()
        {
            if (mProxy != null)
            {
                // Opening or Opened proxies are closed, falling back to Abort if Close throws.
                // Faulted proxies are aborted, and proxies in other states are left as they are.
                switch (mProxy.State)
                {
                    case CommunicationState.Opening:
                    case CommunicationState.Opened:
                        try
                        {
                            mProxy.Close();
                        }
                        catch (Exception)
                        {
                            mProxy.Abort();
                        }
                        break;
                    case CommunicationState.Faulted:
                        mProxy.Abort();
                        break;
                }
            }

        }


        public T Instance 
        { 
            get 
            {
                // Every read of Instance closes the current proxy and creates a new one. Callers
                // should keep the returned value for calls that belong together.
                Reset();
                return (T)mProxy;
            }
        
        }

        public bool Connected
        {
            get { return (mProxy != null) && (mProxy.State == CommunicationState.Opened); }
        }

        public void Reset()
        {
            CloseProxy();
            // The cast throws if the factory's result isn't an ICommunicationObject.
            mProxy = (ICommunicationObject) mFactory();
        }
    }
}

/*
 * Pools opened WCF client proxies and runs actions on them with retry. Call takes a proxy and
 * returns it to the pool after a success or a service fault. For other communication errors it
 * aborts the proxy and takes another.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;

    using Pooling;

    [ClassInterface(ClassInterfaceType.None)]
    public class ClientPool<T>:IDisposable
        where T:class
    {
        ObjectPool<T> mProxyPool;
        Func<T> mProxyFactory;

        public ClientPool(Func<T> factory, int poolSize = 1)
        {
            mProxyFactory = factory;
            // CreateOpenedProxy is handed to the pool, so proxies come from the factory already
            // opened.
            mProxyPool = new ObjectPool<T>(CreateOpenedProxy)
                {
                    ReservedCapacity = poolSize
                };
        }

        public void Call(Action<T> action, int maxRetryCount=2)
        {
            var retry = 0;
            while (true)
            {
                var proxy = mProxyPool.Get();

                try
                {
                    action(proxy);
                    mProxyPool.Put(proxy);
                }
                catch (CommunicationException ex)
                {
                    var communicationObject=(ICommunicationObject)proxy;
                    // A FaultException on a channel that isn't faulted is an error returned by the
                    // service and the proxy is still usable. So the proxy goes back to the pool
                    // and the error reaches the caller without a retry.
                    if (communicationObject.State != CommunicationState.Faulted && ex is FaultException)
                    {
                        mProxyPool.Put(proxy);
                        throw;
                    }

                    communicationObject.Abort();

                    // maxRetryCount counts attempts. With 2, the first failure sets retry to 1 and
                    // loops, and the second sets it to 2 and throws; with 0 or 1, the first
                    // failure throws.
                    retry++;
                    if (retry >= maxRetryCount)
                        throw;
                    continue;
                }
                catch(Exception)
                {
                    ((ICommunicationObject) proxy).Abort();
                    throw;
                }
                break;
            }
        }

        public void Dispose()
        {
           mProxyPool.Dispose();
        }

        private T CreateOpenedProxy()
        {
            var proxy = mProxyFactory();
            var communicationObject=(ICommunicationObject)proxy;
            if (communicationObject.State == CommunicationState.Created)
                communicationObject.Open();
            return proxy;
        }
    }
}

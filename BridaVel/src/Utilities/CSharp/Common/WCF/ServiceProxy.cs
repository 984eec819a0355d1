/*
 * Base for WCF clients that builds a channel factory from a connection type, a server address and
 * a service path, then runs calls through WcfCall with retry on communication errors. For PIPES
 * connections, each attempt gets a fresh channel that is disposed after use. Other connection
 * types share one cached channel, which is replaced when it is not open. All calls on an instance
 * are serialized by locking on the instance, and Dispose closes the cached channel before the
 * factory.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Dispatcher;

    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ServiceProxy<T> : IDisposable
    {
        public string ServerAddress { get { return mServerAddress; } }
        public delegate RT InvokeFunction<in CT, out RT>(CT channel);
        
        protected ChannelFactory<T> mChannelFactory;
        protected T mClientChannel;
        protected ConnectionType mConnectionType;
        protected string mServerAddress;
        protected string mServicePath;
        protected Binding mBinding;
        protected EndpointAddress mEndpointAddress;
        protected TimeSpan mTimeOut;
        protected DateTime mLastAction;

        protected abstract string getServiceAddress();

        /// <summary>
        /// createBinding, and the abstract getServiceAddress through buildServiceAddress, are
        /// called while the base constructor runs. So overrides must not rely on fields that the
        /// derived constructor sets.
        /// </summary>
        public ServiceProxy(ConnectionType connType, string serverAddress, string servicePath)
        {
            mConnectionType = connType;
            mServerAddress = serverAddress;
            mServicePath = servicePath;
            mBinding = createBinding(connType);
            mEndpointAddress = WcfUtils.createEndPointAddress(connType, serverAddress, buildServiceAddress(servicePath));
            mChannelFactory = new ChannelFactory<T>(mBinding, mEndpointAddress);
            ApplyExtensions(mChannelFactory);
            mLastAction = DateTime.Now;
        }

        /// <summary>
        /// Joins path and address, adding one slash only when the path lacks it. "svc" and
        /// "Data.svc" give "svc/Data.svc", "svc/" is kept as it is, and an empty or null path
        /// yields the address alone.
        /// </summary>
        protected string buildServiceAddress(string servicePath, string serviceAddress)
        {
            if (String.IsNullOrEmpty(servicePath))
                return serviceAddress;

            if (servicePath[servicePath.Length - 1] != '/')
                servicePath += "/";
            return servicePath + serviceAddress;
        }

        protected virtual Binding createBinding(ConnectionType connType) { return WcfUtils.createBinding(connType); }

        /// <summary>
        /// retries is the number of attempts. With 2, a first CommunicationException closes the
        /// cached channel and tries again, and a second one is rethrown; with 0 or less, nothing is
        /// called.
        /// </summary>
        protected void WcfCall(Action<T> lambda, int retries = 2)
        {
            lock (this)
            {
                int currTry = 1;
                while (currTry <= retries)
                {
                    try
                    {
                        using (var proxy = GetProxy())
                            lambda(proxy.ClientChannel);
                        return;
                    }
                    catch (CommunicationException)
                    {
                        //Catch a communication exception and attempt to use a new proxy.
                        closeChannel();
                        currTry++;

                        //If the communication error persists, escalate this to the client.
                        if (currTry > retries)
                            throw;
                    }
                }
            }

        }

        protected RT WcfCall<RT>(InvokeFunction<T, RT> lambda, int retries = 2)
        {
            lock (this)
            {
                var currTry = 1;
                while (currTry <= retries)
                {
                    try
                    {
                        using (var proxy = GetProxy())
                            return lambda(proxy.ClientChannel);
                    }
                    catch (CommunicationException)
                    {
                        //Catch a communication exception and attempt to use a new proxy.
                        closeChannel();
                        currTry++;

                        //If the communication error persists, escalate this to the client.
                        if (currTry > retries)
                            throw;
                    }
                }
                // Reached only when retries is 0 or less, so the lambda never ran.
                return default(RT);
            }
        }

        /// <summary>
        /// Create new client, if the connection type is pipes, else return existing channel or create one if it's null.
        /// </summary>
        DisposableProxy<T> GetProxy()
        {
            // The pipe channel is owned by its wrapper and disposed after the call. The shared
            // channel is wrapped without ownership so it survives the call.
            if (mConnectionType == ConnectionType.PIPES)
                return new DisposableProxy<T>(mChannelFactory.CreateChannel(), true);
            return new DisposableProxy<T>(ClientChannel, false);
        }

		
        /// <summary>
        /// Creates the channel that will communicate with the service.
        /// </summary>
        T ClientChannel
		{
			get 
            {
                // Any state other than Opened, including Created, Faulted or Closed, causes the
                // cached channel to be closed or aborted and then replaced.
                if (mClientChannel == null)
                    mClientChannel = mChannelFactory.CreateChannel();
                else if ((mClientChannel as ICommunicationObject).State != CommunicationState.Opened)
				{
					closeChannel();
					mClientChannel = mChannelFactory.CreateChannel();
				}
				return mClientChannel;
			}
		}

        void closeChannel()
        {
            var channel = mClientChannel as ICommunicationObject;
            if (channel != null)
            {
                // A faulted channel can only be aborted. Close on any other state can still throw,
                // and then Abort tears the channel down. Either way the field is cleared, so the
                // next access creates a new channel.
                if (channel.State != CommunicationState.Faulted)
                {
                    try
                    {
                        channel.Close();
                    }
                    catch (Exception)
                    {
                        channel.Abort();
                    }
                }
                else
                {
                    channel.Abort();
                }
            }

            mClientChannel = default(T);
		}

        void closeFactory()
        {
            if (mChannelFactory != null)
            {
                try
                {
                    // Uses the same close-then-abort fallback as the channel, and the factory
                    // field is left null afterwards.
                    mChannelFactory.Close();
                }
                catch (Exception)
                {
                    mChannelFactory.Abort();
                }
            }

            mChannelFactory = null;
        }

        void ApplyExtensions(ChannelFactory<T> factory)
		{
            // Adds the behavior that sends the calling thread's UI culture with each request. It
            // also passes 1000000 to WcfUtils as the contract's object-graph item limit.
            factory.Endpoint.Contract.Behaviors.Add(new UICultureAwareContractBehavior());
            WcfUtils.setMaxItemsInObjectGraph(factory.Endpoint.Contract, 1000000);
        }

        string buildServiceAddress(string servicePath)
        {
            return buildServiceAddress(servicePath, getServiceAddress());
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only managed cleanup happens here: the channel is closed before the factory that
            // created it.
            if (disposing)
            {
                closeChannel();
                closeFactory();
            }
        }

        #endregion
    }
}

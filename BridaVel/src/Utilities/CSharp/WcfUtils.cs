namespace BridaVel.Utilities.CSharp {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Text;

    using System.ServiceModel.Channels;



    /// <summary>
    /// Class having utility methods to work with WCF service.
    /// </summary>
	public class WcfUtils
	{
        static readonly TimeSpan DefaultOpenConnectionTimeout = TimeSpan.FromMinutes(1);
        static readonly TimeSpan DefaultCommunicationTimeout = TimeSpan.FromMinutes(3);
        static readonly TimeSpan DefaultStreamingCommunicationTimeout = TimeSpan.FromHours(23);
		

        /// <summary>
        /// Return appropriate bindings based on the input url
        /// </summary>
        /// <param name="serverUri">Uri having http or net.tcp as scheme</param>
        /// <returns>The binding to be used to expose the service.</returns>
        public static Binding createBinding(Uri serverUri)
        {
            switch (serverUri.Scheme) {
                case Constants.TCP_PROTOCOL:
                     return createBinding(ConnectionType.TCP);
                case Constants.HTTP_PROTOCOL:
                     return createBinding(ConnectionType.HTTP);
                case Constants.HTTPS_PROTOCOL:
                     return createBinding(ConnectionType.HTTPS);
                case Constants.PIPES:
                     return createBinding(ConnectionType.PIPES);
                default:
                     return null;
            }        
        }

		/// <summary>
		/// Return appropriate bindings based on the connection type
		/// </summary>
		/// <param name="type">The connection type</param>
		/// <returns>The binding to be used to expose the service.</returns>
		public static Binding createBinding(ConnectionType type)
		{
			switch (type)
			{
				case ConnectionType.TCP:

					{
						NetTcpBinding tcpBinding = new NetTcpBinding(SecurityMode.None);

						////The below properties should be set to true to make the Lookup system work
						tcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
						if (tcpBinding.ReliableSession != null) tcpBinding.ReliableSession.Enabled = false;
						tcpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						tcpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service

						tcpBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						tcpBinding.SendTimeout = DefaultCommunicationTimeout;
						tcpBinding.ReceiveTimeout = DefaultCommunicationTimeout;

						return tcpBinding;
					}
				case ConnectionType.HTTP:
					{
						WSHttpBinding httpBinding = new WSHttpBinding(SecurityMode.None);
						httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
						httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
						httpBinding.Security.Message.EstablishSecurityContext = false;
						httpBinding.ReliableSession.Enabled = false;
						//The below properties should be set to true to make the Lookup system work
						httpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						httpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						httpBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						httpBinding.SendTimeout = DefaultCommunicationTimeout;
						httpBinding.ReceiveTimeout = DefaultCommunicationTimeout;

						return httpBinding;
					}
				case ConnectionType.HTTPS:
					{
						CustomBinding myBinding = new CustomBinding();

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						myBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						myBinding.SendTimeout = DefaultCommunicationTimeout;
						myBinding.ReceiveTimeout = DefaultCommunicationTimeout;

						// Important For large Messages
						TextMessageEncodingBindingElement textMessageEncoding = new TextMessageEncodingBindingElement();
						textMessageEncoding.ReaderQuotas.MaxArrayLength = int.MaxValue;
						textMessageEncoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						textMessageEncoding.ReaderQuotas.MaxDepth = 32;
						textMessageEncoding.ReaderQuotas.MaxBytesPerRead = 4096;
						textMessageEncoding.ReaderQuotas.MaxNameTableCharCount = 16383;

						myBinding.Elements.Add(textMessageEncoding);

						HttpsTransportBindingElement httpsTransport = new HttpsTransportBindingElement();
						httpsTransport.MaxReceivedMessageSize = Int32.MaxValue;
						httpsTransport.MaxBufferSize = Int32.MaxValue;
						httpsTransport.MaxBufferPoolSize = Int32.MaxValue;
						myBinding.Elements.Add(httpsTransport);
						return myBinding;
					}
				case ConnectionType.PIPES:
					{
						NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
						pipeBinding.MaxReceivedMessageSize = Int32.MaxValue;
						pipeBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						pipeBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						pipeBinding.SendTimeout = DefaultCommunicationTimeout;
						pipeBinding.ReceiveTimeout = DefaultCommunicationTimeout;

						return pipeBinding;
					}
                case ConnectionType.StreamingHttp:
                    var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                    basicBinding.MaxReceivedMessageSize = Int32.MaxValue;
                    basicBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    basicBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

                    //Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
                    basicBinding.OpenTimeout = DefaultOpenConnectionTimeout;
                    basicBinding.SendTimeout = DefaultStreamingCommunicationTimeout;
                    basicBinding.ReceiveTimeout = DefaultStreamingCommunicationTimeout;

                    basicBinding.TransferMode = TransferMode.Streamed;
                    basicBinding.MessageEncoding = WSMessageEncoding.Mtom;
                    return basicBinding;

				case ConnectionType.NetHttp:
					{
						CustomBinding httpBinding = CreateNetHttpBindingNoTransport();

						//NOTE: Do not change the sequence of calling the following methods since the order does matter here.
						httpBinding.Elements.Add(InitializeTransportBindingBufferSizes(new HttpTransportBindingElement()));

						return httpBinding;
					}
				case ConnectionType.NetHttps:
					{
						CustomBinding httpBinding = CreateNetHttpBindingNoTransport();

						//NOTE: Do not change the sequence of calling the following methods since the order does matter here.
						httpBinding.Elements.Add(InitializeTransportBindingBufferSizes(new HttpsTransportBindingElement()));
						return httpBinding;
					}
				default:
					throw new ApplicationException("WcfUtils.createBinding() not supported protocol found.");
			}
		}



		private static TransportBindingElement InitializeTransportBindingBufferSizes(TransportBindingElement element)
		{
		    element.MaxBufferPoolSize = Int32.MaxValue;
		    element.MaxReceivedMessageSize = Int32.MaxValue;
		    return element;
		}
		
		private static CustomBinding CreateNetHttpBindingNoTransport()
		{
		    var customBinding = new CustomBinding();
		    //Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
		    customBinding.OpenTimeout = DefaultOpenConnectionTimeout;
		    customBinding.SendTimeout = DefaultCommunicationTimeout;
		    customBinding.ReceiveTimeout = DefaultCommunicationTimeout;
		
		    //NOTE: Do not change the sequence of calling the following methods since the order does matter here.
		    BinaryMessageEncodingBindingElement encodingBindingElement = new BinaryMessageEncodingBindingElement();
		    encodingBindingElement.ReaderQuotas.MaxArrayLength = int.MaxValue;
		    encodingBindingElement.ReaderQuotas.MaxStringContentLength = int.MaxValue;
		    customBinding.Elements.Add(encodingBindingElement);
		    
		    return customBinding;
		}
        /// <summary>
        /// Create a basic http binding that doesn't support any security.
        /// </summary>
        /// <returns></returns>
        public static BasicHttpBinding createBasicHttpBinding()
        {
            var basicBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            basicBinding.MaxReceivedMessageSize = Int32.MaxValue;
            basicBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            basicBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

            //Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
            basicBinding.OpenTimeout = DefaultOpenConnectionTimeout;
            basicBinding.SendTimeout = DefaultCommunicationTimeout;
            basicBinding.ReceiveTimeout = DefaultCommunicationTimeout;

            basicBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            return basicBinding;
        }

        /// <summary>
        /// Return appropriate streaming bindings based on the input url
        /// </summary>
        /// <param name="serverUri">Uri having http or net.tcp as scheme</param>
        /// <returns>The streaming binding to be used to expose the service.</returns>
        public static Binding createStreamingBinding(Uri serverUri)
        {
            switch (serverUri.Scheme)
            {
                case Constants.TCP_PROTOCOL:
                    return createStreamingBinding(ConnectionType.TCP);
                case Constants.HTTP_PROTOCOL:
                     return createStreamingBinding(ConnectionType.HTTP);
                case Constants.HTTPS_PROTOCOL:
                     return createStreamingBinding(ConnectionType.HTTPS);
                case Constants.PIPES:
                     return createStreamingBinding(ConnectionType.PIPES);
                default:
                     return null;
            }
        }

        /// <summary>
        /// Return appropriate streaming bindings based on the connection type
        /// </summary>
        /// <param name="type">The connection type</param>
        /// <returns>The streaming binding to be used to expose the service.</returns>
		public static Binding createStreamingBinding(ConnectionType type)
		{
			switch (type)
			{
				case ConnectionType.TCP:
					{
						NetTcpBinding tcpBinding = new NetTcpBinding(SecurityMode.None);

						tcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
						tcpBinding.ReliableSession.Enabled = false;
						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						tcpBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						//The below properties should be set to true to make the Lookup system work
						tcpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						tcpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						tcpBinding.SendTimeout = DefaultStreamingCommunicationTimeout;
						tcpBinding.ReceiveTimeout = DefaultStreamingCommunicationTimeout;
						tcpBinding.TransferMode = TransferMode.Streamed;
						return tcpBinding;
					}
				case ConnectionType.HTTP:
                    {
                        BasicHttpBinding httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                        httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                        httpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                        httpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

                        //Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
                        httpBinding.OpenTimeout = DefaultOpenConnectionTimeout;
                        httpBinding.SendTimeout = DefaultStreamingCommunicationTimeout;
                        httpBinding.ReceiveTimeout = DefaultStreamingCommunicationTimeout;

                        httpBinding.TransferMode = TransferMode.Streamed;
                        httpBinding.TextEncoding = Encoding.UTF8;
                        httpBinding.MessageEncoding = WSMessageEncoding.Mtom;
						httpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;

						return httpBinding;
					}
				case ConnectionType.HTTPS:
					{
						BasicHttpBinding httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
						httpBinding.MaxReceivedMessageSize = Int32.MaxValue;
						httpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						httpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						httpBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						httpBinding.SendTimeout = DefaultStreamingCommunicationTimeout;
						httpBinding.ReceiveTimeout = DefaultStreamingCommunicationTimeout;

						httpBinding.TransferMode = TransferMode.Streamed;
                        httpBinding.TextEncoding = Encoding.UTF8;
						httpBinding.MessageEncoding = WSMessageEncoding.Mtom;
						httpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;

						return httpBinding;

					}
				case ConnectionType.PIPES:
					{
						NetNamedPipeBinding pipeBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
						pipeBinding.MaxReceivedMessageSize = Int32.MaxValue;
						pipeBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
						pipeBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

						//Please see http://stackoverflow.com/questions/4160668/timeout-issue-with-wcf-restful-service
						pipeBinding.OpenTimeout = DefaultOpenConnectionTimeout;
						pipeBinding.SendTimeout = DefaultStreamingCommunicationTimeout;
						pipeBinding.ReceiveTimeout = DefaultStreamingCommunicationTimeout;

						pipeBinding.TransferMode = TransferMode.Streamed;
						pipeBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;

						return pipeBinding;
					}
				default:
					throw new ApplicationException("Not supported protocol sent to: WcfUtil.createStreamingBinding().");
			}
		}



		/// <summary>
		/// Return appropriate endpoints based on the input url. The same function
		/// can be changed later to return custom endpoints.
		/// </summary>
		/// <param name="serverAddress">The address or url of the server to listen to e.g. localhost:9050 </param>
		/// <param name="servicePath">Web address of the endpoint. This must match the path of the endpoint hosted on the dedicated host (*.svc)</param>
		/// <returns>The endpoint with the designated binding information.</returns>
		public static EndpointAddress createEndPointAddress(ConnectionType type, string serverAddress, string servicePath)
		{
			string address = null;
			switch (type)
			{
				case ConnectionType.TCP:
					{
						address = string.Format("net.tcp://{0}/{1}", serverAddress, servicePath);
						break;
					}
				case ConnectionType.HTTP:
				case ConnectionType.StreamingHttp:
				case ConnectionType.NetHttp:
					{
						address = string.Format("http://{0}/{1}", serverAddress, servicePath);
						break;
					}
				case ConnectionType.HTTPS:
				case ConnectionType.NetHttps:
					{
						address = string.Format("https://{0}/{1}", serverAddress, servicePath);
						break;
					}
				case ConnectionType.PIPES:
					{
                        address = string.Format("net.pipe://localhost/{0}", servicePath);
                        break;
					}
				default:
					throw new ApplicationException("WcfUtils.createEndPointAddress() not supported protocol found.");
			}
			return new EndpointAddress(address);
		}

        /// <summary>
        /// Creates an endpoint address from a serverUri and a serviceUri. 
        /// If any of the service URI elements are defined they override the
        /// values from the server URI.
        /// </summary>
        /// <param name="serverUri">Base URI address</param>
        /// <param name="serviceUri">Service URI address</param>
        /// <returns>The endpoint with the designated binding information.</returns>
        public static EndpointAddress createEndPointAddress(Uri serverUri, Uri serviceUri)
        {
            var addressBuilder = new StringBuilder();

            switch (serverUri.Scheme)
            {
                case Constants.TCP_PROTOCOL:
                    addressBuilder.Append("net.tcp");
                    break;
                case Constants.HTTP_PROTOCOL:
                    addressBuilder.Append("http");
                    break;
                case Constants.HTTPS_PROTOCOL:
                    addressBuilder.Append("https");
                    break;
                case Constants.PIPES:
                    addressBuilder.Append("net.pipe");
                    break;
            }

            addressBuilder.Append("://");
            addressBuilder.Append(serverUri.Host);
            var isHttp = serverUri.Scheme == Constants.HTTP_PROTOCOL || serverUri.Scheme == Constants.HTTPS_PROTOCOL;
            if (serviceUri.Port > 0 && !isHttp)
            {
                addressBuilder.Append(":");
                addressBuilder.Append(serviceUri.Port);
            }
            if (isHttp)
            {
                if (!serverUri.IsDefaultPort)
                {
                    addressBuilder.Append(":");
                    addressBuilder.Append(serverUri.Port);
                }
                addressBuilder.Append(serverUri.PathAndQuery);
            }
            addressBuilder.Append(serviceUri.LocalPath);

            return new EndpointAddress(addressBuilder.ToString());
        }

        /// <summary>
		/// Is required to enable the client to recieve more than 64 elements in the Lookup system.
        /// Should be called with each value in the enum if there are more then one.
		/// <Example>
        ///    WcfUtils.setMaxItemsInObjectGraph(m_client.Products.ServiceMetadata.GetContractDescription(Proxies.Lookup.IProductResultCallBack._Constants.CONTRACT_NAME), 20000);
        /// </Example>
		/// </summary>
        /// <param name="contract">The contract to set the size on</param>
        /// <param name="maxItemsInObjectGraph">Size of the object graph</param>
        public static void setMaxItemsInObjectGraph(ContractDescription contract, int maxItemsInObjectGraph)
        {
            foreach (OperationDescription op in contract.Operations)
            {
                DataContractSerializerOperationBehavior dataContractBehavior = 
                    op.Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItemsInObjectGraph;
                }
            }
        }


	}
}

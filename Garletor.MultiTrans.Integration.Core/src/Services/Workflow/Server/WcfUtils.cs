using Garletor.MultiTrans.Integration.Core.Constants;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server
{
    public class WcfUtils
    {
        /// <summary>
        /// Shared limits: one minute to open and three minutes per send or receive; streaming gets
        /// 23 hours so that long transfers can finish.
        /// </summary>
        private static readonly TimeSpan DefaultOpenConnectionTimeout = TimeSpan.FromMinutes(1);
        private static readonly TimeSpan DefaultCommunicationTimeout = TimeSpan.FromMinutes(3);
        private static readonly TimeSpan DefaultStreamingCommunicationTimeout = TimeSpan.FromHours(23);
        /// <summary>
        /// Builds a new binding object on each call, so a caller can change the one it gets without
        /// affecting others.
        /// </summary>
        public static Binding CreateBinding(ConnectionProtocol connectionProtocol)
        {
            switch (connectionProtocol)
            {
                case ConnectionProtocol.TCP:
                    // Plain TCP with security off and reliable sessions disabled; the raised
                    // quotas let large payloads through the default size limits.
                    NetTcpBinding defaultTcpBiniding = new NetTcpBinding(SecurityMode.None)
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        ReliableSession = { Enabled = false },
                        ReaderQuotas = { MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue },
                        OpenTimeout = DefaultOpenConnectionTimeout,
                        SendTimeout = DefaultCommunicationTimeout,
                        ReceiveTimeout = DefaultCommunicationTimeout
                    };
                    return defaultTcpBiniding;
                case ConnectionProtocol.HTTP:
                    // WS HTTP binding with security off; the transport credential type and
                    // security-context setting are cleared explicitly as well.
                    WSHttpBinding defaultHttpBiniding = new WSHttpBinding(SecurityMode.None)
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        Security =
                        {
                            Transport = {ClientCredentialType = HttpClientCredentialType.None},
                            Message = {EstablishSecurityContext = false}
                        },
                        ReliableSession = { Enabled = false },
                        ReaderQuotas = { MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue },
                        OpenTimeout = DefaultOpenConnectionTimeout,
                        SendTimeout = DefaultCommunicationTimeout,
                        ReceiveTimeout = DefaultCommunicationTimeout
                    };
                    return defaultHttpBiniding;
                case ConnectionProtocol.HTTPS:
                    //Security mode 'Transport' doesn't support message size setup (255 messages) as per the WSHttpBinding. Therefore, the following config is required as the default Https WCF binding providing by Microsoft. Solution to the 255 issue: https://social.msdn.microsoft.com/Forums/vstudio/en-US/e5f65495-9346-437d-8dd0-edc16a10d556/wcfcomplex-object-message-size-problems-end-error-quotaexceededexception-was-unhandled?forum=wcf#6e1a6e77-c510-4c02-954d-a626187c7fe9

                    //create custom https binding with buffer size
                    CustomBinding customBinding = new CustomBinding()
                    {
                        OpenTimeout = DefaultOpenConnectionTimeout,
                        SendTimeout = DefaultCommunicationTimeout,
                        ReceiveTimeout = DefaultCommunicationTimeout
                    };

                    //message encoding
                    TextMessageEncodingBindingElement textMessageEncoding = new TextMessageEncodingBindingElement
                    {
                        ReaderQuotas =
                        {
                            MaxArrayLength = int.MaxValue,
                            MaxStringContentLength = int.MaxValue,
                            MaxDepth = 32,
                            MaxBytesPerRead = 4096,
                            MaxNameTableCharCount = 16383
                        }
                    };
                    // WCF requires the transport element to be last in a custom binding, so this
                    // encoding element, which carries the raised quotas, is added first.
                    customBinding.Elements.Add(textMessageEncoding);

                    //setting transportation protocol & buffer size
                    customBinding.Elements.Add(new HttpsTransportBindingElement
                    {
                        MaxReceivedMessageSize = int.MaxValue,// reader quota
                        MaxBufferSize = int.MaxValue,// reader quota 
                        MaxBufferPoolSize = int.MaxValue// reader quota
                    });

                    // The transport element above raises the received-message size, buffer size
                    // and buffer pool size all to int.MaxValue.
                    return customBinding;
                case ConnectionProtocol.PIPES:
                    // No OpenTimeout is set here, so the pipe binding's own default applies; every
                    // address for this protocol points at localhost.
                    NetNamedPipeBinding defaultPipesBiniding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None)
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        ReaderQuotas = {MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue},
                        SendTimeout = DefaultCommunicationTimeout,
                        ReceiveTimeout = DefaultCommunicationTimeout
                    };
                    return defaultPipesBiniding;
                case ConnectionProtocol.StreamingHttp:
                    // Streamed transfer with MTOM encoding and the 23-hour timeouts, so large
                    // payloads are not buffered whole in memory.
                    BasicHttpBinding streamingHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.None)
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        ReaderQuotas = {MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue},
                        OpenTimeout = DefaultOpenConnectionTimeout,
                        SendTimeout = DefaultStreamingCommunicationTimeout,
                        ReceiveTimeout = DefaultStreamingCommunicationTimeout,
                        TransferMode = TransferMode.Streamed,
                        MessageEncoding = WSMessageEncoding.Mtom
                    };
                    return streamingHttpBinding;
                case ConnectionProtocol.NetHttp:
                    // Binary encoding comes first, then the plain HTTP transport with raised
                    // limits; NetHttps below differs only in using the HTTPS transport.
                    CustomBinding httpBinding = CreateNetHttpBindingNoTransport();
                    httpBinding.Elements.Add(InitializeTransportBindingBufferSizes(new HttpTransportBindingElement()));
                    return httpBinding;

                case ConnectionProtocol.NetHttps:
                    CustomBinding httpsBinding = CreateNetHttpBindingNoTransport();
                    httpsBinding.Elements.Add(InitializeTransportBindingBufferSizes(new HttpsTransportBindingElement()));
                    return httpsBinding;

                default:
                    // Rejecting unknown values here means no caller ever receives a null binding.
                    throw new ApplicationException("WcfUtils.CreateBinding() not supported protocol found.");
            }
        }

        /// <summary>
        /// Changes and returns the same element so it can be added inline; only the buffer pool
        /// size and received-message size are set.
        /// </summary>
        private static TransportBindingElement InitializeTransportBindingBufferSizes(TransportBindingElement element)
        {
            element.MaxBufferPoolSize = int.MaxValue; // reader quota
            element.MaxReceivedMessageSize = int.MaxValue; // reader quota
            return element;
        }

        /// <summary>
        /// Custom binding holding only binary message encoding and the shared timeouts; a transport
        /// element must be appended before it can be used, since a custom binding cannot open
        /// without one.
        /// </summary>
        private static CustomBinding CreateNetHttpBindingNoTransport()
        {
            CustomBinding binding = new CustomBinding()
            {
                OpenTimeout = DefaultOpenConnectionTimeout,
                SendTimeout = DefaultCommunicationTimeout,
                ReceiveTimeout = DefaultCommunicationTimeout
            };

            BinaryMessageEncodingBindingElement binaryEncodingElement = new BinaryMessageEncodingBindingElement
            {
                ReaderQuotas =
                    {
                        MaxArrayLength = int.MaxValue,
                        MaxStringContentLength = int.MaxValue,
                    }
            };
            binding.Elements.Add(binaryEncodingElement);
            return binding;
        }

        public static EndpointAddress CreateEndPointAddress(ConnectionProtocol connectionProtocol, string serverAddress, string servicePath)
        {
            string scheme;

            switch (connectionProtocol)
            {
                case ConnectionProtocol.TCP:
                    scheme = "net.tcp://" + serverAddress + "/" + servicePath;
                    break;
                case ConnectionProtocol.HTTP:
                case ConnectionProtocol.StreamingHttp:
                case ConnectionProtocol.NetHttp:
                    scheme = "http://" + serverAddress + "/" + servicePath;
                    break;
                case ConnectionProtocol.HTTPS:
                case ConnectionProtocol.NetHttps:
                    scheme = "https://" + serverAddress + "/" + servicePath;
                    break;
                case ConnectionProtocol.PIPES:
                    scheme = "net.pipe://" + "localhost" + "/" + servicePath;
                    break;
                default:
                    throw new ApplicationException("WcfUtils.CreateEndPointAddress() not supported protocol found.");
            }

            // EndpointAddress parses the string as a URI, so a server address that does not form
            // one throws here.
            return new EndpointAddress(scheme);
        }

        public static EndpointAddress CreateEndPointAddress(ConnectionProtocol connectionProtocol, string serverAddress)
        {
            string scheme;

            switch (connectionProtocol)
            {
                case ConnectionProtocol.TCP:
                    scheme = "net.tcp://" + serverAddress;
                    break;
                case ConnectionProtocol.HTTP:
                case ConnectionProtocol.StreamingHttp:
                case ConnectionProtocol.NetHttp:
                    scheme = "http://" + serverAddress;
                    break;
                case ConnectionProtocol.HTTPS:
                case ConnectionProtocol.NetHttps:
                    scheme = "https://" + serverAddress;
                    break;
                case ConnectionProtocol.PIPES:
                    scheme = "net.pipe://" + "localhost" + "/" + serverAddress;
                    break;
                default:
                    throw new ApplicationException("WcfUtils.CreateEndPointAddress() not supported protocol found.");
            }

            return new EndpointAddress(scheme);
        }

        /// <summary>
        /// Sets MaxItemsInObjectGraph on each operation whose behaviors include a data-contract
        /// serializer behavior and leaves the other operations alone; behaviors are read when the
        /// channel or host opens, so this must run before then.
        /// </summary>
        public static void SetMaxItemsInObjectGraph(ContractDescription contract, int maxItemsInObjectGraph)
        {
            foreach (OperationDescription od in contract.Operations)
            {
                if (od.Behaviors[typeof(DataContractSerializerOperationBehavior)] is
                    DataContractSerializerOperationBehavior dataContractBehavior)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = maxItemsInObjectGraph;
                }

            }
        }
    }
}

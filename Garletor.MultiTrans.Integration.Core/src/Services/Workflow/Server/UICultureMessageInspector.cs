/*
 * Carries the caller's UI culture name in a custom header on WCF messages and applies it on the
 * receiving side for the length of one request. The contract behavior attaches a single shared
 * inspector to both the client and dispatch runtimes. On the client it stamps the header before
 * sending. On the service it switches the thread's UI culture on receipt and restores it just
 * before the reply, using the correlation state to pass the previous culture between the two
 * hooks.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server
{
    /// <summary>
    /// Ensures that the current UI culture is propagated over the wire to the server.
    /// </summary>
    public class UICultureAwareContractBehavior : IContractBehavior
    {
        /// <summary>
        /// One instance serves both sides; it keeps no per-message state, because the previous
        /// culture travels in the correlation state.
        /// </summary>
        private readonly UICultureMessageInspector _mUiCultureMessageInspector = new UICultureMessageInspector();

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint,
            ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(_mUiCultureMessageInspector);
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint,
            DispatchRuntime dispatchRuntime)
        {
            dispatchRuntime.MessageInspectors.Add(_mUiCultureMessageInspector);
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }


    internal class UICultureMessageInspector : IClientMessageInspector, IDispatchMessageInspector
    {
        private static readonly string UICultureName = "UICulture";
        private static readonly string UICultureNamespace = "http://bridavel.com/";

        #region IClientMessageInspector

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Leaves an existing header untouched, so a culture set explicitly on the message wins
            // over the thread's culture.
            if (request.Headers.FindHeader(UICultureName, UICultureNamespace) == -1)
            {
                var uiCultureHeader =
                    MessageHeader.CreateHeader(UICultureName, UICultureNamespace, Thread.CurrentThread.CurrentUICulture.Name);
                request.Headers.Add(uiCultureHeader);
            }

            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        #endregion

        #region IDispatchMessageInspector

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            string uiCultureName = GetUICultureName();

            // Nothing changes when the header is absent or already matches, and null is returned
            // so BeforeSendReply restores nothing.
            if (null != uiCultureName && !string.Equals(uiCultureName, Thread.CurrentThread.CurrentUICulture.Name, StringComparison.Ordinal))
            {
                var initialCultureInfo = Thread.CurrentThread.CurrentUICulture;

                // An unknown culture name makes the CultureInfo constructor throw.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(uiCultureName);

                return initialCultureInfo;
            }

            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (null != correlationState)
                Thread.CurrentThread.CurrentUICulture = correlationState as System.Globalization.CultureInfo;
        }

        private string GetUICultureName()
        {
            // Only valid inside a service operation, where OperationContext.Current is set.
            MessageHeaders headers = OperationContext.Current.IncomingMessageHeaders;

            var index = headers.FindHeader(UICultureName, UICultureNamespace);

            return -1 != index ? headers.GetHeader<string>(index) : null;
        }

        #endregion
    }
}

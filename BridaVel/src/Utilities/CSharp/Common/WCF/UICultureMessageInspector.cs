using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Threading;
using System.Globalization;

namespace BridaVel.Utilities.CSharp.Common.WCF
{
    internal class UICultureMessageInspector : IClientMessageInspector, IDispatchMessageInspector
    {
        private static readonly string UICultureName = "UICulture";
        private static readonly string UICultureNamespace = "http://ui-culture.example/";

        #region IClientMessageInspector Members

        /// <summary>
        /// Will be called after a response to an outgoing request is received at the client;
        /// does nothing in this implementation.
        /// </summary>
        /// <param name="reply">Message received in response to calling a service endpoint operation.</param>
        /// <param name="correlationState">Correlation state returned by BeforeSendRequest.</param>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            
        }

        /// <summary>
        /// Called before an outgoing request is sent to a service endpoint;
        /// accepts the current UI culture from the calling thread and 
        /// passes it as a header to the service.
        /// </summary>
        /// <param name="request">Outgoing request.</param>
        /// <param name="channel">Channel to be used to send the request.</param>
        /// <returns>Null</returns>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // The header is added only if one is not already present, so a caller-supplied culture
            // is kept and retries do not duplicate it.
            if (request.Headers.FindHeader(UICultureName, UICultureNamespace) == -1)
            {
                // The invariant culture has an empty name, so it is sent as an empty string.
                var header = MessageHeader.CreateHeader(UICultureName, UICultureNamespace, Thread.CurrentThread.CurrentUICulture.Name);
                request.Headers.Add(header);
            }

            return null;
        }

        #endregion

        #region IDispatchMessageInspector Members

        // When the dispatch service receives a request, it will change the 
        // thread culture according to what is specified in the UICulture header.
        /// <summary>
        /// Called after an inbound message has been received but before the message is dispatched to the intended operation. 
        /// Captures the UI culture from the message header and adopts it on the service thread;
        /// the original thread UI culture is passed along as a correlation value.
        /// </summary>
        /// <param name="request">Inbound request message.</param>
        /// <param name="channel">Incoming client channel.</param>
        /// <param name="instanceContext">Current service instance.</param>
        /// <returns>The original UI culture of the thread if it was changed; otherwise null.</returns>
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            var culture = GetUICultureName();
            // The thread culture changes only when a header is present and differs ordinally from
            // the current name; otherwise null is returned and BeforeSendReply does nothing.
            if (culture != null && !string.Equals(culture, Thread.CurrentThread.CurrentUICulture.Name, StringComparison.Ordinal))
            {
                var currentCulture = Thread.CurrentThread.CurrentUICulture;
                // new CultureInfo throws for an unknown name, which fails the request before
                // dispatch. An empty name gives the invariant culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                return currentCulture;
            }

            return null;
        }

        /// <summary>
        /// Called after the operation has returned but before the reply message is sent. 
        /// Restores the culture of the service thread to the original UI culture captures in the correlation value.
        /// </summary>
        /// <param name="reply">Outbound reply message.</param>
        /// <param name="correlationState">Correlation state returned by AfterReceiveRequest.</param>
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (correlationState != null)
            {
                // Restores the culture from before the operation, so pooled service threads do not
                // keep the client's culture.
                Thread.CurrentThread.CurrentUICulture = correlationState as CultureInfo;
            }
        }

        #endregion

        private string GetUICultureName()
        {
            // Relies on OperationContext.Current, which is set only while a service call is being
            // dispatched.
            MessageHeaders headers = OperationContext.Current.IncomingMessageHeaders;

            var index = headers.FindHeader(UICultureName, UICultureNamespace);

            if (-1 != index)
            {
                return headers.GetHeader<string>(index);
            }

            return null;
        }
    }
}

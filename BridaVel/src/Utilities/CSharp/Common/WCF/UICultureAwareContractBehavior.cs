using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Globalization;
using System.ServiceModel.Channels;
using System.Threading;

namespace BridaVel.Utilities.CSharp.Common.WCF
{
    /// <summary>
    /// Passes the UI culture of the calling thread as a header to the server. That culture is then associated with
    /// the dispatched thread at the server.
    /// </summary>
    /// <remarks>
    /// If a call does not originate within a UI thread, the invariant culture should be considered as the most appropriate default.
    /// As such, it is recommended that an explicit call on 'Thread.CurrentThread.CurrentUICulture=CultureInfo.InvariantCulture'
    /// should be done in order to improve performance at the service side.
    /// </remarks>
    public class UICultureAwareContractBehavior : IContractBehavior
    {
        /// <summary>
        /// One inspector instance serves both client and dispatch sides; it holds no per-call
        /// state.
        /// </summary>
        UICultureMessageInspector mUICultureMessageInspector = new UICultureMessageInspector();

        #region IContractBehavior Members

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {   
        }

        /// <summary>
        /// On the client side the inspector adds the UI culture header to outgoing requests.
        /// </summary>
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add( mUICultureMessageInspector );
        }

        /// <summary>
        /// On the service side the inspector applies the incoming culture header for the duration
        /// of the operation.
        /// </summary>
        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            dispatchRuntime.MessageInspectors.Add( mUICultureMessageInspector );
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }

        #endregion
    }
}

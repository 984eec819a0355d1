/*
 * Lets a service contract type carry the UI-culture behavior as an attribute. Each of the four
 * IContractBehavior methods forwards to one UICultureAwareContractBehavior instance held by the
 * attribute.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.ServiceModel.Dispatcher;
    using System.ServiceModel.Description;
    using System.ServiceModel;

    public class UICultureAwareBehaviorAttribute : Attribute, IContractBehavior
    {
        /// <summary>
        /// One behavior per attribute, so the client and dispatch runtimes set up through this
        /// attribute share that behavior's single message inspector.
        /// </summary>
        private UICultureAwareContractBehavior mBehavior = new UICultureAwareContractBehavior();

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
            mBehavior.AddBindingParameters(contractDescription, endpoint, bindingParameters);
        }

        /// <summary>
        /// Adds the inspector that stamps outgoing requests with the calling thread's UI culture
        /// name.
        /// </summary>
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            mBehavior.ApplyClientBehavior(contractDescription, endpoint, clientRuntime);
        }

        /// <summary>
        /// Adds the inspector that adopts the incoming UI culture for the operation and restores
        /// the previous culture before the reply is sent.
        /// </summary>
        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            mBehavior.ApplyDispatchBehavior(contractDescription, endpoint, dispatchRuntime);
        }


        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
            mBehavior.Validate(contractDescription, endpoint);
        }
    }
}

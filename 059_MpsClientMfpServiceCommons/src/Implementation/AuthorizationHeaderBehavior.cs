/*
 * Hooks a request-authorization check into WCF service endpoints: when applied on the dispatch
 * side, the behavior registers the injected header inspector, so every message that endpoint
 * receives passes through it. Applying it to a client proxy throws, so it works only on
 * service-side endpoints.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    public class AuthorizationHeaderBehavior: IAuthorizationHeaderBehavior, IEndpointBehavior
    {
        private readonly IAuthorizationHeaderInspector _headerInspector;

        public AuthorizationHeaderBehavior( IAuthorizationHeaderInspector headerInspector)
        {
            _headerInspector = headerInspector;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            // Do nothing
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            throw new Exception("Behavior not supported on the consumer side!");
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Registers the one inspector instance passed to the constructor for this endpoint.
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(_headerInspector);
        }

        public void Validate(ServiceEndpoint endpoint)
        {
            // Do nothing
        }
    }
}

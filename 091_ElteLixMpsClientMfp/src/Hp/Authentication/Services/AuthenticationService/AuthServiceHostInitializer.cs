/*
 * Builds the WCF host for the authentication agent service on the address that the environment
 * service supplies, on top of a secured base initializer that receives the lifetime scope, the
 * attestation-token settings and behavior, and the global error handler. The overrides supply the
 * ServiceHost and the console lines that TraceOpen and TraceClose write.
 */
using Autofac;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using OXPd.Service.AuthenticationAgent;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;
using System.ServiceModel;

namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService
{
    public class AuthServiceHostInitializer : SecuredServiceHostInitializerBase<AuthenticationAgentService, IAuthenticationAgentService>
    {
        private readonly string _serviceAddress;

        public AuthServiceHostInitializer(
            ILifetimeScope lifetimeScope, 
            IAuthServiceEnvironment environmentService, 
            IAttestationTokenValidationSettings attestationTokenValidationSettings,
            IAttestationTokenValidationBehavior authorizationHeaderBehavior,
            IGlobalErrorHandlerBehavior globalErrorHandlerBehavior) : base(lifetimeScope, attestationTokenValidationSettings, authorizationHeaderBehavior, globalErrorHandlerBehavior)
        {
            // The address is read once here and kept, so a later change in the environment service
            // has no effect on this initializer.
            _serviceAddress = environmentService.AuthenticationServiceAddress;
        }

        protected override ServiceHost CreateServiceHost()
        {
            // The stored address becomes the host's base address; a null or malformed address
            // makes the Uri constructor throw here, when the host is created.
            return new ServiceHost(typeof(AuthenticationAgentService), new System.Uri(_serviceAddress));
        }

        protected override void TraceOpen()
        {
            System.Console.WriteLine($"Service is started at: {_serviceAddress}");
        }

        protected override void TraceClose()
        {
            System.Console.WriteLine($"Service at: {_serviceAddress} is now closed.");
        }
    }
}

/*
 * Builds and traces the WCF host for the authorization agent. It passes the container scope,
 * attestation-token settings and error-handling behaviors to the secured base class, and listens
 * on the address from the service environment.
 */
using System;
using System.ServiceModel;
using Autofac;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using OXPd.Service.AuthorizationAgent;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthorizationService
{
    public class AuthorizationServiceHostInitializer : SecuredServiceHostInitializerBase<AuthorizationAgentService, IAuthorizationAgentService>
    {
        private readonly string _serviceAddress;

        /// <summary>
        /// The address is read once here, so later changes to the environment do not affect an
        /// existing initializer.
        /// </summary>
        public AuthorizationServiceHostInitializer(ILifetimeScope lifetimeScope, IAuthServiceEnvironment environmentService, IAttestationTokenValidationSettings attestationTokenValidationSettings,
            IAttestationTokenValidationBehavior authorizationHeaderBehavior, IGlobalErrorHandlerBehavior globalErrorHandlerBehavior)
            : base(lifetimeScope, attestationTokenValidationSettings, authorizationHeaderBehavior, globalErrorHandlerBehavior)
        {
            // Create address from configured values
            _serviceAddress = environmentService.AuthorizationServiceAddress;
        }

        protected override ServiceHost CreateServiceHost()
        {
            // new Uri throws if the configured address is not an absolute URI, so bad
            // configuration surfaces when the host is created.
            return new ServiceHost(typeof(AuthorizationAgentService), new Uri(_serviceAddress));
        }

        protected override void TraceOpen()
        {
            Console.WriteLine(@"Service is started at: " + _serviceAddress);
        }

        protected override void TraceClose()
        {
            Console.WriteLine(@"Service at: " + _serviceAddress + @" is now closed.");
        }
    }
}

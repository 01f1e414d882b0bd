/*
 * Hosts MfpDeployment as a WCF service at the address taken from the deployment environment. It
 * builds on a shared host-initializer base that also receives the Autofac lifetime scope and a
 * global error-handling behavior. The address is read once in the constructor and reused both for
 * the host and for the console messages written when the service opens and closes.
 */
using Autofac;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.ServiceModel;
using IMfpDeployment = ElteLix.Mps.Client.Mfp.Deployment.Interface.IMfpDeployment;

namespace ElteLix.Mps.Client.Mfp.Deployment
{
    public class MfpDeploymentServiceHostInitializer : ServiceHostInitializerBase<MfpDeployment, IMfpDeployment>
    {
        private readonly string _serviceAddress;

        public MfpDeploymentServiceHostInitializer(ILifetimeScope lifetimeScope, IGlobalErrorHandlerBehavior globalErrorHandlerBehavior, IDeploymentEnvironment environmentService) :base(lifetimeScope, globalErrorHandlerBehavior)
        {
            _serviceAddress = environmentService.DeploymentServiceAddress;
        }

        protected override ServiceHost CreateServiceHost()
        {
            // The Uri constructor throws if the configured address is null or malformed, so a bad
            // setting fails here, when the host is created.
            var host = new ServiceHost(typeof(MfpDeployment), new Uri(_serviceAddress));

            return host;
        }

        protected override void TraceOpen()
        {
            Console.WriteLine($"Service is started at: {_serviceAddress}");
        }

        protected override void TraceClose()
        {
            Console.WriteLine($"Service at: {_serviceAddress} is now closed.");
        }
    }

}

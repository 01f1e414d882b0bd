/*
 * Creates the WCF ServiceHost for the accounting service at the address taken from the
 * environment, and adds the message inspector behavior to every endpoint in the host's
 * description. The lifetime scope and the global error handler behavior go to the base class.
 * These overrides supply the host and the console messages written when it opens and closes.
 */
using System;
using System.ServiceModel;
using Autofac;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Mps.Client.Mfp.Obrefen.Utils.SoapHelpers;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Accounting
{
    /// <summary>Opens the Obrefen accounting service (job limits and JBA) at the environment's accounting address.</summary>
    public class AccountingServiceHostInitializer : ServiceHostInitializerBase<AccountingService, JobLimitsDeviceClientPort>
    {
        private readonly string _serviceAddress;
        private readonly IMessageInspectorBehavior _messageInspector;

        public AccountingServiceHostInitializer(ILifetimeScope lifetimeScope, IObrefenEnvironment environmentService, IMessageInspectorBehavior messageInspector,
            IGlobalErrorHandlerBehavior globalErrorHandlerBehavior) : base(lifetimeScope, globalErrorHandlerBehavior)
        {
            _serviceAddress = environmentService.AccountingServiceAddress;
            _messageInspector = messageInspector;
        }

        protected override ServiceHost CreateServiceHost()
        {
            // The address becomes the host's base address, so it has to be an absolute URI or the
            // Uri constructor throws; the endpoints themselves come from the host's configuration
            // for AccountingService.
            var host = new ServiceHost(typeof(AccountingService), new Uri(_serviceAddress));
            // Only the endpoints present when the host is created get the inspector.
            foreach (var endPoint in host.Description.Endpoints)
            {
                endPoint.EndpointBehaviors.Add(_messageInspector);
            }
            return host;
        }

        protected override void TraceOpen()
            => Console.WriteLine("Service is started at: " + _serviceAddress);

        protected override void TraceClose()
            => Console.WriteLine("Service at: " + _serviceAddress + " is now closed.");
    }
}

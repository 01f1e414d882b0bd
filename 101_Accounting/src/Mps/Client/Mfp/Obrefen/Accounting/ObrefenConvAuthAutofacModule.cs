/*
 * Registers the accounting services with Autofac: a new JBAParser for each IJbaParser request, one
 * shared SppJobsService, and a new AccountingService for each JobLimitsDeviceClientPort request.
 */
using Autofac;
using Mps.Client.Mfp.SecureJobIndexerProxy.Implementations;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;


namespace Mps.Client.Mfp.Obrefen.Accounting
{
	public class ObrefenConvAuthAutofacModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
           builder.RegisterType<JBAParser>().As<IJbaParser>().
                 InstancePerDependency();

            builder.RegisterType<SppJobsService>().As<ISppJobsService>().
                 SingleInstance();


            builder.RegisterType<AccountingService>().As<JobLimitsDeviceClientPort>().
                 InstancePerDependency();
		}
	}
}

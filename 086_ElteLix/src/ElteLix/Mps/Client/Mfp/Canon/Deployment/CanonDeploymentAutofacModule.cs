/*
 * Registers the setup handler provider, setup handler and setup details types with Autofac against
 * their interfaces. The provider is marked per-dependency, and the other two keep Autofac's
 * default lifetime, which is also per-dependency.
 */
using Autofac;
using mps.client.mfp.deployment.common.Interface;

namespace ElteLix.Mps.Client.Mfp.Canon.Deployment
{
    public class CanonDeploymentAutofacModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {

            builder.RegisterType<Implementation.CanonDeviceSetupHandlerProvider> ().As<IVendorSpecificSetupProvider>().InstancePerDependency();
            builder.RegisterType<Implementation.CanonDeviceSetupHandler>().As<Interface.ICanonDeviceSetupHandler>();
            builder.RegisterType<Implementation.CanonDeviceSetupDetails> ().As<Interface.ICanonDeviceSetupDetails>();
        }
    }
}

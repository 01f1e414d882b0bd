using Autofac;
using Mps.Client.Mfp.Obrefen.Deployment.Implementation;
using Mps.Client.Mfp.Obrefen.Deployment.Interface;
using mps.client.mfp.deployment.common.Interface;

namespace Mps.Client.Mfp.Obrefen.Deployment
{
    public class ObrefenDeploymentAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered only as the shared vendor interface, so common deployment code resolves
            // the Obrefen provider without referencing Obrefen types; a new instance is built on every
            // resolve.
            builder.RegisterType<ObrefenDeviceSetupHandlerProvider>()
                .As<IVendorSpecificSetupProvider>()
                .InstancePerDependency();

            builder.RegisterType<ObrefenDeviceSetupHandler>()
                .As<IObrefenDeviceSetupHandler>()
                .InstancePerDependency();

            builder.RegisterType<ObrefenDeviceSetupDetails>()
                .As<IObrefenDeviceSetupDetails>()
                .InstancePerDependency();

            // Device gets a fresh instance per resolve, so no device state is shared between
            // setups.
            builder.RegisterType<Device>()
                .As<IDevice>()
                .InstancePerDependency();
        }
    }
}

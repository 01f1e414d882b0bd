/*
 * Registers the deployment service with Autofac: a new MfpDeployment is built for each resolution.
 * A single DeviceSetupHandlerProvider is shared and receives every registered
 * IVendorSpecificSetupProvider as its collection.
 */
using System.Reflection;
using Autofac;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;
using Module = Autofac.Module;

namespace ElteLix.Mps.Client.Mfp.Deployment
{
    public class MfpDeploymentAutofacModule: Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(c => new MfpDeployment(c.Resolve<Interfaces.ILogProvider>(), c.Resolve<Interface.IDeviceSetupHandlerProvider>())).As<Interface.IMfpDeployment>().InstancePerDependency();
            builder.RegisterType<DeviceSetupHandlerProvider>().As<Interface.IDeviceSetupHandlerProvider>().SingleInstance();
        }
    }
}

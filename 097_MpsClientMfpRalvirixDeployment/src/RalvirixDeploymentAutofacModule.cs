/*
 * Registers the Ralvirix provider, handler and setup details with Autofac, each per dependency, so
 * every resolve or factory call creates a new instance.
 */
using Autofac;
using Mps.Client.Mfp.Ralvirix.Deployment.Implementation;
using Mps.Client.Mfp.Ralvirix.Deployment.Interface;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace Mps.Client.Mfp.Ralvirix.Deployment
{
    public class RalvirixDeploymentAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<RalvirixDeviceSetupHandlerProvider>().As<IVendorSpecificSetupProvider>().InstancePerDependency();
            builder.RegisterType<RalvirixDeviceSetupHandler>().As<IRalvirixDeviceSetupHandler>().InstancePerDependency();
            // Lets the handler's Func factory build details from the dictionary it is passed, with
            // the logger taken from the container.
            builder.RegisterType<RalvirixDeviceSetupDetails>().As<IRalvirixDeviceSetupDetails>().InstancePerDependency();
        }
    }
}

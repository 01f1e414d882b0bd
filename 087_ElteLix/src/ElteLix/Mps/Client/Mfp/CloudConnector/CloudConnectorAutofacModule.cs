/*
 * Registers the cloud connector's services with Autofac as SingleInstance, so each interface
 * resolves to one object per container that all consumers share.
 */
using Autofac;
using Evritro.Mps.Secure.Printer.Provisioning;
using Mps.Client.Mfp.CloudConnector.Interfaces;
using ElteLix.Mps.Client.Mfp.CloudConnector.Implementation;
using ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector
{
    public class CloudConnectorAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<JsonRpcLoggingAdapter>().As<IJsonRpcLoggingAdapter>().SingleInstance();
            // The container must be able to supply this type's constructor arguments, ILogProvider
            // and IDeploymentEnvironment; otherwise resolving the interface fails.
            builder.RegisterType<SecurePrinterSoftwareProvisioning>().As<ISecurePrinterSoftwareProvisioning>().SingleInstance();
            builder.RegisterType<SecureSettingsChangeWatcher>().As<ISecureSettingsChangeWatcher>().SingleInstance();
            // The class name is qualified with Implementation because the namespace is also called
            // CloudConnector.
            builder.RegisterType<Implementation.CloudConnector>().As<ICloudConnector>().SingleInstance();
        }
    }
}

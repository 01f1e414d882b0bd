/*
 * Registers the SNMP client, the beacon conversion helper and the message inspector behavior with
 * Autofac. The SNMP client explicitly gets a new instance on every resolve.
 */
using Autofac;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using Mps.Client.Mfp.Obrefen.Utils.Interface;

namespace Mps.Client.Mfp.Obrefen.Utils
{
	public class ObrefenUtilsAutofacModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<SnmpClient>().As<ISnmpClient>().InstancePerDependency();
			builder.RegisterType<BeaconConversionHelper>().As<IBeaconConversionHelper>();
			builder.RegisterType<SoapHelpers.MessageInspectorBehavior>().As<SoapHelpers.IMessageInspectorBehavior>();
		}
	}
}

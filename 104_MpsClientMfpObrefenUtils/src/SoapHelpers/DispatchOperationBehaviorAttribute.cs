/*
 * Contract attribute that makes WCF route each incoming message by the qualified name of the first
 * element in its body. It collects operations marked with DispatchOperationAttribute into a map
 * from name to operation, then installs a DispatchOperationSelector that falls back to the
 * unhandled operation for names not in the map. The client and validation hooks do nothing.
 */
using System;
using System.Collections.Generic;

using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
	public class DispatchOperationBehaviorAttribute : Attribute, IContractBehavior
	{
		public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{ }

		public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
		{ }

		public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
		{ }

		public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
		{
			Dictionary<XmlQualifiedName, string> dispatchDictionary = new Dictionary<XmlQualifiedName, string>();
			foreach (OperationDescription od in contractDescription.Operations)
			{
				DispatchOperationAttribute att = od.Behaviors.Find<DispatchOperationAttribute>();
				if (att != null)
				{
					// Dictionary.Add throws when two operations declare the same QName, so a
					// duplicate fails at the point the behavior is applied.
					dispatchDictionary.Add(att.QName, od.Name);
				}
			}
			dispatchRuntime.OperationSelector = new DispatchOperationSelector(dispatchDictionary, dispatchRuntime.UnhandledDispatchOperation.Name);
		}
	}
}

using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	/// <summary>
	/// Names the body element (local name and namespace) that selects the operation, for the
	/// DispatchOperationBehaviorAttribute of its contract.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class DispatchOperationAttribute : Attribute, IOperationBehavior
	{
		public DispatchOperationAttribute(string name, string ns)
		{
			QName = new XmlQualifiedName(name, ns);
		}

		public XmlQualifiedName QName { get; }

		public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
		{ }

		public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
		{ }

		public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
		{ }

		public void Validate(OperationDescription operationDescription)
		{ }
	}
}

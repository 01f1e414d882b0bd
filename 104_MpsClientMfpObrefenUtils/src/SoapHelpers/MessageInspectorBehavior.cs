/*
 * Endpoint behavior that adds a MessageInspector to both the dispatch and the client runtime, and
 * all of them write to one log file in a subfolder of the configured log directory. The
 * constructor works out the path and creates the folder once. A failure there is only logged, and
 * later writes then fail inside SoapMessageUtil, which swallows the error.
 */
using System.IO;

using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using System;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	public class MessageInspectorBehavior : IMessageInspectorBehavior, IEndpointBehavior
	{
		string _logPath;

		public MessageInspectorBehavior(global::System.Func<string, ILoggerConfig> configReader, ILogProvider logger)
		{

			var obrefenLogPath = Path.Combine(configReader("").LogPath, "Obrefen");
			// Every inspector created by this behavior appends to this single file path.
			_logPath = Path.Combine(obrefenLogPath, "ObrefenService.log");
			try
			{
				if (!Directory.Exists(obrefenLogPath))
				{
					Directory.CreateDirectory(obrefenLogPath);
				}
			}
			catch(Exception e)
			{
				logger.Runtime.LogError(Vendor.Obrefen, $"There was a problem creating the directory for SOAP messages.");
			}
		}

		public void AddBindingParameters(ServiceEndpoint serviceEndpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
		{ }

		public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher endpointDispatcher)
		{
			// Each runtime gets its own inspector instance, so the request flag of one inspector
			// is never shared with the other side.
			endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new MessageInspector(_logPath));
		}

		public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
		{
			behavior.MessageInspectors.Add(new MessageInspector(_logPath));
		}

		public void Validate(ServiceEndpoint serviceEndpoint)
		{ }
	}
}

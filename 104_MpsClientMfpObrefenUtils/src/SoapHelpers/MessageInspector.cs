/*
 * Logs SOAP traffic through SoapMessageUtil on both sides of WCF. As a service it writes incoming
 * requests and outgoing replies, and as a client it writes outgoing requests and incoming replies,
 * each tagged with a MessageType. Messages are passed by ref because logging reads them and hands
 * back a fresh copy.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

using Mps.Client.Mfp.Obrefen.Utils.Enum;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
	public class MessageInspector : IDispatchMessageInspector, IClientMessageInspector
	{
		/// <summary>
		/// Records whether the last received request had an empty body. BeforeSendReply skips
		/// logging the reply when it did.
		/// </summary>
		bool _isGetRequest;

		string _logPath = string.Empty;

		public MessageInspector(string logPath)
		{
			_logPath = logPath;
		}

		public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
		{
			_isGetRequest = request.IsEmpty;
			if (!request.IsEmpty)
			{
				RemoteEndpointMessageProperty clientEndpoint = request.Properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
				// Incoming requests are labelled with the caller's remote address. Replies pass an
				// empty string, which SoapMessageUtil logs as "Local Host".
				SoapMessageUtil.WriteSoapMsg(_logPath, ref request, clientEndpoint.Address, MessageType.DevRequest);
			}
			return null;
		}

		public void BeforeSendReply(ref Message response, object correlationState)
		{
			if (!_isGetRequest)
			{
				SoapMessageUtil.WriteSoapMsg(_logPath, ref response, "", MessageType.DevResponse);
			}
		}

		public void AfterReceiveReply(ref Message response, object correlationState)
		{
			SoapMessageUtil.WriteSoapMsg(_logPath, ref response, "", MessageType.AppResponse);
		}

		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
			// Outgoing requests are labelled with the host of the channel's remote address.
			SoapMessageUtil.WriteSoapMsg(_logPath, ref request, channel.RemoteAddress.Uri.Host, MessageType.AppRequest);
			return null;
		}
	}
}

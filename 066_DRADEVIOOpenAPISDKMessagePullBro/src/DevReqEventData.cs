using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser3_5Library
{
	/// <summary>
	/// ìoò^ÉÅÉbÉZÅ[ÉWèÓïÒÇ…ÉCÉxÉìÉgハÉìÉhÉâí«â¡èÓïÒÇí«â¡ÇµÇΩç\ë¢ëÃ
	/// </summary>
	internal struct DevReqEventData
	{
		/// <summary>
		/// ÉÅÉbÉZÅ[ÉWñº
		/// </summary>
		public string MessageName;

		/// <summary>
		/// ÉÅÉbÉZÅ[ÉWÉ^ÉCÉv
		/// </summary>
		public MessageInfo.enumMessageType MessageType;

		/// <summary>
		/// ÉCÉxÉìÉgハÉìÉhÉâÇÃÉCÉìÉXÉ^ÉìÉXÅB
		/// </summary>
		public object EventHandlerObject;

		/// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		/// <param name="messageName">ÉÅÉbÉZÅ[ÉWñº</param>
		/// <param name="messageType">ÉÅÉbÉZÅ[ÉWÉ^ÉCÉv</param>
		/// <param name="eventHandlerObject">ÉCÉxÉìÉgハÉìÉhÉâÇÃÉCÉìÉXÉ^ÉìÉX</param>
		public DevReqEventData(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
		{
			// The handler is kept as a plain object, so its delegate type is never checked here;
			// any value, including null, is stored as given.
			this.MessageName = messageName;
			this.MessageType = messageType;
			this.EventHandlerObject = eventHandlerObject;
		}
	}

}

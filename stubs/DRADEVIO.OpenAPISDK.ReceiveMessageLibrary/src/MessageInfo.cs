// Stand-in for the DRADEVIO OpenAPI SDK's receive layer (absent): the message entry that each message
// library's DevReqEventDataList.ToArray() hands it. Only the members those lists set are here.
namespace DRADEVIO.OpenAPISDK.ReceiveMessageLibrary
{
    /// <summary>
    /// One device message to receive: its name and its type.
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// The kind of a device message.
        /// </summary>
        public enum enumMessageType
        {
        }

        public string MessageName { get; set; }

        public enumMessageType MessageType { get; set; }
    }
}

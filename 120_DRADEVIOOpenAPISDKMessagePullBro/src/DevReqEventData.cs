using System;
using System.Collections;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;
using MessageInfo = DRADEVIO.OpenAPISDK.ReceiveMessageLibrary.MessageInfo;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_0Library {
    /// <summary>
    /// Stores the data for an Add/Remove EventHandler request.
    /// </summary>
    internal struct DevReqEventData {
        /// <summary>
        /// MessageName and MessageType are the only fields carried into the array built by ToArray.
        /// </summary>
        public string MessageName;
        public MessageInfo.enumMessageType MessageType;
        public object EventHandlerObject;

        public DevReqEventData(string messageName, 
                               MessageInfo.enumMessageType messageType, 
                               object eventHandlerObject) {
            MessageName        = messageName;
            MessageType        = messageType;
            EventHandlerObject = eventHandlerObject;
        }
    }


    /// <summary>
    /// A list of Add/Remove EventHandler requests.
    /// </summary >
    internal class DevReqEventDataList : CollectionBase {
        /// <summary>
        /// Adds a Add/Remove EventHandler request to the list.
        /// </summary>
        /// <param name="messageName">
        /// The name of the event.
        /// </param>
        /// <param name="messageType">
        /// The message type (e.g. notification or indication).
        /// </param>
        /// <param name="eventHandlerObject">
        /// The object with which the event handler will be registered.
        /// </param>
        public int Add(string messageName, 
                   MessageInfo.enumMessageType messageType,
                   object eventHandlerObject) {
            // The struct is boxed into the underlying list; the returned value is its index there.
            return List.Add(new DevReqEventData(messageName, 
                                                messageType,
                                                eventHandlerObject));
        }


        /// <summary>
        /// Converts the list to an array.  The EventHandlerObject
        /// field is not copied to the array.
        /// </summary>
        /// <returns>
        /// An array that contains the message name and message type from
        /// the list.
        /// </returns>
        public MessageInfo[] ToArray() {
            // Sized from the current count, so the array has one slot per stored request and is
            // empty when no requests were added; duplicates are kept as separate entries.
            MessageInfo[] msgInfo = new MessageInfo[List.Count];
            int           i       = 0;

            // Elements are read in insertion order, so the array index of each pair matches the
            // order Add was called in. The cast assumes only DevReqEventData values are stored,
            // which holds while Add is the only way items enter the list.
            foreach (DevReqEventData dre in List) {
                MessageInfo item = new MessageInfo();
                item.MessageName = dre.MessageName;
                item.MessageType = dre.MessageType;
                msgInfo[i++]     = item;
            }

            return msgInfo;
        }
    }
}

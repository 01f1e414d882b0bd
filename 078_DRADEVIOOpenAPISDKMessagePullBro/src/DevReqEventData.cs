/*
 * Keeps a list of registrations, each pairing a message name and type with a handler object.
 * Entries enter through Add as boxed DevReqEventData values. ToArray turns them into MessageInfo
 * objects in insertion order and leaves the handler object out.
 */
using System.Collections;
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser1_5Library
{
    /// <summary>
    /// イベントデータ単体情報用構造体
    /// </summary>
    internal struct DevReqEventData 
    {
        public string MessageName;
        public MessageInfo.enumMessageType MessageType;
        /// <summary>
        /// Typed as object so any handler can be stored; ToArray does not copy it.
        /// </summary>
        public object EventHandlerObject;

        public DevReqEventData(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            this.MessageName = messageName;
            this.MessageType = messageType;
            this.EventHandlerObject = eventHandlerObject;
        }
    }

    /// <summary>
    /// イベントデータリスト用クラス
    /// </summary>
    internal class DevReqEventDataList : CollectionBase
    {
        /// <summary>
        /// アイテム追加メソッド
        /// </summary>
        public int Add(string messageName, MessageInfo.enumMessageType messageType, object eventHandlerObject)
        {
            // Returns the index the new entry received, for example 0 for the first Add.
            return base.List.Add(new DevReqEventData(messageName, messageType, eventHandlerObject));
        }

        /// <summary>
        /// メッセージ情報抽出メソッド
        /// </summary>
        public MessageInfo[] ToArray()
        {
            // Sized from the current count, so an empty list yields a zero-length array.
            MessageInfo[] rslt = new MessageInfo[base.List.Count];
            int i = 0;
            foreach (DevReqEventData typeEventData in base.List)
            {
                MessageInfo msgInfo = new MessageInfo();
            
                msgInfo.MessageName = typeEventData.MessageName;
                msgInfo.MessageType = typeEventData.MessageType;
            
                rslt[i++] = msgInfo;
            }
			return rslt;
        }
    }
}

/*
 * Carries an IP address string and a DevRptExtNotifyCloseScreen report to event handlers, as
 * public fields that start null until the raiser sets them.
 */
using System;
using DRADEVIO.OpenAPISDK.ReceiveMessageLibrary;
using DRADEVIO.OpenAPISDK.MessagePullBrowser4_8Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_8Library
{
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress;

        /// <summary>
        /// レポート(ExtNotifyCloseScreen)
        /// </summary>
        public DevRptExtNotifyCloseScreen Report;
    }
}

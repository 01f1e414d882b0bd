/*
 * Event data for a close-screen notification: the sender's IP address and its parsed report, held
 * in public fields.
 */
using System;
using DRADEVIO.OpenAPISDK.MessagePullBrowser3_6Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser3_6Library
{
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
        public string IPAddress;
        public DevRptExtNotifyCloseScreen Report;
    }
}

/*
 * Event data for a close-screen notification, exposing an IP address string and the
 * DevRptExtNotifyCloseScreen report as public fields.
 */
using System;
using DRADEVIO.OpenAPISDK.MessagePullBrowser1_5Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser1_5Library
{
    /// <summary>
    /// ScreenTrigger : Kind=NotifyCloseScreen
    /// </summary>
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
        public string IPAddress;

        public DevRptExtNotifyCloseScreen Report;

    }
}

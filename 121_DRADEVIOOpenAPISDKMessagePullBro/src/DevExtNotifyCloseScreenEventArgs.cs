using System;
using DRADEVIO.OpenAPISDK.MessagePullBrowser4_1Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_1Library
{
    /// <summary>
    /// Data to send to the DevExtNotifyCloseScreen event handler.
    /// </summary>
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the IP address.
        /// </summary>
        public string IPAddress = null;

        /// <summary>
        /// Holds the report.
        /// </summary>
        public DevRptExtNotifyCloseScreen Report;

    }
}

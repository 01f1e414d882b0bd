using System;
using DRADEVIO.OpenAPISDK.MessagePullBrowser4_0Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_0Library
{
    /// <summary>
    /// Contains the event data for DevExtNotifyCloseScreen.
    /// </summary>
    public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the IP address of the device for which the
        /// event was raised.
        /// </summary>
        public string IPAddress;

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        public DevRptExtNotifyCloseScreen Report; 
    }
}

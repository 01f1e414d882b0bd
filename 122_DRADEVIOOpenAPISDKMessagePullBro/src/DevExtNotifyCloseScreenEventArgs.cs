using System;
using DRADEVIO.OpenAPISDK.MessagePullBrowser4_5Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_5Library
{
    /// <summary>
    /// EventArgs class for ExtNotifyClose message.
    /// </summary>
	public class DevExtNotifyCloseScreenEventArgs : EventArgs
    {

        /// <summary>
	    /// IP address (IPv4 representation) for the MFP from which the ExtNotifyClose was sent.
        /// </summary>
        public string IPAddress;

		/// <summary>
	    /// DevRptExtNotifyCloseScreen object for the ExtNotifyClose message.
        /// </summary>
        public DevRptExtNotifyCloseScreen Report;
    }
}

using DRADEVIO.OpenAPISDK.MessagePullBrowser3_5Library.IF.DevRptExtNotifyCloseScreenNS;

namespace DRADEVIO.OpenAPISDK.MessagePullBrowser3_5Library
{
	/// <summary>
	/// ïÒç åìà¨Å@ä÷òAíËã`
	/// </summary>
	public class DevExtNotifyCloseScreenEventArgs : System.EventArgs
	{
		/// <summary>
		/// IPÉAÉhÉåÉXÅB
		/// </summary>
		public string IPAddress;

		/// <summary>
		/// ï÷án
		/// </summary>
		public DevRptExtNotifyCloseScreen Report;
	}
}

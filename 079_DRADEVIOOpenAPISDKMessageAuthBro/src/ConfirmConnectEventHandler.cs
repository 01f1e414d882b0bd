namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Handler of event relating to ConfirmConnect.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">event arguments</param>
    public delegate void ConfirmConnectEventHandler(object sender, DevExtConfirmConnectEventArgs e);
}

namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// The handler of event relating to NotifyLogout.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event argument.</param>
    public delegate void NotifyLogoutEventHandler(object sender, DevExtNotifyLogoutEventArgs e);
}

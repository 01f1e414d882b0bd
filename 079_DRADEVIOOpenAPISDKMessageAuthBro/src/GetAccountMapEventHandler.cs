namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Handler of event relating to GetAccountMap.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event argument.</param>
    public delegate void GetAccountMapEventHandler(object sender, DevExtGetAccountMapEventArgs e);
}

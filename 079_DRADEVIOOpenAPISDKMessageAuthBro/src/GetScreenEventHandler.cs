namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Handler of event relating to GetScreen.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event Argument.</param>
    public delegate void GetScreenEventHandler(object sender, DevExtGetScreenEventArgs e);
}

namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// The handler of event relating to Authenticate.
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">event arguments</param>
    public delegate void AuthenticateEventHandler(object sender, DevExtAuthenticateEventArgs e);
}

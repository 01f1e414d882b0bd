namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Handler of event relating to GetUserConfiguration.
    /// </summary>
    /// <param name="sender">事象発生時が送信元</param>
    /// <param name="e">事象に関する情報</param>
    public delegate void GetUserConfigurationEventHandler(object sender, DevExtGetUserConfigurationEventArgs e);
}

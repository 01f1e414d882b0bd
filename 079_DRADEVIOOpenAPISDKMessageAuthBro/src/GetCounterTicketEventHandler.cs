namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library
{
    /// <summary>
    /// Handler of event relating to GetCounterTicket.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event argument.</param>
    public delegate void GetCounterTicketEventHandler(object sender, DevExtGetCounterTicketEventArgs e);
}

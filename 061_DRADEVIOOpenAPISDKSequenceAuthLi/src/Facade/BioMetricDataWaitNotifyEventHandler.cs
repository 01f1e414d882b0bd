namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    // --------------------------------------------------
    /// <summary>
    /// Event handler for biometric authentication data waiting state notification
    /// </summary>
    // --------------------------------------------------
    public delegate void BioMetricDataWaitNotifyEventHandler(object sender, BioMetricDataWaitNotifyEventArgs e);
}

// Stand-in for the DRADEVIO OpenAPI SDK's message class, absent from this fragment.
namespace DRADEVIO.OpenAPISDK.MessagePullBrowser4_1Library.IF.DevRptExtNotifyCloseScreenNS
{
    /// <summary>
    /// The device's report that its extended browser screen closed (DevExtNotifyCloseScreenEventArgs.Report).
    /// Nothing reads its contents, so it holds none.
    /// </summary>
    public class DevRptExtNotifyCloseScreen
    {
    }
}

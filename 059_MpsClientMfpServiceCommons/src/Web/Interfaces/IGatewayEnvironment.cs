/*
 * Gateway settings: its URL and an optional long-polling timeout.
 */
namespace Mps.Client.Mfp.Service.Commons.Web.Interfaces
{
    public interface IGatewayEnvironment
    {
        string Gatewayurl { get; }
        int? GatewayLongPollingTimeout { get; }
    }
}

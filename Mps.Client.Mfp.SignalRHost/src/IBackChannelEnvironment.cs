namespace Mps.Client.Mfp.SignalRHost.Interfaces
{
    /// <summary>Settings of the back channel (SignalR) that pushes events to device panels.</summary>
    public interface IBackChannelEnvironment
    {
        bool UseRedisBackplane { get; }
        string BackplaneEventKey { get; }
        string BackplaneConnectionString { get; }
        string SharedSignalrKey { get; }
    }
}

/*
 * Throttling settings: an on/off switch and allowed connections per minute.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IThrottlingEnvironment
    {
        bool ThrottlingEnabled { get; }
        int AllowedConnectionsPerMinute { get; }
    }
}

using System;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// An abstraction to provide current time, mocking support
    /// </summary>
    public interface IClock
    {
        /// <summary>
        /// Gets the current time in UTC
        /// </summary>
        DateTimeOffset UtcNow { get; }
    }
}

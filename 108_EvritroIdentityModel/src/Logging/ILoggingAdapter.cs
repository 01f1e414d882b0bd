using System;

namespace Evritro.IdentityModel.Logging
{
    /// <summary>Where the identity clients write what they report.</summary>
    public interface ILoggingAdapter
    {
        void LogError(Exception exception, string message);
        void LogInformation(string message);
        void LogWarning(string message);
    }
}

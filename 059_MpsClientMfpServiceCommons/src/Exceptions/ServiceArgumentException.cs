using System;

namespace Mps.Client.Mfp.Service.Commons
{
    /// <summary>A request argument the service can't use, with the value it was given.</summary>
    public class ServiceArgumentException : ArgumentException
    {
        public ServiceArgumentException(string message, string paramName, string value)
            : base(message + "'" + value + "'", paramName)
        {
            Value = value;
        }

        public string Value { get; }
    }
}

/*
 * Exception raised when a device's manufacturer cannot be determined, such as an empty or
 * "unknown" make.
 */
using System;

namespace ElteLix.Mps.Client.Mfp.Deployment.Exceptions
{
    public class UnknownDeviceTypeException : Exception
    {
        public UnknownDeviceTypeException()
        {
        }

        public UnknownDeviceTypeException(string message) : base(message)
        {

        }
    }
}

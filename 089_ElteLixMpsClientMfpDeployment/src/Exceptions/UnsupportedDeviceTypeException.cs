/*
 * Exception raised for a device make outside the recognized names; the calling deployment
 * operation turns it into a failure response.
 */
using System;

namespace ElteLix.Mps.Client.Mfp.Deployment.Exceptions
{
    public class UnsupportedDeviceTypeException : Exception
    {
        public UnsupportedDeviceTypeException()
        {
        }

        public UnsupportedDeviceTypeException(string message) : base(message)
        {

        }
    }
}

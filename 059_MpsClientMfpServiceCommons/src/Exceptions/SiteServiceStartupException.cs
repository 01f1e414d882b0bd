/*
 * Exception type for site service startup failures; its three constructors only pass an optional
 * message and inner exception to Exception.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Exceptions
{
    public class SiteServiceStartupException : Exception
    {
        public SiteServiceStartupException()
        {
        }

        public SiteServiceStartupException(string message) : base(message)
        {
        }

        public SiteServiceStartupException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

/*
 * Publishes the service's log lines as ETW events under a source named by a fixed prefix plus the
 * category. The public helpers are marked NonEvent and do no logging themselves. They turn the
 * Vendor value, and any exception, into strings and pass them to the four event methods, which
 * write them at the level each attribute sets.
 */
using System;
using System.Diagnostics.Tracing;
using ElteLix.Mps.Client.Mfp.Constants;

namespace ElteLix.Mps.Client.Mfp.Logging
{
    /// <summary>The service's event source (ETW), one per log category.</summary>
    public class MfpSiteServiceEventSource : EventSource
    {
        public MfpSiteServiceEventSource(string category) : base("Mps-Client-Mfp-" + category)
        {
        }

        [NonEvent]
        public void Error(Vendor vendor, string message) => ErrorEvent(vendor.ToString(), message);

        /// <summary>
        /// The exception travels as its full ToString text, or as null when none is given.
        /// </summary>
        [NonEvent]
        public void Exception(Vendor vendor, string message, Exception exception) =>
            ExceptionEvent(vendor.ToString(), message, exception?.ToString());

        [NonEvent]
        public void Informational(Vendor vendor, string message) => InformationalEvent(vendor.ToString(), message);

        [NonEvent]
        public void Verbose(Vendor vendor, string message) => VerboseEvent(vendor.ToString(), message);

        /// <summary>
        /// Each Event id must equal the id passed to WriteEvent inside its method, because
        /// listeners identify events by these ids.
        /// </summary>
        [Event(1, Level = EventLevel.Error)]
        public void ErrorEvent(string vendor, string message) => WriteEvent(1, vendor, message);

        [Event(2, Level = EventLevel.Error)]
        public void ExceptionEvent(string vendor, string message, string exception) => WriteEvent(2, vendor, message, exception);

        [Event(3, Level = EventLevel.Informational)]
        public void InformationalEvent(string vendor, string message) => WriteEvent(3, vendor, message);

        [Event(4, Level = EventLevel.Verbose)]
        public void VerboseEvent(string vendor, string message) => WriteEvent(4, vendor, message);
    }
}

/*
 * Returns the local current time, DateTime.Now, behind the IDateTimeHelper interface.
 */
using System;
using Mps.Client.Mfp.WebHost.Interfaces;

namespace Mps.Client.Mfp.WebHost.Implementation
{
    internal class DateTimeHelper : IDateTimeHelper
    {
        public DateTime GetDateTimeNow()
        {
            return DateTime.Now;
        }
    }
}

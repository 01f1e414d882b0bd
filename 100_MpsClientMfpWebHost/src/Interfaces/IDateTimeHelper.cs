/*
 * Supplies the current time through an interface that callers can replace.
 */
using System;

namespace Mps.Client.Mfp.WebHost.Interfaces
{
    public interface IDateTimeHelper
    {
        DateTime GetDateTimeNow();
    }
}

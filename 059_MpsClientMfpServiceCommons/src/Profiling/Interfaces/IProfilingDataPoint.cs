/*
 * One profiling checkpoint: category, vendor and message strings with a DateTime stamp;
 * RawTimeStamp is write-only and takes a long.
 */
using ElteLix.Mps.Client.Mfp.Constants;
using System;

namespace Mps.Client.Mfp.Service.Commons.Profiling.Interfaces
{
    public interface IProfilingDataPoint
    {
        string Category { get; set; }

        string Vendor { get; set; }

        string Message { get; set; }

        DateTime TimeStamp { get; set; }

        long RawTimeStamp { set; }
    }
}

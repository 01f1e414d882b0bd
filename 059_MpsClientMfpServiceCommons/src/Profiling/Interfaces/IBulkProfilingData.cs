/*
 * A batch of profiling checkpoints sent together, with one time offset as a long.
 */
using System.Collections.Generic;

namespace Mps.Client.Mfp.Service.Commons.Profiling.Interfaces
{
    public interface IBulkProfilingData
    {
        IEnumerable<IProfilingDataPoint> Checkpoints { get; set; }
        long TimeOffset { get; set; }
    }
}

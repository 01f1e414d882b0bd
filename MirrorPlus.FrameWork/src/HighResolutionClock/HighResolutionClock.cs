using System.Diagnostics;

namespace MirrorPlus.FrameWork.HighResolutionClock
{
    /// <summary>
    /// Measures the time between Start and End.
    /// </summary>
    public class HighResolutionClock
    {
        private readonly Stopwatch watch = new Stopwatch();

        public void Start()
        {
            watch.Reset();
            watch.Start();
        }

        public void End()
        {
            watch.Stop();
        }

        /// <summary>
        /// Milliseconds between the last Start and End.
        /// </summary>
        public double GetTimeDifference()
        {
            return watch.Elapsed.TotalMilliseconds;
        }
    }
}

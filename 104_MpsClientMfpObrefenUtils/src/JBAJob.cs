/*
 * Holds one unchangeable job entry and whether it needs recording. The constructor is private, so
 * instances come only from the two factories: CreateRecordJob carries page counts and the duplex
 * flag, while CreateIgnoredJob fixes both counts at zero and duplex at false.
 */
namespace Mps.Client.Mfp.Obrefen.Utils
{
    public class JBAJob
    {
        /// <summary>
        /// Tells whether a job's counts are to be recorded or the job is skipped.
        /// </summary>
        public enum RecordState
        {
            RequiresRecording,
            Ignored
        }
        /// <summary>
        /// The empty-string initializers are overwritten by the constructor, so passing null leaves
        /// these properties null.
        /// </summary>
        public string SystemJobID { get; } = "";
        public string SystemJobType { get; } = "";
        public string AccountId { get; } = "";

        JBAJob(string systemJobID, string systemJobType, RecordState state, string accountId, int colorCount, int monoCount, bool isDuplex)
        {
            this.SystemJobID = systemJobID;
            this.SystemJobType = systemJobType;
            this.TrackState = state;
            this.AccountId = accountId;
            this.ColorCount = colorCount;
            this.MonoCount = monoCount;
            this.IsDuplex = isDuplex;
        }

        public RecordState TrackState { get; }
        public int ColorCount { get; }
        public int MonoCount { get; }
        public bool IsDuplex { get; }

        static public JBAJob CreateRecordJob(string systemJobID, string systemJobType, string accountId, int colorCount, int monoCount, bool duplex)
        {
            return new JBAJob(systemJobID, systemJobType, RecordState.RequiresRecording, accountId, colorCount, monoCount, duplex);
        }
        static public JBAJob CreateIgnoredJob(string systemJobID, string systemJobType, string accountId)
        {
            return new JBAJob(systemJobID, systemJobType, RecordState.Ignored, accountId, 0, 0, false);
        }
    }
}

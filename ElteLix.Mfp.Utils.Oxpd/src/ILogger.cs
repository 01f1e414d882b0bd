namespace ElteLix.Mfp.Utils.Oxpd.Interface
{
    /// <summary>The log the OXPd helpers write to.</summary>
    public interface ILogger
    {
        void Debug(string msg);
        void Warn(string msg);
        void Error(string msg);
    }
}

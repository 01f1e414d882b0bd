/*
 * Adapts the ILogger interface onto the provider's runtime log, tagging every entry with
 * Vendor.Universal.
 */
using ElteLix.Mfp.Utils.Oxpd.Interface;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Hp.Commons.Implementation;

public class RuntimeLogger : ILogger
{
    private readonly ILogProvider _logger;

    public RuntimeLogger(ILogProvider logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Debug and Warn make the same Log call; only Error goes through LogError.
    /// </summary>
    public void Debug(string msg)
    {
        _logger.Runtime.Log(Vendor.Universal, msg);
    }

    public void Warn(string msg)
    {
        _logger.Runtime.Log(Vendor.Universal, msg);
    }

    public void Error(string msg)
    {
        _logger.Runtime.LogError(Vendor.Universal, msg);
    }
}

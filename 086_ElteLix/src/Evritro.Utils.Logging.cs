// The Canon setup details import Evritro.Utils.Logging for their logger; the service's log
// provider is ElteLix.Mps.Client.Mfp.Interfaces.ILogProvider (project alias ILogProvider), and
// nothing else of that library is used.
namespace Evritro.Utils.Logging
{
}

using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusMFPAgent
{
    /// <summary>
    /// Owns the agent's two Konica servers, the follow-me (pull-print) server and the pull-print
    /// browser server: starts them when the service starts and stops them with it, and gives them the
    /// Abacus database and the settings of the MFP that calls.
    /// </summary>
    public class ServiceManager
    {
        private AbacusKonicaFollowMeServer _followMeServer;
        private AbacusKonicaFollowmeBrowserServer _browserServer;

        public void StartApplication()
        {
            LogManager.Trace("StartApplication", TraceCategoryType.Trace_General, "Starting the Konica servers");
            _followMeServer = new AbacusKonicaFollowMeServer(this);
            bool followMe = _followMeServer.StartServer();
            _browserServer = new AbacusKonicaFollowmeBrowserServer(this);
            bool browser = _browserServer.StartServer();
            LogManager.Trace("StartApplication", TraceCategoryType.Trace_General, "FollowMe server started: " + followMe, "Browser server started: " + browser);
        }

        public void StopApplication()
        {
            if (_followMeServer != null)
                _followMeServer.StopServer();
            if (_browserServer != null)
                _browserServer.StopServer();
        }

        /// <summary>The connection string of the Abacus database.</summary>
        public string GetCS()
        {
            return AbacusHelper.GetCS();
        }

        /// <summary>The settings of the MFP at the address, or null when it is not an Abacus device.</summary>
        public CMPFDeviceSettings GetDeviceByIP(string strIP)
        {
            return new DeviceManager().GetMFPDeviceByIP(strIP, GetCS());
        }
    }
}

// Imported by the service files; nothing of them is used.
namespace Abacus.JobProcessing
{
}

namespace AbacusKonica
{
}

using System;
using LogManagement = MirrorPlus.FrameWork.LogManagement;

namespace AbacusSatelliteServerSettings
{
    /// <summary>
    /// Calls of the satellite server's web service and the reading of its answers.
    /// </summary>
    public class AbacusSatelliteWSHandler
    {
        /// <summary>
        /// Reads the counts out of CheckStatus's info, "Devices=n:Users=m". A count that is not in it
        /// keeps its value.
        /// </summary>
        public void ParseAndGetCounts(string info, ref int nDevices, ref int nUsers)
        {
            if (string.IsNullOrEmpty(info))
                return;
            foreach (string part in info.Split(':'))
            {
                string[] pair = part.Split('=');
                int value;
                if (pair.Length != 2 || !int.TryParse(pair[1].Trim(), out value))
                    continue;
                if (string.Equals(pair[0].Trim(), "Devices", StringComparison.OrdinalIgnoreCase))
                    nDevices = value;
                else if (string.Equals(pair[0].Trim(), "Users", StringComparison.OrdinalIgnoreCase))
                    nUsers = value;
            }
        }

        /// <summary>
        /// Asks the satellite server for its status and counts. False, with the reason in strStatus,
        /// when the server can't be reached or answers a failure.
        /// </summary>
        public bool Handle_CheckStatus(ref int nDevices, ref int nUsers, out string strStatus)
        {
            try
            {
                AbacusSatelliteServerWS.AbacusSatelliteServer oServer = new AbacusSatelliteServerWS.AbacusSatelliteServer();
                AbacusSatelliteServerWS.SatelliteWSResponse response = oServer.CheckStatus(string.Empty);
                if (response == null)
                {
                    strStatus = "No response";
                    return false;
                }
                strStatus = response.errormessage;
                if (response.status)
                    ParseAndGetCounts(response.info, ref nDevices, ref nUsers);
                return response.status;
            }
            catch (Exception ex)
            {
                LogManagement.LogManager.Trace("Handle_CheckStatus", ex);
                strStatus = ex.Message;
                return false;
            }
        }
    }
}

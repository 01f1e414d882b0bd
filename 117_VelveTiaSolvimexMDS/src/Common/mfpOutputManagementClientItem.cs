/*
 * Pairs an MFP's IP address with its output management client proxy and login response.
 */
using VelveTia.SolvimexSDK4._0._1.Proxy;

namespace VelveTia.SolvimexMDS.Common
{
    public class MfpOutputManagementClientItem
    {
        public string MfpIp { get; set; }

        public OutputManagementServicePortTypeClient OutputManagementClient { get; set; }

        public loginResponse LoginResponse { get; set; }
    }
}

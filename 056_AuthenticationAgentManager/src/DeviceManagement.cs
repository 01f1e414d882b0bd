/*
 * Wraps ServiceStateManagement to reboot a device: a constructor sets up the connection,
 * SetCredential passes a user and password to it, and RebootDevice sends the request.
 */
using System;
using DeviceStatusManager;

namespace AuthenticationAgentManager
{
    public class DeviceManagement
    {
        private ServiceStateManagement state;

        public DeviceManagement(string host, int port, bool useSSL)
        {
            this.state = new ServiceStateManagement(host, port, useSSL);
        }

        public DeviceManagement(string host, bool useSSL)
        {
            this.state = new ServiceStateManagement(host, useSSL);
        }

        public void SetCredential(string user, string password)
        {
            this.state.SetCredential(user, password);
        }

        /// <summary>
        /// Reboot the device
        /// </summary>
        public void RebootDevice()
        {
            try
            {
                // Passes 30 and the System state type to OperateService; any exception is rethrown
                // as a new Exception carrying only the original message.
                this.state.OperateService(30, ServiceState.StateTypeEnum.System);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}

using System;
using Abacus.HP.OxpdServiceClients;
using MirrorPlus.FrameWork.LogManagement;

namespace Abacus.HP
{
    /// <summary>
    /// Sets an HP device up for this server, as the HP setup page asks (XmlHttpRequestHandler's installhp and
    /// uninstallhp): the sign-in, authorization, job statistics and card reader agents of the device, at the
    /// device's address with its administrator password, calling back this server at its address and port.
    /// </summary>
    public class HPInstaller
    {
        private readonly string deviceAddress;
        private readonly string adminPassword;
        private readonly string serverAddress;
        private readonly int serverPort;

        public HPInstaller(string DeviceAddress, string AdminPassword, string ServerIPorName, int ServerPort)
        {
            deviceAddress = DeviceAddress;
            adminPassword = AdminPassword;
            serverAddress = ServerIPorName;
            serverPort = ServerPort;
        }

        /// <summary>
        /// Registers the agents. pwdType 1 is a PIN, typed on a number keypad and read by an RFIDeas card
        /// reader; any other is a password on the full keyboard with an HP card reader. The certificate
        /// choices are logged: the device's certificate is always taken (HPHelper.RemoteCertificateValidate).
        /// </summary>
        public bool Install(bool checkCertificates, int pwdType, bool uploadCertificates)
        {
            LogManager.Trace(string.Format("HPInstaller.Install device={0} server={1}:{2} pwdType={3} checkCertificates={4} uploadCertificates={5}",
                deviceAddress, serverAddress, serverPort, pwdType, checkCertificates, uploadCertificates), TraceCategoryType.Info);
            return new AuthenticationClient(deviceAddress, adminPassword, serverAddress, serverPort).RegisterAuthenticationAgentRecord(pwdType == 1)
                && new AuthorizationClient(deviceAddress, adminPassword, serverAddress, serverPort).SetAuthorizationConfiguration()
                && new StatisticsClient(deviceAddress, adminPassword, serverAddress, serverPort).RegisterStatisticsAgentRecord()
                && new AccessoriesClient(deviceAddress, adminPassword, serverAddress, serverPort).RegisterAccessoryRecord(pwdType);
        }

        /// <summary>Removes this server's agents from the device.</summary>
        public bool UnInstall()
        {
            LogManager.Trace("HPInstaller.UnInstall device=" + deviceAddress, TraceCategoryType.Info);
            return new AccessoriesClient(deviceAddress, adminPassword, serverAddress, serverPort).UnRegisterOwnedAccessory()
                && new StatisticsClient(deviceAddress, adminPassword, serverAddress, serverPort).UnRegisterStatisticsAgentRecord()
                && new AuthorizationClient(deviceAddress, adminPassword, serverAddress, serverPort).RemoveAuthorizationConfiguration()
                && new AuthenticationClient(deviceAddress, adminPassword, serverAddress, serverPort).UnRegisterAuthenticationAgentRecord();
        }
    }

    /// <summary>The device's run-time commands on its panel, sent by the HP pages' handler.</summary>
    public class OXPDRunTimeCommandExecutor
    {
        private readonly OXPd.Helpers.IUIContextProxy proxy;

        public OXPDRunTimeCommandExecutor(string DeviceAddress)
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(HPHelper.RemoteCertificateValidate);
            proxy = new OXPd.Domain.ServiceDiscoveryProxies.UIContextProxyFactory().CreateProxy(HPHelper.GetOXPdDiscoveryTree(DeviceAddress), DeviceAddress);
        }

        /// <summary>Closes the page the device shows in this UI context.</summary>
        public void ReleaseUIContext(string uiContextId)
        {
            proxy.ReleaseUIContext(uiContextId);
        }

        /// <summary>Makes the device sign in again, which asks this server's authentication agent.</summary>
        public void InvokeAuthenticationContext()
        {
            proxy.InvokeAuthenticationContext();
        }
    }
}

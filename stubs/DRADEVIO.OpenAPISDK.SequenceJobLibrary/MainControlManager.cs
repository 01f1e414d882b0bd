using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS;

// Stand-in for the request layer of the DRADEVIO OpenAPI SDK's job sequence library (a device SDK
// that can't be had here). It sends its request as an operation of the MFP stand-in (stubs/DradevioMfp)
// to the device at its address instead of OpenAPI SOAP.
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary
{
    public class MainControlManager
    {
        private readonly string m_IPAddress;
        private CommonLibrarySetting m_CommonLibrarySetting;
        private DeviceCommunicationSetting m_DeviceCommunicationSetting;

        public MainControlManager(string ipAddress)
        {
            m_IPAddress = ipAddress;
        }

        public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
        {
            m_CommonLibrarySetting = commonLibrarySetting;
        }

        public void InitDeviceCommunicationSetting(DeviceCommunicationSetting deviceCommunicationSetting)
        {
            m_DeviceCommunicationSetting = deviceCommunicationSetting;
        }

        /// <summary>
        /// Confirms a job-log application's memory status. The device must answer on the set port, the
        /// login must be the log administrator with the administrator's password, and the
        /// application must be a registered job-management application.
        /// </summary>
        public StatusInfo Confirm(ReqConfirm request, ref ResConfirm response)
        {
            DeviceCommunicationSetting setting = m_DeviceCommunicationSetting;
            if (setting == null || setting.SendSetting == null)
                return StatusInfo.Failed("2", "Confirm", "NotInitialized", "The device communication setting is not initialized.");
            MfpConnection connection = new MfpConnection(m_IPAddress, setting.SendSetting.Port, setting.SendSetting.Ssl);
            if (setting.SendSetting.Timeout > 0)
                connection.Timeout = setting.SendSetting.Timeout;
            bool login = setting.DeviceLoginSetting != null && setting.DeviceLoginSetting.OperatorInfo != null;
            connection.UserName = login ? setting.DeviceLoginSetting.OperatorInfo.UserName : string.Empty;
            connection.Password = login ? setting.DeviceLoginSetting.OperatorInfo.UserPassword : null;
            MfpMessage ask = new MfpMessage();
            ask["no"] = request.ApplicationRegistration.No;
            ask["item"] = request.Item;
            MfpMessage answer = connection.Call("Confirm", ask);
            if (answer["result"] != "Ack")
                return StatusInfo.Failed(answer["result"] == "Nack" ? "1" : "2", "Confirm", answer["code"], answer["description"]);
            response = new ResConfirm();
            response.Item = answer["item"];
            response.JobLogCount = int.Parse(answer["jobLogCount"]);
            return new StatusInfo();
        }
    }
}

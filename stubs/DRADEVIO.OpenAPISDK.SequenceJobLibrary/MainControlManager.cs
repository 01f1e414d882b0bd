using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS;

// Stand-in for the request layer of the DRADEVIO OpenAPI SDK's job sequence library (a device SDK
// that can't be had here). It acts on the in-memory device (CommonLibrary.DeviceModel.MfpDevice)
// at its address instead of sending OpenAPI SOAP.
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
            MfpDevice device = MfpDevice.Find(m_IPAddress);
            if (device == null || !device.Accepts(setting.SendSetting.Port, setting.SendSetting.Ssl))
                return StatusInfo.Failed("2", "Confirm", "Timeout", "No answer from " + m_IPAddress + ":" + setting.SendSetting.Port + ".");
            if (setting.DeviceLoginSetting == null || setting.DeviceLoginSetting.OperatorInfo == null
                || setting.DeviceLoginSetting.OperatorInfo.UserName != "LogAdmin" || !device.IsAdmin(setting.DeviceLoginSetting.OperatorInfo.UserPassword))
                return StatusInfo.Failed("1", "Confirm", "AuthenticationError", "The log administrator password is wrong.");
            int no;
            MfpApplication application;
            lock (device)
                application = int.TryParse(request.ApplicationRegistration.No, out no) ? device.FindApplication(no) : null;
            if (application == null || application.ApplicationType != "4")
                return StatusInfo.Failed("1", "Confirm", "NotRegistered", "No job-management application is registered as No " + request.ApplicationRegistration.No + ".");
            response = new ResConfirm();
            response.Item = request.Item;
            response.JobLogCount = device.JobLogCount;
            return new StatusInfo();
        }
    }
}

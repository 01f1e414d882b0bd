using System;
using System.IO;
using System.Xml;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqApplicationRegistrationNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResApplicationRegistrationNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetApplicationDetailsNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetApplicationDetailsNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS;

// Stand-in for the request layer of the DRADEVIO OpenAPI SDK's setup sequence library (a device SDK
// that can't be had here). Instead of sending OpenAPI SOAP to the MFP it acts on the in-memory
// device (CommonLibrary.DeviceModel.MfpDevice) at the manager's address, with the checks a device
// makes: it must answer on the port and SSL choice, speak the function version, and accept the
// administrator's password.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary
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
        /// Reaches the device as the settings say. Returns null and the device when it answers, else
        /// the status telling why not. A request that changes the device needs the administrator.
        /// </summary>
        internal StatusInfo Connect(string processName, bool asAdministrator, out MfpDevice device)
        {
            device = null;
            DeviceCommunicationSetting setting = m_DeviceCommunicationSetting;
            if (setting == null || setting.SendSetting == null)
                return StatusInfo.Fault(processName, "NotInitialized", "The device communication setting is not initialized.");
            device = MfpDevice.Find(m_IPAddress);
            if (device == null || !device.Accepts(setting.SendSetting.Port, setting.SendSetting.Ssl))
            {
                device = null;
                return StatusInfo.Fault(processName, "Timeout", "No answer from " + m_IPAddress + ":" + setting.SendSetting.Port + ".");
            }
            if (setting.FunctionVersionSetting != null && setting.FunctionVersionSetting.FunctionVersion != null)
            {
                IF.Common.FunctionVersionNS.FunctionVersion version = setting.FunctionVersionSetting.FunctionVersion;
                if (!Supports(device, version.ApplicationType, version.Major, version.Minor))
                    return StatusInfo.Nack(processName, "FunctionVersionError", "Setup function version " + version.Major + "." + version.Minor + " is not supported.");
            }
            if (asAdministrator)
            {
                IF.Common.DeviceLoginSettingNS.OperatorInfo login = setting.DeviceLoginSetting == null ? null : setting.DeviceLoginSetting.OperatorInfo;
                if (login == null || login.UserName != "Admin" || !device.IsAdmin(login.UserPassword))
                    return StatusInfo.Nack(processName, "AuthenticationError", "The administrator password is wrong.");
            }
            return null;
        }

        internal static bool Supports(MfpDevice device, string type, string major, string minor)
        {
            int t, ma, mi;
            return int.TryParse(type, out t) && int.TryParse(major, out ma) && int.TryParse(minor, out mi) && device.Supports(t, ma, mi);
        }

        /// <summary>Registers an application described by a registration request.</summary>
        public StatusInfo SetApplication(ReqApplicationRegistration request, ref ResApplicationRegistration response)
        {
            MfpDevice device;
            StatusInfo status = Connect("SetApplication", true, out device);
            if (status != null)
                return status;
            IF.ReqApplicationRegistrationNS.ApplicationRegistration registration = request.ApplicationRegistration;
            if (!Supports(device, registration.FunctionVersion.ApplicationType, registration.FunctionVersion.Major, registration.FunctionVersion.Minor))
                return StatusInfo.Nack("SetApplication", "FunctionVersionError", "Function " + registration.FunctionVersion.ApplicationType + " version " + registration.FunctionVersion.Major + "." + registration.FunctionVersion.Minor + " is not supported.");
            int no = 0;
            if (request.RegistrationType != null && request.RegistrationType.Type == "3" && !int.TryParse(registration.No, out no))
                return StatusInfo.Nack("SetApplication", "ParameterError", "Registration number " + registration.No + " is not a number.");
            MfpApplication application = new MfpApplication();
            application.ID = registration.ID;
            application.Name = registration.Name;
            application.Node = registration.Node;
            application.ApplicationType = registration.FunctionVersion.ApplicationType;
            application.Major = registration.FunctionVersion.Major;
            application.Minor = registration.FunctionVersion.Minor;
            application.Setting = request;
            string refusal = device.Register(application, no);
            if (refusal != null)
                return StatusInfo.Nack("SetApplication", "RegistrationError", refusal);
            WriteRegistration(application);
            response = new ResApplicationRegistration();
            response.No = application.No.ToString();
            return new StatusInfo();
        }

        /// <summary>Reads back a registered application.</summary>
        public StatusInfo GetApplicationDetails(ReqGetApplicationDetails request, ref ResGetApplicationDetails response)
        {
            MfpDevice device;
            StatusInfo status = Connect("GetApplicationDetails", true, out device);
            if (status != null)
                return status;
            int no;
            MfpApplication application = int.TryParse(request.ApplicationRegistration.No, out no) ? device.FindApplication(no) : null;
            if (application == null || application.ID != request.ApplicationRegistration.ID)
                return StatusInfo.Nack("GetApplicationDetails", "NotRegistered", "Application " + request.ApplicationRegistration.ID + " No " + request.ApplicationRegistration.No + " is not registered.");
            response = new ResGetApplicationDetails();
            response.Registration = application.Setting as ReqApplicationRegistration;
            return new StatusInfo();
        }

        public StatusInfo SetDeviceSetting(ReqSetDeviceSetting request)
        {
            MfpDevice device;
            StatusInfo status = Connect("SetDeviceSetting", true, out device);
            if (status != null)
                return status;
            lock (device)
                device.Settings["DeviceSetting:" + request.SettingType] = request;
            return new StatusInfo();
        }

        public StatusInfo GetDeviceSetting(ReqGetDeviceSetting request, ref ResGetDeviceSetting response)
        {
            MfpDevice device;
            StatusInfo status = Connect("GetDeviceSetting", true, out device);
            if (status != null)
                return status;
            object setting;
            lock (device)
                device.Settings.TryGetValue("DeviceSetting:" + request.SettingType, out setting);
            if (setting == null)
                return StatusInfo.Nack("GetDeviceSetting", "NotSet", "Setting " + request.SettingType + " is not set.");
            response = new ResGetDeviceSetting();
            response.DeviceSetting = (ReqSetDeviceSetting)setting;
            return new StatusInfo();
        }

        /// <summary>Writes a registration's record when SDKServicePointManager.ApplicationRegistration asks for it.</summary>
        internal static void WriteRegistration(MfpApplication application)
        {
            string directory = SDKServicePointManager.ApplicationRegistration.OutputDirectory;
            if (!SDKServicePointManager.ApplicationRegistration.OutputXmlFile || string.IsNullOrEmpty(directory))
                return;
            Directory.CreateDirectory(directory);
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(directory, application.ID + "_" + application.No + ".xml")))
            {
                writer.WriteStartElement("ApplicationRegistration");
                writer.WriteAttributeString("No", application.No.ToString());
                writer.WriteAttributeString("ID", application.ID);
                writer.WriteAttributeString("Name", application.Name);
                writer.WriteAttributeString("Node", application.Node);
                writer.WriteAttributeString("ApplicationType", application.ApplicationType);
                writer.WriteAttributeString("Version", application.Major + "." + application.Minor);
                writer.WriteEndElement();
            }
        }
    }
}

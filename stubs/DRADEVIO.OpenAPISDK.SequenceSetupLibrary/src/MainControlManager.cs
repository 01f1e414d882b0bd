/*
 * Holds the device address and the two settings objects, and sends every request through Call,
 * which builds an MfpConnection from the communication setting. InitDeviceCommunicationSetting
 * must therefore come first, or every request ends in a NotInitialized fault. Call returns null on
 * an Ack answer and otherwise a Nack or fault status built from the answer's code and description.
 * The public methods pass that status back, or an empty StatusInfo on success. Keep and Restore
 * turn an SDK object into the MfpMessage text the device stores, and back again. SetApplication
 * also writes the record through WriteRegistration once the device has given its number.
 */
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
// that can't be had here). Instead of OpenAPI SOAP it sends each request as an operation of the MFP
// stand-in (stubs/DradevioMfp) to the device at the manager's address, on the port and with the SSL
// choice, function version and administrator login of its settings; the device makes the checks.
// What the device keeps of an SDK object (a registration, a setting) is the object as an MfpMessage.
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
        /// Sends an operation to the device as the settings say, logged in as the administrator when asked.
        /// Returns null and the answer when the device does it, else the status telling why not.
        /// </summary>
        internal StatusInfo Call(string processName, string operation, MfpMessage request, bool asAdministrator, out MfpMessage answer)
        {
            answer = null;
            DeviceCommunicationSetting setting = m_DeviceCommunicationSetting;
            if (setting == null || setting.SendSetting == null)
                return StatusInfo.Fault(processName, "NotInitialized", "The device communication setting is not initialized.");
            MfpConnection connection = new MfpConnection(m_IPAddress, setting.SendSetting.Port, setting.SendSetting.Ssl);
            if (setting.SendSetting.Timeout > 0)
                connection.Timeout = setting.SendSetting.Timeout;
            if (setting.FunctionVersionSetting != null && setting.FunctionVersionSetting.FunctionVersion != null)
            {
                IF.Common.FunctionVersionNS.FunctionVersion version = setting.FunctionVersionSetting.FunctionVersion;
                connection.FunctionVersion = version.ApplicationType + "." + version.Major + "." + version.Minor;
            }
            if (asAdministrator)
            {
                IF.Common.DeviceLoginSettingNS.OperatorInfo login = setting.DeviceLoginSetting == null ? null : setting.DeviceLoginSetting.OperatorInfo;
                connection.UserName = login == null ? string.Empty : login.UserName;
                connection.Password = login == null ? null : login.UserPassword;
            }
            answer = connection.Call(operation, request);
            if (answer["result"] == "Ack")
                return null;
            return answer["result"] == "Nack" ? StatusInfo.Nack(processName, answer["code"], answer["description"])
                : StatusInfo.Fault(processName, answer["code"], answer["description"]);
        }

        /// <summary>An SDK object as the device keeps it.</summary>
        internal static string Keep(object value)
        {
            return new MfpMessage().Write(string.Empty, value, true).ToString();
        }

        /// <summary>An SDK object the device kept, or null.</summary>
        internal static object Restore(string kept)
        {
            return kept == null ? null : MfpMessage.Parse(kept).Read<object>(string.Empty);
        }

        /// <summary>Registers an application described by a registration request.</summary>
        public StatusInfo SetApplication(ReqApplicationRegistration request, ref ResApplicationRegistration response)
        {
            IF.ReqApplicationRegistrationNS.ApplicationRegistration registration = request.ApplicationRegistration;
            MfpApplication application = new MfpApplication();
            if (request.RegistrationType != null && request.RegistrationType.Type == "3" && !int.TryParse(registration.No, out application.No))
                return StatusInfo.Nack("SetApplication", "ParameterError", "Registration number " + registration.No + " is not a number.");
            application.ID = registration.ID;
            application.Name = registration.Name;
            application.Node = registration.Node;
            application.ApplicationType = registration.FunctionVersion.ApplicationType;
            application.Major = registration.FunctionVersion.Major;
            application.Minor = registration.FunctionVersion.Minor;
            application.Setting = Keep(request);
            MfpMessage answer;
            StatusInfo status = Call("SetApplication", "Register", new MfpMessage().Write("application", application), true, out answer);
            if (status != null)
                return status;
            application.No = int.Parse(answer["no"]);
            WriteRegistration(application);
            response = new ResApplicationRegistration();
            response.No = answer["no"];
            return new StatusInfo();
        }

        /// <summary>Reads back a registered application.</summary>
        public StatusInfo GetApplicationDetails(ReqGetApplicationDetails request, ref ResGetApplicationDetails response)
        {
            MfpMessage ask = new MfpMessage();
            ask["no"] = request.ApplicationRegistration.No;
            MfpMessage answer;
            StatusInfo status = Call("GetApplicationDetails", "Application", ask, true, out answer);
            if (status != null)
                return status;
            MfpApplication application = answer.Read<MfpApplication>("application");
            if (application.ID != request.ApplicationRegistration.ID)
                return StatusInfo.Nack("GetApplicationDetails", "NotRegistered", "Application " + request.ApplicationRegistration.ID + " No " + request.ApplicationRegistration.No + " is not registered.");
            response = new ResGetApplicationDetails();
            response.Registration = Restore(application.Setting) as ReqApplicationRegistration;
            return new StatusInfo();
        }

        public StatusInfo SetDeviceSetting(ReqSetDeviceSetting request)
        {
            MfpMessage ask = new MfpMessage();
            ask["name"] = "DeviceSetting:" + request.SettingType;
            ask["value"] = Keep(request);
            MfpMessage answer;
            return Call("SetDeviceSetting", "SetSetting", ask, true, out answer) ?? new StatusInfo();
        }

        public StatusInfo GetDeviceSetting(ReqGetDeviceSetting request, ref ResGetDeviceSetting response)
        {
            MfpMessage ask = new MfpMessage();
            ask["name"] = "DeviceSetting:" + request.SettingType;
            MfpMessage answer;
            StatusInfo status = Call("GetDeviceSetting", "GetSetting", ask, true, out answer);
            if (status != null)
                return status;
            if (answer["value"] == null)
                return StatusInfo.Nack("GetDeviceSetting", "NotSet", "Setting " + request.SettingType + " is not set.");
            response = new ResGetDeviceSetting();
            response.DeviceSetting = (ReqSetDeviceSetting)Restore(answer["value"]);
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

using System;
using System.Collections.Generic;
using System.Text;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;

// Stand-in for a DRADEVIO (Konica) MFP (a device that can't be had here): one device of the MFP stand-in
// process, answering the OpenAPI operations the SDK stand-ins send it (MfpConnection) with a device's
// checks (SSL choice, function version, device login), and keeping what it is told: registered
// applications, settings, relay authentication, web contents, reboots. Status shows all of it.
namespace DradevioMfp
{
    public partial class MfpDevice
    {
        /// <summary>
        /// The device login each operation needs: empty for none, else the operator. An operation is a row
        /// here and a case of Answer, which reads its values from the request and writes its answer; an SDK
        /// stand-in sends it with MfpConnection.Call("Name", request) and reads the answer's values.
        /// </summary>
        private static readonly Dictionary<string, string> s_Logins = new Dictionary<string, string>
        {
            { "NetworkLogin", "" }, { "CreateLogFile", "LogAdmin" }, { "GetLogFile", "LogAdmin" }, { "NotifyGetLogFile", "LogAdmin" },
            { "Describe", "" }, { "Applications", "" }, { "Login", "Admin" }, { "Register", "Admin" }, { "Application", "Admin" },
            { "Delete", "Admin" }, { "Reboot", "Admin" }, { "SetSetting", "Admin" }, { "GetSetting", "Admin" },
            { "SetAuthentication", "Admin" }, { "UploadContent", "" }, { "DeleteContent", "" }, { "Contents", "" }, { "Confirm", "LogAdmin" },
            { "PanelLogin", "Admin" }, { "PanelLogout", "Admin" }, { "ShowMenu", "Admin" }
        };

        /// <summary>The device's names of its function type codes.</summary>
        public static readonly Dictionary<string, string> FunctionNames = new Dictionary<string, string>
        {
            { "1", "ScanTypeD" }, { "2", "ScanTypeS" }, { "3", "PullPrint" }, { "4", "JobManagement" }, { "5", "Authentication" }, { "6", "Setup" },
            { "7", "AuthenticationBrowser" }, { "8", "ScanBrowser" }, { "9", "PullPrintBrowser" }, { "10", "ScreenSaver" }, { "11", "BrowserLauncher" }, { "200", "OtherA" }
        };

        public readonly string IPAddress;
        public string AdminPassword = string.Empty;
        public int OpenApiPort = 50001;
        public bool Ssl;
        public string ProductName = "bizhub";
        /// <summary>Supported functions as "type.major.minor".</summary>
        public List<string> Functions = new List<string>();
        public List<MfpApplication> Applications = new List<MfpApplication>();
        /// <summary>Device settings by name (logout, fax, print without authentication, account maps, icons...), as MfpMessages.</summary>
        public SortedDictionary<string, string> Settings = new SortedDictionary<string, string>();
        /// <summary>Web contents uploaded for applications, by "application/context/file".</summary>
        public SortedDictionary<string, byte[]> Contents = new SortedDictionary<string, byte[]>();
        public uint ContentsCapacity = 1024 * 1024;
        public string ContentsVersion = "1.0";
        public bool RelayAuthentication;
        public bool AllowBoxAdmin;
        public bool AllowPublicUser;
        /// <summary>What the panel shows while a user (PanelUser) is logged in; without one it is locked.</summary>
        public string PanelShows;
        public int RebootCount;

        /// <summary>
        /// A device at the address that speaks Setup 2.0/2.1/3.5/3.6, Authentication 2.0/2.1/3.5,
        /// PullPrint 2.0/2.1/3.5, JobManagement 1.0/3.5 and PullPrint Browser 1.0/1.1/3.5.
        /// </summary>
        public MfpDevice(string ipAddress)
        {
            IPAddress = ipAddress;
            Functions.AddRange("6.2.0 6.2.1 6.3.5 6.3.6 5.2.0 5.2.1 5.3.5 3.2.0 3.2.1 3.3.5 4.1.0 4.3.5 9.1.0 9.1.1 9.3.5".Split(' '));
            Functions.Add("13.3.5"); // the counting device (ScanCounter) 3.5
        }

        /// <summary>Sets one option given at start: password=, port=, ssl=on|off, functions=6.2.0,6.2.1,..., relay=on|off or app=&lt;type.major.minor&gt;:&lt;ID&gt;:&lt;name&gt; (installed already).</summary>
        public void Set(string option)
        {
            string[] parts = option.Split(new char[] { '=' }, 2);
            string value = parts.Length > 1 ? parts[1] : string.Empty;
            switch (parts[0])
            {
                case "password": AdminPassword = value; break;
                case "port": OpenApiPort = int.Parse(value); break;
                case "ssl": Ssl = value == "on"; break;
                case "relay": RelayAuthentication = value == "on"; break;
                case "functions": Functions = new List<string>(value.Split(',')); break;
                case "app": Install(value); break;
                default: throw new ArgumentException("Unknown device option " + option + ".");
            }
        }

        public MfpApplication FindApplication(int no)
        {
            return Applications.Find(application => application.No == no);
        }

        private static MfpMessage Refuse(string code, string description)
        {
            MfpMessage answer = new MfpMessage();
            answer["result"] = "Nack";
            answer["code"] = code;
            answer["description"] = description;
            return answer;
        }

        /// <summary>Answers one OpenAPI operation of the SDK.</summary>
        public MfpMessage Answer(string operation, MfpMessage request)
        {
            lock (this)
            {
                if (request["ssl"] != null && request["ssl"] != Ssl.ToString())
                {
                    MfpMessage silence = Refuse("Timeout", "No answer from " + IPAddress + ":" + OpenApiPort + ".");
                    silence["result"] = "Fault";
                    return silence;
                }
                string login;
                if (!s_Logins.TryGetValue(operation, out login))
                    return Refuse("UnknownOperation", "The device has no operation " + operation + ".");
                if (request["function"] != null && !Functions.Contains(request["function"]))
                    return Refuse("FunctionVersionError", "Function version " + request["function"] + " is not supported.");
                if (login.Length > 0 && (request["user"] != login || request["password"] != AdminPassword))
                    return Refuse("AuthenticationError", "The " + (login == "Admin" ? "" : "log ") + "administrator password is wrong.");
                MfpMessage answer = new MfpMessage();
                answer["result"] = "Ack";
                MfpMessage refusal = Answer(operation, request, answer);
                return refusal ?? answer;
            }
        }

        /// <summary>Does the operation, filling the answer; returns a refusal instead when the device refuses.</summary>
        private MfpMessage Answer(string operation, MfpMessage request, MfpMessage answer)
        {
            int no;
            int.TryParse(request["no"], out no);
            MfpApplication application = FindApplication(no);
            switch (operation)
            {
                case "NetworkLogin":
                case "CreateLogFile":
                case "GetLogFile":
                case "NotifyGetLogFile":
                    return AnswerJobs(operation, request, answer, application);
                case "Describe":
                    answer["product"] = ProductName;
                    answer["port"] = OpenApiPort.ToString();
                    answer["ssl"] = Ssl.ToString();
                    answer["serial"] = SerialNumber;
                    answer.Write("functions", Functions);
                    return null;
                case "Applications":
                    answer.Write("applications", Applications);
                    return null;
                case "Login":
                    return null;
                case "Register":
                    if (request["licence"] != null)
                        return Refuse("LicenseError", "The application's licence key is not valid.");
                    return Register(request.Read<MfpApplication>("application"), answer);
                case "Application":
                    if (application == null)
                        return Refuse("NotRegistered", "Application No " + request["no"] + " is not registered.");
                    answer.Write("application", application);
                    return null;
                case "Delete":
                    if (application == null)
                        return Refuse("NotRegistered", "Application No " + request["no"] + " is not registered.");
                    Applications.Remove(application);
                    foreach (string key in new List<string>(Settings.Keys))
                        if (key.EndsWith("#" + no))
                            Settings.Remove(key);
                    return null;
                case "Reboot":
                    if (application == null || application.ID != request["id"])
                        return Refuse("NotRegistered", "Application " + request["id"] + " No " + request["no"] + " is not registered.");
                    RebootCount++;
                    return null;
                case "SetSetting":
                    Settings[request["name"]] = request["value"];
                    return null;
                case "GetSetting":
                    string setting;
                    if (Settings.TryGetValue(request["name"], out setting))
                        answer["value"] = setting;
                    return null;
                case "SetAuthentication":
                    return SetAuthentication(request);
                case "PanelLogin":
                    if (!RelayAuthentication)
                        return Refuse("NotRelayAuthentication", "Only relay authentication lets an application log a user in.");
                    PanelUser = request["userName"];
                    PanelShows = "the application";
                    return null;
                case "PanelLogout":
                case "ShowMenu":
                    if (PanelUser == null)
                        return Refuse("NotLoggedIn", "No user is logged in at the panel.");
                    if (operation == "PanelLogout")
                        PanelUser = PanelShows = null;
                    else if (string.IsNullOrEmpty(request["session"]))
                        return Refuse("NoSession", "The request names no browser session.");
                    else
                        PanelShows = "the menu (browser session " + request["session"] + ")";
                    return null;
                case "UploadContent":
                    byte[] content = request.Read<byte[]>("data");
                    if (content.Length > FreeSpace())
                        return Refuse("NoSpace", "Not enough space for " + request["path"] + ".");
                    Contents[request["path"]] = content;
                    return null;
                case "DeleteContent":
                    int removed = 0;
                    foreach (string key in new List<string>(Contents.Keys))
                        if (key == request["path"] || key.StartsWith(request["path"] + "/"))
                            removed += Contents.Remove(key) ? 1 : 0;
                    return removed > 0 ? null : Refuse("NotFound", "Nothing at " + request["path"] + ".");
                case "Contents":
                    List<string> files = new List<string>();
                    foreach (string key in Contents.Keys)
                        if (key.StartsWith(request["path"] + "/"))
                            files.Add(key.Substring(request["path"].Length + 1));
                    answer.Write("contents", files);
                    answer["free"] = FreeSpace().ToString();
                    answer["version"] = ContentsVersion;
                    return null;
                default: // Confirm
                    if (application == null || application.ApplicationType != "4")
                        return Refuse("NotRegistered", "No job-management application is registered as No " + request["no"] + ".");
                    answer["item"] = request["item"];
                    answer["jobLogCount"] = JobLogs.Count.ToString();
                    answer["state"] = JobLogs.Count >= JobLogCapacity ? "6" : JobLogs.Count >= JobLogCapacity * 4 / 5 ? "5" : "7";
                    return null;
            }
        }

        /// <summary>
        /// Registers an application under its own number, or under the next free number when it gives
        /// none. The device must speak its function version, and an ID registers once per function.
        /// </summary>
        private MfpMessage Register(MfpApplication application, MfpMessage answer)
        {
            string function = application.ApplicationType + "." + application.Major + "." + application.Minor;
            if (!Functions.Contains(function))
                return Refuse("FunctionVersionError", "Function " + application.ApplicationType + " version " + application.Major + "." + application.Minor + " is not supported.");
            foreach (MfpApplication registered in Applications)
                if (registered.ID == application.ID && registered.ApplicationType == application.ApplicationType)
                    return Refuse("RegistrationError", "Application " + application.ID + " is Already registered as No " + registered.No);
            int no = application.No;
            if (no > 0 && FindApplication(no) != null)
                return Refuse("RegistrationError", "Application No " + no + " is Already in use");
            for (no = Math.Max(no, 1); application.No <= 0 && FindApplication(no) != null; no++) { }
            application.No = no;
            Applications.Add(application);
            Applications.Sort((a, b) => a.No.CompareTo(b.No));
            answer["no"] = no.ToString();
            return null;
        }

        /// <summary>
        /// Switches relay authentication, which needs a registered application of the named function;
        /// asking for the mode the device is already in is refused.
        /// </summary>
        private MfpMessage SetAuthentication(MfpMessage request)
        {
            bool relay = request["relay"] == "True";
            if (RelayAuthentication == relay)
                return Refuse("AlreadySet", "Relay authentication is Already " + (relay ? "on." : "off."));
            if (relay && !Applications.Exists(application => application.ApplicationType == request["type"]))
                return Refuse("NotRegistered", "No " + FunctionNames[request["type"]] + " application is registered.");
            RelayAuthentication = relay;
            AllowBoxAdmin = request["allowBoxAdmin"] == "True";
            AllowPublicUser = request["allowPublicUser"] == "True";
            return null;
        }

        private uint FreeSpace()
        {
            long used = 0;
            foreach (byte[] content in Contents.Values)
                used += content.Length;
            return (uint)Math.Max(0, ContentsCapacity - used);
        }

        /// <summary>What the device holds, one line a thing.</summary>
        public string Status()
        {
            lock (this)
            {
                StringBuilder status = new StringBuilder();
                status.AppendFormat("MFP {0} OpenAPI port {1} SSL {2} administrator password {3}, reboots {4}\n", IPAddress, OpenApiPort,
                    Ssl ? "on" : "off", AdminPassword.Length > 0 ? "set" : "empty", RebootCount);
                status.AppendFormat("relay authentication {0} (box administrator {1}, public user {2})\n", RelayAuthentication ? "on" : "off",
                    AllowBoxAdmin ? "allowed" : "not allowed", AllowPublicUser ? "allowed" : "not allowed");
                if (PanelShows != null)
                    status.AppendLine("panel showing " + PanelShows);
                foreach (MfpApplication application in Applications)
                {
                    string function;
                    FunctionNames.TryGetValue(application.ApplicationType, out function);
                    status.AppendFormat("application {0}: {1} (ID {2}) {3} {4}.{5}\n", application.No, application.Name, application.ID,
                        function ?? application.ApplicationType, application.Major, application.Minor);
                    status.Append(Show(application.Setting));
                }
                foreach (KeyValuePair<string, string> setting in Settings)
                    status.AppendFormat("setting {0}\n{1}", setting.Key, Show(setting.Value));
                foreach (KeyValuePair<string, byte[]> content in Contents)
                    status.AppendFormat("content {0}: {1} bytes\n", content.Key, content.Value.Length);
                status.Append(JobStatus());
                return status.ToString();
            }
        }

        /// <summary>The values of a kept MfpMessage, indented, leaving out its type marks and empty values.</summary>
        private static string Show(string message)
        {
            StringBuilder shown = new StringBuilder();
            if (message != null)
                foreach (KeyValuePair<string, string> line in MfpMessage.Parse(message).Lines)
                    if (!line.Key.EndsWith("@") && !line.Key.EndsWith("#") && line.Value.Length > 0)
                        shown.AppendFormat("    {0} = {1}\n", line.Key, line.Value.Length > 80 ? line.Value.Substring(0, 80) + "..." : line.Value);
            return shown.ToString();
        }
    }
}

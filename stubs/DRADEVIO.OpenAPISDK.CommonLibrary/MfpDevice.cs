using System;
using System.Collections.Generic;

// Stand-in for a DRADEVIO (Konica) MFP that answers the OpenAPI SDK: no printer exists here, so the
// SDK stand-ins act on these small in-memory devices instead of sending SOAP to a device. A device
// answers only once it has been added at its address; the rest of the SDK finds it by IP.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel
{
    /// <summary>An application registered on a device, as its application list shows it.</summary>
    public class MfpApplication
    {
        public int No;
        public string ID = string.Empty;
        public string Name = string.Empty;
        public string Node = string.Empty;
        /// <summary>Function type code: 3 PullPrint, 4 JobManagement, 5 Authentication, 9 PullPrint Browser...</summary>
        public string ApplicationType = string.Empty;
        public string Major = string.Empty;
        public string Minor = string.Empty;
        /// <summary>The settings the application was registered with, as the SDK sent them.</summary>
        public object Setting;
    }

    /// <summary>One MFP: its OpenAPI access, its registered applications and its settings.</summary>
    public class MfpDevice
    {
        private static readonly Dictionary<string, MfpDevice> s_Devices = new Dictionary<string, MfpDevice>();

        /// <summary>Raised with (IP address, true) when a device comes up and (IP address, false) when it goes down.</summary>
        public static event Action<string, bool> PowerChanged;

        public string IPAddress;
        public string AdminPassword;
        public int OpenApiPort = 50001;
        public bool Ssl;
        public string ProductName = "bizhub";
        /// <summary>Supported functions as {type, major, minor}.</summary>
        public List<int[]> Functions = new List<int[]>();
        public List<MfpApplication> Applications = new List<MfpApplication>();
        /// <summary>Device settings by name (logout, fax, print without authentication, account maps...).</summary>
        public Dictionary<string, object> Settings = new Dictionary<string, object>();
        /// <summary>Web contents uploaded for applications, by "application/context/file".</summary>
        public Dictionary<string, byte[]> Contents = new Dictionary<string, byte[]>();
        public uint ContentsCapacity = 1024 * 1024;
        public string ContentsVersion = "1.0";
        public bool RelayAuthentication;
        public bool AllowBoxAdmin;
        public bool AllowPublicUser;
        public int RebootCount;
        /// <summary>Job-log records held for the job-log application.</summary>
        public int JobLogCount;
        public bool PoweredOn = true;

        /// <summary>Puts a device on the network at the address, with the administrator password it accepts.</summary>
        public static MfpDevice Add(string ipAddress, string adminPassword)
        {
            MfpDevice device = new MfpDevice();
            device.IPAddress = ipAddress;
            device.AdminPassword = adminPassword;
            // Setup 2.0/2.1/3.5/3.6, Authentication 2.0/2.1/3.5, PullPrint 2.0/2.1/3.5,
            // JobManagement 1.0/3.5, PullPrint Browser 1.0/1.1/3.5.
            int[,] functions = { { 6, 2, 0 }, { 6, 2, 1 }, { 6, 3, 5 }, { 6, 3, 6 }, { 5, 2, 0 }, { 5, 2, 1 }, { 5, 3, 5 },
                { 3, 2, 0 }, { 3, 2, 1 }, { 3, 3, 5 }, { 4, 1, 0 }, { 4, 3, 5 }, { 9, 1, 0 }, { 9, 1, 1 }, { 9, 3, 5 } };
            for (int i = 0; i < functions.GetLength(0); i++)
                device.Functions.Add(new int[] { functions[i, 0], functions[i, 1], functions[i, 2] });
            lock (s_Devices)
                s_Devices[ipAddress] = device;
            return device;
        }

        /// <summary>Takes the device at the address off the network.</summary>
        public static void Remove(string ipAddress)
        {
            lock (s_Devices)
                s_Devices.Remove(ipAddress);
        }

        /// <summary>The powered device answering at the address, or null when nothing answers there.</summary>
        public static MfpDevice Find(string ipAddress)
        {
            MfpDevice device;
            lock (s_Devices)
                s_Devices.TryGetValue(ipAddress ?? string.Empty, out device);
            return device != null && device.PoweredOn ? device : null;
        }

        /// <summary>The addresses of every powered device, as a network search would find them.</summary>
        public static List<string> Addresses()
        {
            List<string> addresses = new List<string>();
            lock (s_Devices)
                foreach (MfpDevice device in s_Devices.Values)
                    if (device.PoweredOn)
                        addresses.Add(device.IPAddress);
            return addresses;
        }

        /// <summary>Switches the device off or on, and tells listeners.</summary>
        public void SetPower(bool on)
        {
            PoweredOn = on;
            Action<string, bool> handler = PowerChanged;
            if (handler != null)
                handler(IPAddress, on);
        }

        /// <summary>Restarts the device: it goes down and comes back up.</summary>
        public void Reboot()
        {
            RebootCount++;
            SetPower(false);
            SetPower(true);
        }

        /// <summary>True when the device's OpenAPI answers on this port with this SSL choice.</summary>
        public bool Accepts(int port, bool ssl)
        {
            return port == OpenApiPort && ssl == Ssl;
        }

        /// <summary>True when the administrator password is the device's.</summary>
        public bool IsAdmin(string password)
        {
            return password != null && password == AdminPassword;
        }

        public bool Supports(int type, int major, int minor)
        {
            foreach (int[] function in Functions)
                if (function[0] == type && function[1] == major && function[2] == minor)
                    return true;
            return false;
        }

        public MfpApplication FindApplication(int no)
        {
            foreach (MfpApplication application in Applications)
                if (application.No == no)
                    return application;
            return null;
        }

        /// <summary>
        /// Registers an application under its own number, or under the next free number when no is 0 or
        /// less. Returns null on success, else why the device refused.
        /// </summary>
        public string Register(MfpApplication application, int no)
        {
            lock (this)
            {
                foreach (MfpApplication registered in Applications)
                    if (registered.ID == application.ID && registered.ApplicationType == application.ApplicationType)
                        return "Application " + application.ID + " is Already registered as No " + registered.No;
                if (no > 0)
                {
                    if (FindApplication(no) != null)
                        return "Application No " + no + " is Already in use";
                }
                else
                {
                    no = 1;
                    while (FindApplication(no) != null)
                        no++;
                }
                application.No = no;
                Applications.Add(application);
                return null;
            }
        }

        /// <summary>Deletes the application with this number. Returns null on success, else why not.</summary>
        public string Delete(int no)
        {
            lock (this)
            {
                MfpApplication application = FindApplication(no);
                if (application == null)
                    return "Application No " + no + " is not registered";
                Applications.Remove(application);
                foreach (string key in new List<string>(Settings.Keys))
                    if (key.EndsWith("#" + no))
                        Settings.Remove(key);
                return null;
            }
        }
    }
}

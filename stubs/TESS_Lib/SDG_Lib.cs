// Stand-in for the e-STUDIO device SDK TESS_Lib (SDG_Lib), which can't be had: the counter-CSV and
// log downloads that 116's MinoTix calls. The device is a folder per MFP address under the folder
// that the setting SolvimexDeviceRoot names (default /var/lib/solvimex-devices): <root>/<ip>/ holds
// the device's user counters (counters.csv) and its job log (Log.xml). A device that has no folder
// does not answer. Results are "OK" or an error message, as the callers expect.
using System;
using System.Configuration;
using System.IO;

namespace TESS_Lib.SDG_Lib
{
    internal static class Device
    {
        public static string Folder(string ip)
        {
            string root = ConfigurationManager.AppSettings["SolvimexDeviceRoot"] ?? "/var/lib/solvimex-devices";
            return Path.Combine(root, ip);
        }
    }

    public class CSV_Get
    {
        /// <summary>Asks the device to write today's user counter file (USER_SMALL_LARGE_COUNT_CSVyyMMdd.csv).</summary>
        public string Request_CSV(string ip)
        {
            string folder = Device.Folder(ip);
            string counters = Path.Combine(folder, "counters.csv");
            if (!File.Exists(counters))
                return "No response from device " + ip;
            string name = string.Format("USER_SMALL_LARGE_COUNT_CSV{0}.csv", DateTime.Now.ToString("yyMMdd"));
            File.Copy(counters, Path.Combine(folder, name), true);
            return "OK";
        }

        /// <summary>Downloads the device file remoteName into localDir as localName.</summary>
        public string Get_Csv(string ip, string remoteName, string localDir, string localName)
        {
            string remote = Path.Combine(Device.Folder(ip), remoteName);
            if (!File.Exists(remote))
                return "File not found on device " + ip + ": " + remoteName;
            File.Copy(remote, Path.Combine(localDir, localName), true);
            return "OK";
        }
    }

    public class LogService
    {
        /// <summary>Downloads the device's job log to path.</summary>
        public string Get_Log(string path, string ip)
        {
            string remote = Path.Combine(Device.Folder(ip), "Log.xml");
            if (!File.Exists(remote))
                return "No response from device " + ip;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(remote, path, true);
            return "OK";
        }
    }
}

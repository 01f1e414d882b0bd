using System;
using Microsoft.Win32;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// The parts of the product that keep settings in the registry. Each has its own key under
    /// HKEY_LOCAL_MACHINE\SOFTWARE\Abacus (Registry is that key itself); names of one module share
    /// one value.
    /// </summary>
    public enum eModuleType
    {
        /// <summary>The main server: DBServer, DBName, DBUID, DBPassword, RegisterIP.</summary>
        Registry = 0,
        /// <summary>The web site as deployed: ServerPort.</summary>
        Deployment = 1,
        /// <summary>Follow-me printing: PrintReverseOrder; on a satellite, the central ServerAddress and ServerPort.</summary>
        FollowMe = 2,
        /// <summary>The satellite's own database: DBServer, DBName, DBUID, DBPassword; DisableStatistics.</summary>
        Satellite = 3,
        /// <summary>The satellite server: SatelliteServerPort, version, and the main ServerAddress and ServerPort.</summary>
        SatelliteServer = 4,
        AbacusSatelliteServer = SatelliteServer,
        /// <summary>The accounting (SUM) server that takes the activities: serveraddress, ServerPort.</summary>
        SUMService = 5,
        /// <summary>The HP OXPd agents: serveraddress, ServerPort.</summary>
        OXPdAgent = 6,
        /// <summary>The Konica installer: konicaapiversion, konicaappport, usesslforkonica.</summary>
        Konica = 7
    }

    internal static class ModuleKey
    {
        private const string Root = @"SOFTWARE\Abacus";

        public static string Path(eModuleType module)
        {
            if (module == eModuleType.Registry)
                return Root;
            return Root + @"\" + module.ToString();
        }
    }

    /// <summary>
    /// Reads a module's settings. A value that is missing or can't be read gives the default.
    /// </summary>
    public class SettingsReader
    {
        private readonly eModuleType module;

        public SettingsReader(eModuleType module)
        {
            this.module = module;
        }

        private object Query(string name)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ModuleKey.Path(module)))
                {
                    if (key != null)
                        return key.GetValue(name);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("SettingsReader.Query " + module + "\\" + name, ex);
            }
            return null;
        }

        public string QueryStringvalue(string name, string defaultValue)
        {
            object value = Query(name);
            return value == null ? defaultValue : value.ToString();
        }

        public int QueryDWORDvalue(string name, int defaultValue)
        {
            object value = Query(name);
            if (value is int)
                return (int)value;
            int parsed;
            if (value != null && int.TryParse(value.ToString(), out parsed))
                return parsed;
            return defaultValue;
        }
    }

    /// <summary>
    /// Writes a module's settings, creating its key when needed. Returns false when the write fails.
    /// </summary>
    public class SettingsWriter
    {
        private readonly eModuleType module;

        public SettingsWriter(eModuleType module)
        {
            this.module = module;
        }

        private bool Write(string name, object value, RegistryValueKind kind)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ModuleKey.Path(module)))
                {
                    key.SetValue(name, value, kind);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("SettingsWriter.Write " + module + "\\" + name, ex);
            }
            return false;
        }

        public bool WriteStringValue(string name, string value)
        {
            return Write(name, value ?? string.Empty, RegistryValueKind.String);
        }

        public bool WriteDWORDValue(string name, int value)
        {
            return Write(name, value, RegistryValueKind.DWord);
        }
    }
}

/*
 * Turns rows of the TR_Devices table into CMPFDeviceSettings objects. It either looks up one
 * device by IP address or serial number, or appends every active MFP to a caller's list. Each row
 * passes through FromRow, which first applies the XML in the ConfigData column through
 * ProcessConfig and then copies the plain columns over it. ProcessConfig sends root attributes by
 * name through ApplySetting and fills a FieldConfiguration from each field child. Config errors
 * are logged and reported as false rather than thrown, so a bad config still yields a device built
 * from its columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// Reads the MFPs from TR_Devices in the Abacus database.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// The device whose IPAddress is strIP, or null. An empty connection string means the Abacus
        /// database of AbacusHelper.GetCS().
        /// </summary>
        public CMPFDeviceSettings GetMFPDeviceByIP(string strIP, string connectionString)
        {
            // The IP reaches the query only as the @Value parameter; when several rows share an
            // IP, only the first row returned becomes the device.
            return GetDevice("select * from TR_Devices where IPAddress=@Value", strIP, connectionString);
        }

        public CMPFDeviceSettings GetMFPDeviceBySerial(string strSerial, string connectionString)
        {
            return GetDevice("select * from TR_Devices where SerialNumber=@Value", strSerial, connectionString);
        }

        /// <summary>
        /// Adds every active MFP (DeviceType 2) to the list. False when the database can't be read.
        /// </summary>
        public bool LoadMFPDevices(IList<CMPFDeviceSettings> devices)
        {
            try
            {
                // Always reads the database of AbacusHelper.GetCS(); unlike the lookups, this
                // method takes no connection string.
                DataSet ds = SqlHelper.ExecuteDataset(AbacusHelper.GetCS(), CommandType.Text,
                    "select * from TR_Devices where Status=0 and DeviceType=2 order by DeviceName");
                if (ds == null || ds.Tables.Count == 0)
                    return false;
                // Rows are appended and the list is not cleared first; rows added before an
                // exception stay in it even though false is returned.
                foreach (DataRow row in ds.Tables[0].Rows)
                    devices.Add(FromRow(row));
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("DeviceManager.LoadMFPDevices", ex);
            }
            return false;
        }

        private CMPFDeviceSettings GetDevice(string sql, string value, string connectionString)
        {
            // A null or empty key returns null without running a query.
            if (string.IsNullOrEmpty(value))
                return null;
            if (string.IsNullOrEmpty(connectionString))
                connectionString = AbacusHelper.GetCS();
            // Both lookup queries name their parameter @Value, so one SqlParameter serves either
            // of them.
            DataSet ds = SqlHelper.ExecuteDataset(connectionString, CommandType.Text, sql, new SqlParameter("@Value", value));
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            return FromRow(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// Maps a missing column or DBNull to an empty string, so FromRow compares against
        /// string.Empty and never gets null.
        /// </summary>
        private static string Column(DataRow row, string name)
        {
            if (!row.Table.Columns.Contains(name) || row[name] == DBNull.Value)
                return string.Empty;
            return row[name].ToString();
        }

        /// <summary>
        /// The row's ConfigData first, then its columns, which win over the config.
        /// </summary>
        private static CMPFDeviceSettings FromRow(DataRow row)
        {
            CMPFDeviceSettings device = new CMPFDeviceSettings();
            string config = Column(row, "ConfigData");
            // A failed config is logged with its text and the device is still built; settings
            // applied before the failing attribute or field stay on it.
            if (config != string.Empty && !ProcessConfig(config, device))
                LogManager.Trace("DeviceManager.FromRow", TraceCategoryType.Error, "Failed to process device config", config);
            // Columns are copied after the config, so they overwrite what the config set; an empty
            // or NULL column overwrites with an empty string.
            device.DeviceID = Column(row, "DeviceID");
            device.DeviceName = Column(row, "DeviceName");
            device.FriendlyName = Column(row, "FriendlyName");
            device.SerialNumber = Column(row, "SerialNumber");
            device.IPAddress = Column(row, "IPAddress");
            if (device.IPAddress == string.Empty)
                device.IPAddress = Column(row, "RemoteHost");
            device.PrintRetrievalDriver = Column(row, "FollowmeDriverName");
            int port;
            // A config port survives unless HostPort parses: port="9100" with a NULL HostPort
            // gives "", TryParse fails and Port stays 9100, while HostPort "515" gives 515.
            if (int.TryParse(Column(row, "HostPort"), out port))
                device.Port = port;
            return device;
        }

        /// <summary>
        /// Applies a device's ConfigData to the settings. The config is one element whose
        /// attributes are settings and whose field children configure the items, e.g.
        /// &lt;config mode="user_pwd" enableproxcard="1" trackscan="0"&gt;&lt;field type="PROJECT"
        /// enabled="1" displaytext="Project" validation="optional" entrytype="list" depends=""
        /// sort="name"/&gt;&lt;/config&gt;. False when the text is not such XML.
        /// </summary>
        public static bool ProcessConfig(string configData, CMPFDeviceSettings device)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(configData);
                // Attribute names are lower-cased first, so EnableProxCard and enableproxcard
                // reach the same case in ApplySetting.
                foreach (XmlAttribute attr in doc.DocumentElement.Attributes)
                    ApplySetting(device, attr.Name.ToLowerInvariant(), attr.Value);
                foreach (XmlElement element in doc.DocumentElement.SelectNodes("field"))
                {
                    // The type text is matched to eAbacusItemType ignoring case; an unknown or
                    // missing type throws, which ends the loop, leaves later fields unapplied and
                    // returns false.
                    FieldConfiguration field = device.GetFiled((eAbacusItemType)Enum.Parse(typeof(eAbacusItemType), element.GetAttribute("type"), true));
                    // GetAttribute returns an empty string for an absent attribute, so a missing
                    // enabled means off and missing texts become empty.
                    field.Enabled = IsOn(element.GetAttribute("enabled"));
                    field.DisplayText = element.GetAttribute("displaytext");
                    field.Sort = element.GetAttribute("sort");
                    field.Validation = element.GetAttribute("validation");
                    field.EntryType = element.GetAttribute("entrytype");
                    field.Depends = element.GetAttribute("depends");
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("DeviceManager.ProcessConfig", ex);
            }
            return false;
        }

        private static bool IsOn(string value)
        {
            // Only "1", "true" and "yes" (any case) are on; "0", "on" and the empty string are
            // off.
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);
        }

        private static void ApplySetting(CMPFDeviceSettings device, string name, string value)
        {
            switch (name)
            {
                case "mode": device.Mode = value; break;
                case "serveraddress": device.ServerAddress = value; break;
                // A non-numeric value makes Convert.ToInt32 throw, and ProcessConfig then reports
                // the whole config as false.
                case "port": device.Port = Convert.ToInt32(value); break;
                case "openapiport": device.OpenAPIPort = Convert.ToInt32(value); break;
                case "nodename": device.NodeName = value; break;
                case "appid": device.AppID = value; break;
                case "enableproxcard": device.EnableProxCard = IsOn(value); break;
                case "authenticatebycardid": device.AuthenticateByCardID = IsOn(value); break;
                case "allowcardselfregistration": device.AllowCardSelfRegistration = IsOn(value); break;
                case "allowbillatmydesk": device.AllowBillAtMyDesk = IsOn(value); break;
                case "trackprint": device.TrackPrint = IsOn(value); break;
                case "trackcopy": device.TrackCopy = IsOn(value); break;
                case "trackscan": device.TrackScan = IsOn(value); break;
                case "trackfax": device.TrackFax = IsOn(value); break;
                case "trackreprint": device.TrackReprint = IsOn(value); break;
                default:
                    // Unknown attribute names are logged at debug level and otherwise ignored.
                    LogManager.Trace("DeviceManager.ProcessConfig", TraceCategoryType.Debug, "unknown setting " + name);
                    break;
            }
        }
    }
}

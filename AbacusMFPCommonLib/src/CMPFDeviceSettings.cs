using System;
using System.Collections.Generic;

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// How one billing or login field shows on a device: its label, whether it must be filled
    /// (Validation "optional" or required), how it is entered (EntryType "text" or a list), what its
    /// list depends on ("project", "phase") and how the list is sorted.
    /// </summary>
    public class FieldConfiguration
    {
        public bool Enabled;
        public string DisplayText = string.Empty;
        public string Sort = string.Empty;
        public string Validation = string.Empty;
        public string EntryType = string.Empty;
        public string Depends = string.Empty;

        /// <summary>
        /// The label under the name some pages use; the same value as DisplayText.
        /// </summary>
        public string Display
        {
            get { return DisplayText; }
            set { DisplayText = value; }
        }
    }

    /// <summary>
    /// The settings of one MFP: its identity and address, the server it reports to, its login mode
    /// and the fields it asks for, and what it tracks. Filled from a TR_Devices row and the row's
    /// ConfigData (see DeviceManager.ProcessConfig).
    /// </summary>
    public class CMPFDeviceSettings
    {
        public string DeviceID = string.Empty;
        public string DeviceName = string.Empty;
        public string FriendlyName = string.Empty;
        public string SerialNumber = string.Empty;
        public string IPAddress = string.Empty;
        public string PrintRetrievalDriver = string.Empty;
        public string ServerAddress = string.Empty;
        public int Port;
        public int OpenAPIPort;
        public string NodeName = string.Empty;
        public string AppID = string.Empty;

        /// <summary>
        /// The login mode as configured ("pin", "user", "user_pwd", "list"); GetUserMode reads it.
        /// </summary>
        public string Mode = string.Empty;

        public bool EnableProxCard;
        public bool AuthenticateByCardID;
        public bool AllowCardSelfRegistration;
        public bool AllowBillAtMyDesk;

        public bool TrackPrint = true;
        public bool TrackCopy = true;
        public bool TrackScan = true;
        public bool TrackFax = true;
        public bool TrackReprint;

        private readonly Dictionary<eAbacusItemType, FieldConfiguration> fields = new Dictionary<eAbacusItemType, FieldConfiguration>();

        /// <summary>
        /// The login mode named by Mode; PIN when Mode is empty or names no mode.
        /// </summary>
        public eAbacusItemType GetUserMode()
        {
            eAbacusItemType mode;
            if (!string.IsNullOrEmpty(Mode) && Enum.TryParse(Mode.Trim(), true, out mode))
            {
                if (mode == eAbacusItemType.USER_PWD || mode == eAbacusItemType.USER || mode == eAbacusItemType.List)
                    return mode;
            }
            return eAbacusItemType.PIN;
        }

        /// <summary>
        /// The configuration of a field; a blank, disabled one when the device has none, so callers
        /// can read its texts without a null check.
        /// </summary>
        public FieldConfiguration GetFiled(eAbacusItemType type)
        {
            FieldConfiguration field;
            if (!fields.TryGetValue(type, out field))
            {
                field = new FieldConfiguration();
                fields[type] = field;
            }
            return field;
        }

        public bool IsFieldEnabled(eAbacusItemType type)
        {
            FieldConfiguration field;
            return fields.TryGetValue(type, out field) && field.Enabled;
        }

        public bool IsCustomFiledEnabled()
        {
            return IsFieldEnabled(eAbacusItemType.CustomField);
        }
    }
}

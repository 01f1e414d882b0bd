using System.ComponentModel;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    /// <summary>
    /// Supported logon types for authentication on the device
    /// </summary>
    public enum LogonType
    {
        /// <summary>
        /// This is the sentinel for unparseable input. KEYBOARD_ONLY, at 0, is the default.
        /// </summary>
        INVALID_TYPE_VALUE = -1,

        // Default
        [Description("Soft Keyboard")]
        KEYBOARD_ONLY = 0,

        [Description("USB Device")]
        USB_ONLY,

        [Description("USB and Soft Keyboard")]
        USB_AND_KEYBOARD
    }
}

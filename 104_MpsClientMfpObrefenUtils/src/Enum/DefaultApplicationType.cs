/*
 * Default application choices for the device. The Description texts give display names, and
 * INVALID_TYPE_VALUE (-1) marks a setting that could not be parsed.
 */
using System.ComponentModel;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    /// <summary>
    /// Supported default application type
    /// </summary>
    public enum DefaultApplicationType
    {
        INVALID_TYPE_VALUE = -1,

        [Description("Evritro Print")]
        EVRITRO_PRINT = 0,

        [Description("Make Copies")]
        COPY,

        [Description("Menu")]
        MAIN_MENU
    }
}

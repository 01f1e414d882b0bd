/*
 * Which services get locked. When LogServicesTypeConverter cannot parse a value, it returns
 * INVALID_TYPE_VALUE (-1).
 */
using System.ComponentModel;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    /// <summary>
    /// Supported lock services types
    /// </summary>
    public enum LockServicesType
    {
        INVALID_TYPE_VALUE = -1,

        [Description("Lock All Services")]
        LOCK_ALL = 0,

        [Description("Lock Evritro Print Only")]
        LOCK_PRINT_ONLY
    }
}

using AbacusSessionManager.eFeature;

namespace AbacusSessionManager
{
    /// <summary>
    /// A user's restrictions, from the printreleasecontrol and deviceopcontrol values of the user's
    /// row: each set flag restricts one option.
    /// </summary>
    public class UserPermissions
    {
        public PrintReleasePermissions PrintRelease;
        public DeviceOperationPermissions DeviceOperation;

        public UserPermissions(int printReleaseControl, int deviceOperationControl)
        {
            PrintRelease = new PrintReleasePermissions(printReleaseControl);
            DeviceOperation = new DeviceOperationPermissions(deviceOperationControl);
        }
    }
}

namespace AbacusSessionManager.eFeature
{
    /// <summary>
    /// The control flags a user holds for print release. IsDenied and HasPermission both tell
    /// whether the flag is held; the pages ask the one or the other.
    /// </summary>
    public class PrintReleasePermissions
    {
        private readonly int control;

        public PrintReleasePermissions(int control)
        {
            this.control = control;
        }

        public bool IsDenied(ePrintReleasePermission permission)
        {
            return (control & (int)permission) != 0;
        }

        public bool HasPermission(ePrintReleasePermission permission)
        {
            return (control & (int)permission) != 0;
        }
    }

    /// <summary>
    /// The control flags a user holds for device functions (copy, print, scan, fax, ...).
    /// </summary>
    public class DeviceOperationPermissions
    {
        private readonly int control;

        public DeviceOperationPermissions(int control)
        {
            this.control = control;
        }

        public bool IsDenied(eDeviceOperationPermissions permission)
        {
            return (control & (int)permission) != 0;
        }

        public bool HasPermission(eDeviceOperationPermissions permission)
        {
            return (control & (int)permission) != 0;
        }
    }
}

using System.Collections.Generic;
using AbacusMFPCommonLib;
using AbacusSessionManager.Common;

namespace AbacusSessionManager
{
    /// <summary>
    /// A user who logged in at a device: who it is (ID is the user name, DBID the row's UserID),
    /// the restrictions, and what the user billed the current job to.
    /// </summary>
    public class LoggedonUser
    {
        public string ID = string.Empty;
        public string DBID = string.Empty;
        public string PIN = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Email = string.Empty;
        public string Department = string.Empty;
        public string DepartmentID = string.Empty;
        public string GroupDBID = string.Empty;
        public UserPermissions Permissions = new UserPermissions(0, 0);
        public BillingInfo BillingInfo = new BillingInfo();

        /// <summary>
        /// The user as a number for devices that take numeric user ids: the ID itself when it is a
        /// number, else a fixed non-negative number computed from its characters.
        /// </summary>
        public int IDToInt
        {
            get
            {
                int value;
                if (int.TryParse(ID, out value))
                    return value;
                int hash = 17;
                foreach (char c in ID ?? string.Empty)
                    hash = unchecked(hash * 31 + c);
                return hash & 0x7FFFFFFF;
            }
        }
    }
}

namespace AbacusSessionManager.Common
{
    /// <summary>
    /// The billing choices of the current job (project, phase, bill code, notes, custom fields).
    /// _customFileds stays null until the first custom field is added.
    /// </summary>
    public class BillingInfo
    {
        public string ProjectNumber = string.Empty;
        public string PhaseNumber = string.Empty;
        public string UnlistedProjectNumber = string.Empty;
        public string UnlistedPhaseNumber = string.Empty;
        public string Billcode = string.Empty;
        public string Notes = string.Empty;
        public string Medianame = string.Empty;
        public CustomField[] _customFileds;

        public void AddCustomFiled(CustomField field)
        {
            List<CustomField> fields = new List<CustomField>();
            if (_customFileds != null)
                fields.AddRange(_customFileds);
            fields.Add(field);
            _customFileds = fields.ToArray();
        }
    }
}

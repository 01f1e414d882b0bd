using System.Collections.Generic;

namespace DataCacheLib
{
    /// <summary>
    /// One quick-select entry: a billing combination a user picked before (project, phase, bill
    /// code, notes, custom field), found again by its Index.
    /// </summary>
    public class BillingItem
    {
        public string Index = string.Empty;
        public string ProjectNumber = string.Empty;
        public string ProjectName = string.Empty;
        public string PhaseNumber = string.Empty;
        public string BillingCode = string.Empty;
        public string Notes = string.Empty;
        public string CustomField = string.Empty;

        /// <summary>
        /// The entry as shown in the list: its non-empty parts joined by " / "; empty when the entry
        /// holds nothing.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (string part in new string[] { ProjectNumber, PhaseNumber, BillingCode, Notes, CustomField })
            {
                if (!string.IsNullOrEmpty(part))
                    parts.Add(part);
            }
            return string.Join(" / ", parts.ToArray());
        }
    }
}

/*
 * Holds the complete details for a code: it inherits the product code and device count from
 * ShortCodeDetails and adds two period values, three dates and a return code, all stored as plain
 * read-write properties.
 */
using System;

namespace CodeValidator
{
    /// <summary>
    /// No property checks its value, so anything assigned is kept as given; dates read as
    /// DateTime.MinValue and numbers as 0 until set.
    /// </summary>
    public class FullCodeDetails : ShortCodeDetails
    {
        private int maintPeriod;
        private int expiryPeriod;
        private DateTime dateIssued;
        private DateTime maintExpiry;
        private DateTime expiryDate;
        private int returnCode;

        public int MaintPeriod { get { return maintPeriod; } set { maintPeriod = value; } }
        public int ExpiryPeriod { get { return expiryPeriod; } set { expiryPeriod = value; } }
        public DateTime DateIssued { get { return dateIssued; } set { dateIssued = value; } }
        public DateTime MaintExpiry { get { return maintExpiry; } set { maintExpiry = value; } }
        public DateTime ExpiryDate { get { return expiryDate; } set { expiryDate = value; } }
        public int ReturnCode { get { return returnCode; } set { returnCode = value; } }
    }
}

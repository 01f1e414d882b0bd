/*
 * Holds one optional PDF password string, with a property to read and write it, a copy method and
 * a value comparison. Clone builds a new instance and sets its password through the property.
 * Equals treats two null passwords as equal and compares non-null ones by their characters.
 */
namespace DRADEVIO.OpenAPISDK.MessageScan4_0Library.IF.Common.ScanSettingNS
{
    /// <summary>
    /// PDF encryption
    /// </summary>
    public class PdfEncryption
    {
        #region Member variable
        /// <summary>
        /// password
        /// </summary>
        private string m_Value = null;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PdfEncryption()
        {
        }
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public PdfEncryption Clone()
        {
            PdfEncryption val = new PdfEncryption();
            // Strings are immutable, so sharing the reference still leaves the clone independent
            // of later changes here.
            val.Value = m_Value;
            return val;
        }
        /// <summary>
        /// Checking equality of values (objects)
        /// </summary>
        /// <param name="obj">Target data</param>
        /// <returns>Judge result</returns>
        public bool Equals(PdfEncryption obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Unequal when exactly one side is null; if both are null, the method falls through to
            // true.
            if ((this.m_Value == null && obj.Value != null) || (this.m_Value != null && obj.Value == null))
            {
                return false;
            }
            // The comparison is case-sensitive, so "abc" against "ABC" returns false.
            if (this.m_Value != null && obj.Value != null && !obj.Value.Equals(this.m_Value))
            {
                return false;
            }
            return true;
        }
        #region properties
        /// <summary>
        /// Properties : password
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set
            {
                // Any value is stored as given, including null or empty.
                m_Value = value;
            }
        }
        #endregion
    }
}

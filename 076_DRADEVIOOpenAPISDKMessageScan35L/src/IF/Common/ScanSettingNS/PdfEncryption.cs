namespace DRADEVIO.OpenAPISDK.MessageScan3_5Library.IF.Common.ScanSettingNS
{
    /// <summary>
    /// Type of PDF encryption
    /// </summary>
    public class PdfEncryption
    {
        /// <summary>
        /// Null means no encryption type has been set.
        /// </summary>
        private string m_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        public PdfEncryption()
        {

        }

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>PdfEncryption after cloned</returns>
        public PdfEncryption Clone()
        {
            PdfEncryption clone = new PdfEncryption();

            // Only the reference is copied, which is enough because strings are immutable.
            clone.Value = m_Value;

            return clone;
        }

        /// <summary>
        /// Compare between two PdfEncryption
        /// </summary>
        /// <param name="obj">PdfEncryption to be compared</param>
        /// <returns>True if equal</returns>
        public bool Equals(PdfEncryption obj)
        {
            // A null argument is never equal, even when this setting's value is unset.
            if (null != obj)
            {

                // Exactly one side null means unequal; both null falls through to true, so two
                // unset settings compare equal.
                if ((null == m_Value && null != obj.Value) || (null != m_Value && null == obj.Value))
                {
                    return false;
                }
                else if (null != m_Value && null != obj.Value)
                {
                    // string.Equals is ordinal and case-sensitive, so values differing only in
                    // case are unequal.
                    if (!obj.Value.Equals(m_Value))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}

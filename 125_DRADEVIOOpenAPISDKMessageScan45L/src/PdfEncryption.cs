/*
 * Holds one nullable string setting and offers a copy method and a value comparison, where two
 * null values count as equal and a null never matches a non-null value.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan4_5Library.IF.Common.ScanSettingNS
{
    public class PdfEncryption
    {
        private string m_Value;
        /// <summary>
        /// Constructor
        /// </summary>
        public PdfEncryption() { }
        #region Method
        /// <summary>
        /// 複製
        /// </summary>
        public PdfEncryption Clone()
        {
            PdfEncryption clone = new PdfEncryption();
            // Copying the string reference is enough, since strings are immutable and later
            // changes to either object cannot affect the other.
            clone.Value = this.m_Value;
            return clone;
        }

        /// <summary>
        /// 比较PdfEncryption
        /// </summary>
        public bool Equals(PdfEncryption obj)
        {
            if (obj != null)
            {
                // If exactly one side is null the values differ; if both are null the code falls
                // through to true.
                if ((m_Value == null && obj.Value != null) || (m_Value != null && obj.Value == null))
                {
                    return false;
                }
                // Compares case-sensitively, so "ABC" and "abc" are unequal.
                if((m_Value != null && obj.Value != null) && !obj.Value.Equals(m_Value))
                {
                    return false;
                }
                return true;
            }
            // A null argument is never equal, even when this Value is null.
            return false;
        }
        public string Value
        {
            set { m_Value = value; }
            get { return m_Value; }
        }
        #endregion
    }
}

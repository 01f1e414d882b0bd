using System;

namespace DRADEVIO.OpenAPISDK.MessageScan3_6Library.IF.Common.ScanSettingNS {
    /// <summary>
    /// This class represents PdfEncryption value.
    /// </summary>
    public class PdfEncryption {
        #region Private member

        string m_Value;

        #endregion
        #region Constructor

        /// <summary>
        /// The constructor of PdfEncryption class
        /// </summary>
        public PdfEncryption() {
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>Cloned instance</returns>
        public PdfEncryption Clone() {
            // Strings are immutable, so sharing the same reference keeps the clone independent of
            // later changes to the source.
            PdfEncryption obj = new PdfEncryption();
            obj.Value = this.m_Value;
            return obj;
        }
        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="obj">Instance to compare</param>
        /// <returns>Comparison result</returns>
        public bool Equals(PdfEncryption obj) {

            if (obj != null) {

                // Two null values count as equal, while null and a non-null value never do, so a
                // cloned instance with an unset value still equals its source.
                if ((this.m_Value == null && obj.Value != null) || (this.m_Value != null && obj.Value == null)) {
                    return false;
                }

                // Comparison is an ordinal, case-sensitive string match, so "On" and "on" are not
                // equal.
                if ((this.m_Value != null && obj.Value != null) && !obj.Value.Equals(this.m_Value)) {
                    return false;
                }
                return true;
            }
            // A null argument is never equal, even when this value is null.
            return false;
        }

        #endregion
        #region Property

        /// PdfEncryption property
        /// <summary>
        /// Get or set a value which indicates if the scanned data is encrypted in PDF format.
        /// </summary>
        public string Value {
            set {
                this.m_Value = value;
            }
            get {
                return this.m_Value;
            }
        }
        #endregion
    }
}

/*
 * Holds one string of PDF encryption information and lets callers copy it or compare it with
 * another instance. Equality treats two null values as a match and compares non-null values
 * case-sensitively.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan4_6Library.IF.Common.ScanSettingNS
{
    /// <summary>
    /// PDF暗号化データクラス
    /// </summary>
    public class PdfEncryption
    {
        /// <summary>
        /// 暗号化情報
        /// </summary>
        private string m_Value;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PdfEncryption() { }

        /// <summary>
        /// クラスをゲット
        /// </summary>
        /// <returns>PdfEncryptionのデータコピー</returns>
        public PdfEncryption Clone()
        {
            PdfEncryption clonedPdfEncryption = new PdfEncryption();

            // Both objects then hold the same string, but strings are immutable, so later setting
            // Value on either one leaves the other unchanged.
            clonedPdfEncryption.Value = this.m_Value;

            return clonedPdfEncryption;
        }

        /// <summary>
        /// 指定の値と一致するかを確認する
        /// </summary>
        /// <param name="obj">object型判定値</param>
        /// <returns> true:一致　false:不一致</returns>
        public bool Equals(DRADEVIO.OpenAPISDK.MessageScan4_6Library.IF.Common.ScanSettingNS.PdfEncryption obj)
        {
            if (null != obj)
            {
                // Exactly one null side is a mismatch; two nulls pass both checks and count as
                // equal.
                if ((null == this.m_Value && null != obj.Value) || (null != this.m_Value && null == obj.Value))
                {
                    return false;
                }
                // This uses an ordinal, case-sensitive string comparison, so "abc" and "ABC" do
                // not match.
                if ((null != this.m_Value && null != obj.Value && !obj.Value.Equals(this.m_Value)))
                {
                    return false;
                }

                return true;
            }

            // A null argument never equals an instance, even one whose Value is null.
            return false;
        }

        #region プロパティ
        
        /// <summary>
        /// 暗号化情報
        /// </summary>
        public string Value
        {
            set
            {
                this.m_Value = value;
            }

            get
            {
                return m_Value;
            }
        }
        #endregion
    }
}

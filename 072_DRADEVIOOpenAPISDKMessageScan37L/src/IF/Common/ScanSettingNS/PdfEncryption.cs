/*
 * Holds one optional string, described as an encryption level, and offers copying and value
 * comparison. Clone copies the string into a new instance through the Value setter. Equals
 * compares the stored strings, treating two nulls as equal.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan3_7Library.IF.Common.ScanSettingNS
{
    /// <summary>
    /// PDF暗号化クラス
    /// </summary>
    public class PdfEncryption
    {
        #region メンバ変数
        /// <summary>
        /// 暗号化レベル。
        /// </summary>
        private  string m_Value;
        #endregion

        #region メソッド
        /// <summary>
        /// default constructor
        /// </summary>
        public PdfEncryption() { 
        
        }

        /// <summary>
        /// Clone()
        /// </summary>
		/// <returns>PdfEncryption</returns>
        public PdfEncryption Clone()
        {
            PdfEncryption ret = new PdfEncryption();
            // Strings are immutable, so sharing the reference yields an independent copy, and a
            // null value stays null.
            ret.Value = m_Value;
            return ret;
        }

        /// <summary>
        /// 同値比較 
        /// </summary>
        /// <param name="obj">比較対象のPdfEncryptionクラス</param>
        /// <returns>true:同値、false:異値</returns>
        public bool Equals(PdfEncryption obj)
        {
            // A null argument is never equal, even when this instance's value is null.
            if (obj == null)
            {
                return false;
            }
            // Exactly one null side means unequal, while two nulls fall through to true.
            if (((m_Value == null) && (obj.Value != null)) ||
                ((m_Value != null) && (obj.Value == null)))
            {
                return false;
            }
            // string.Equals is case-sensitive and ordinal, so "a" and "A" differ.
            if ((m_Value != null)
                && (obj.Value != null)
                && (!obj.Value.Equals(m_Value)))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 暗号化レベル
        /// </summary>
        public  string Value
        {
            get
            {
                return this.m_Value;
            }
            set
            {
                this.m_Value = value;
            }
        }

        #endregion
    }
}

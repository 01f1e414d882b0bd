/*
 * Holds a PDF encryption strength as one string, with no checks on what it contains. Clone builds
 * a new instance carrying the same value, and Equals treats two instances as equal when both
 * values are null or both hold the same characters.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan3_0Library.IF.Common.ScanSettingNS
{
    /// <summary>
    /// PDF暗号化強度クラス。
    /// </summary>
    public class PdfEncryption
    {
        /// <summary>
        /// Valueプロパティの値格納用フィールド。
        /// </summary>
        private string m_Value;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PdfEncryption()
        {
        }

        /// <summary>
        /// Cloneメソッド。
        /// 本インスタンスのクローンを返す。
        /// </summary>
        /// <returns>本インスタンスのクローン</returns>
        public PdfEncryption Clone()
        {
            PdfEncryption pdfEncryptionClone = new PdfEncryption();
            // The clone refers to the same string, which cannot be changed in place, so later
            // setting either instance's Value leaves the other untouched.
            pdfEncryptionClone.Value = this.m_Value;

            return pdfEncryptionClone;
        }

        /// <summary>
        /// Equalsメソッド。
        /// 本クラスと引数として渡したインスタンスが等しいか比較する。
        /// </summary>
        /// <param name="obj">比較したいインスタンス</param>
        /// <returns>比較しあった結果</returns>
        public Boolean Equals(PdfEncryption obj)
        {
            if (obj != null)
            {
                // If exactly one side is null, they differ; if both are null, execution falls
                // through to return true.
                if ((this.m_Value == null && obj.Value != null) || (this.m_Value != null && obj.Value == null))
                {
                    return false;
                }

                if (this.m_Value != null && obj.Value != null)
                {
                    // The string comparison is ordinal and case-sensitive, so "AES" and "aes" are
                    // unequal.
                    if (!obj.Value.Equals(this.m_Value))
                    {
                        return false;
                    }
                }
                return true;
            }
            // A null argument is never equal, even when this instance's value is itself null.
            return false;
        }


        /// <summary>
        /// PDF暗号化強度を取得/設定する。
        /// 現在設定されているPDF暗号化強度の値が返却される。
        /// </summary>
        public string Value
        {
            get { return this.m_Value; }
            set { this.m_Value = value; }
        }
    }
}

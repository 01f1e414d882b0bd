/*
 * Wraps one string value that Clone copies into a new instance and Equals compares by content, so
 * two instances match when both values are null or both strings are identical.
 */
using System;
using System.Xml.Serialization ;

namespace DRADEVIO.OpenAPISDK.MessageScan3_1Library.IF.Common.ScanSettingNS
{
    #region PdfEncryption(SDK固有(認証時の暗号化指定))
    /// <summary>
    /// 認証時の暗号化指定-SDK固有
    /// </summary>
    public class PdfEncryption
    {
        #region メンバー変数
        /// <summary>
        /// 暗号化タイプ
        /// </summary>
        private string m_Value;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PdfEncryption()
        {
        }
        #endregion

        /// <summary>
        /// 複製する
        /// </summary>
        /// <returns></returns>
        public PdfEncryption Clone()
        {
            PdfEncryption stPdfEncryption = new PdfEncryption();

            // Only the string reference is copied, but strings are immutable, so later changes to
            // Value on either instance do not affect the other.
            stPdfEncryption.Value = this.m_Value;

            return stPdfEncryption;
        }

        /// <summary>
        /// 比較する
        /// </summary>
        /// <param name="obj">比較相手</param>
        /// <returns>true:同一</returns>
        public bool Equals(PdfEncryption obj)
        {
            // A null argument is never equal, even when this instance's value is null.
            if (null != obj)
            {
                // Exactly one side null means unequal; for example, null against "x" returns
                // false.
                if ((null == this.m_Value && null != obj.Value) ||
                    (null != this.m_Value && null == obj.Value))
                {
                    return false;
                }
                else if (null != this.m_Value && null != obj.Value)
                {
                    //Stringだから,typeofで比較できない
                    if (!(obj.Value.Equals(this.m_Value)))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            // Reached when both values are null or the strings match exactly, case-sensitively.
            return true;
        }

        #region プロパティ
        /// <summary>
        /// Any string, including null or empty, is stored as given without checks.
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        #endregion
    }
    #endregion
}

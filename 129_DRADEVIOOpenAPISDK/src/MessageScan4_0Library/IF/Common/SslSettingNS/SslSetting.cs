/*
 * Holds one optional string flag for an SSL setting, with Clone to copy it and Equals to compare
 * two instances by it. Null is a valid value of the flag and both methods handle it as its own
 * state.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan4_0Library.IF.Common.SslSettingNS
{
    /// <summary>
    /// SslSetting型を表すクラス
    /// </summary>
    public class SslSetting
    {
        /// <summary>
        /// 有効／無効
        /// </summary>
        private string m_Enable;
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SslSetting()
        {
        }
        #endregion


        #region メソッド

        /// <summary>
        /// 自身のディープコピーを生成する
        /// </summary>
        /// <returns>自身のディープコピー</returns>
        public SslSetting Clone()
        {
            SslSetting slSetting = new SslSetting();
            // Strings are immutable, so sharing the reference is enough for a deep copy, and a
            // null flag stays null.
            slSetting.Enable = m_Enable;
            return slSetting;
        }

        /// <summary>
        /// プロパティの値を比較する
        /// </summary>
        /// <param name="obj">比較するインスタンス</param>
        public Boolean Equals(SslSetting obj)
        {
            // SslSetting インスタンスが空の場合：False
            if (obj == null)
            {
                return false;
            }
            // Enable ノード：元インスタンスにはあるが、対象インスタンスにはない
            if (m_Enable == null && obj.Enable != null)
            {
                // A flag on only one side counts as different, while two null flags pass every
                // check and reach true.
                return false;
            }
            // Enable ノード：元インスタンスにはないが、対象インスタンスにはある
            if (m_Enable != null && obj.Enable == null)
            {
                return false;
            }
            // Enable ノード：両者にあるが値が異なる
            if (m_Enable != null && obj.Enable != null)
            {
                // Ordinal and case-sensitive, so "True" and "true" are unequal.
                if (!obj.Enable.Equals(m_Enable))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 有効／無効
        /// </summary>
        public string Enable
        {
            get { return m_Enable; }
            // Any string, including null, is stored without checks.
            set { m_Enable = value; }
        }
        #endregion
    }
}

/*
 * Holds one optional Icon reference for an application-list entry, with a deep copy through
 * Icon.Clone and a value comparison that treats two missing icons as equal.
 */
using DRADEVIO.OpenAPISDK.MessageSetup4_2Library.IF.Common.IconNS;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_2Library.IF.AppReqExtSetIconNS
{
    /// <summary>
    /// アイコンの情報を扱うクラス
    /// </summary>
    public class ApplicationListIcon
    {
        /// <summary>
        /// アイコン情報
        /// </summary>
        private Icon m_Icon;

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ApplicationListIcon()
        {
            // Starting null means "no icon"; Clone and Equals both handle that case.
            this.m_Icon = null;
        }

        /// <summary>
        /// クローン生成します。
        /// </summary>
        public ApplicationListIcon Clone()
        {
            ApplicationListIcon ret = new ApplicationListIcon();
            // Skipping Clone on a null icon avoids a NullReferenceException and leaves the copy's
            // Icon null.
            if (null != this.m_Icon)
            {
                ret.Icon = this.m_Icon.Clone();
            }
            return ret;
        }

        /// <summary>
        /// 同じインスタンスであるかを確認します。
        /// </summary>
        public bool Equals(ApplicationListIcon obj)
        {
            if (null != obj)
            {
                // One null and one set icon never match; two null icons fall through to true.
                if ((null == this.m_Icon && null != obj.Icon) ||
                    (null != this.m_Icon && null == obj.Icon))
                {
                    return false;
                }
                else if ((null != this.m_Icon && null != obj.Icon)
                        && (!obj.Icon.Equals(this.m_Icon)))
                {
                    // When both icons are set, the result rests on Icon.Equals.
                    return false;
                }
                return true;
            }
            // A null argument always compares unequal.
            return false;
        }
        
        /// <summary>
        /// アイコン情報
        /// </summary>
        public Icon Icon
        {
            get
            {
                return this.m_Icon;
            }
            set
            {
                // The setter stores the reference as given, so the caller and this object share
                // that Icon until Clone is used.
                this.m_Icon = value;
            }
        }
    }
}

/*
 * Holds one optional Icon for an application list entry and offers a copy and a null-aware
 * equality check; both branch on whether the icon is null, so an unset icon is a normal state.
 */
using System;
using DRADEVIO.OpenAPISDK.MessageSetup4_5Library.IF.Common.IconNS;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_5Library.IF.AppReqExtSetIconNS
{
    public class ApplicationListIcon
    {
        /// <summary>
        /// アプリケーションリストのアイコンの情報
        /// </summary>
        private Icon m_Icon;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ApplicationListIcon()
        {
            m_Icon = null;
        }

        /// <summary>
        /// ApplicationListIconのコピーを作成する。
        /// </summary>
        /// <returns>コピーしたApplicationListIcon</returns>
        public ApplicationListIcon Clone()
        {
            ApplicationListIcon iconClone = new ApplicationListIcon();
            // An unset icon stays null in the copy instead of calling Clone on null; a set icon is
            // copied through Icon.Clone.
            if (this.m_Icon != null)
            {
                iconClone.Icon = this.m_Icon.Clone();
            }
            return iconClone;
        }

        /// <summary>
        /// ApplicationListIconが等しいかを判定する。
        /// </summary>
        /// <param name="obj">判定対象のObject</param>
        /// <returns>判定結果。true:等しい、false:異なる。</returns>
        public Boolean Equals(ApplicationListIcon obj)
        {
            if (obj != null)
            {
                // Exactly one side null means different, while two null icons fall through to
                // true.
                if ((this.m_Icon == null && obj.Icon != null) || (this.m_Icon != null && obj.Icon == null))
                {
                    return false;
                }
                // When both are set, the result rests on Icon.Equals.
                if ((this.m_Icon != null && obj.Icon != null) && (!obj.Icon.Equals(this.m_Icon)))
                {
                    return false;
                }

                return true;
            }
            // A null argument is never equal.
            return false;
        }

        /// <summary>
        /// アプリケーションリストのアイコンの情報を取得または、設定する。
        /// </summary>
        public Icon Icon
        {
            get { return this.m_Icon; }
            set { this.m_Icon = value; }
        }
    }
}

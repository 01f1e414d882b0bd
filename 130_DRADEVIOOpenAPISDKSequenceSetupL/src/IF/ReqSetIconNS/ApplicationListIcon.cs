/*
 * Holds one Icon, which may be null, and lets it be copied and compared by value. Clone copies the
 * Icon through the Icon's own Clone, and Equals compares Icons with the Icon's Equals.
 */
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.IconNS;

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetIconNS
{
    public class ApplicationListIcon
    {
        private Icon m_Icon;

        public ApplicationListIcon()
        {
            m_Icon = null;
        }

        /// <summary>
        /// ApplicationListIconのクローンを作成する。
        /// </summary>
        /// <returns>複製したApplicationListIcon</returns>
        public ApplicationListIcon Clone()
        {
            ApplicationListIcon sClone = new ApplicationListIcon();

            // A null Icon is left null in the clone, so Icon.Clone is never called on null.
            if (m_Icon != null)
            {
                sClone.Icon = m_Icon.Clone();
            }

            return sClone;
        }

        /// <summary>
        /// ApplicationListIconのクラスと等しいかどうかを判定する。
        /// </summary>
        /// <param name="obj">ApplicationListIconのオブジェクト</param>
        /// <returns>true:一致　false:不一致</returns>
        public bool Equals(ApplicationListIcon obj)
        {
            if (obj != null)
            {
                // If exactly one side has no Icon, the result is unequal. If both are null,
                // neither branch matches and the result is true.
                if (m_Icon == null && obj.Icon != null || (m_Icon != null && obj.Icon == null))
                {
                    return false;
                }
                else if (m_Icon != null && obj.Icon != null && !obj.Icon.Equals(m_Icon))
                {
                    return false;
                }
                return true;
            }
            // A null argument always gives false.
            return false;
        }

        public Icon Icon
        {
            get { return m_Icon; }
            // The setter stores the reference as given, so callers that share it see later
            // changes. Clone gives an independent copy.
            set { m_Icon = value; }
        }
    }
}

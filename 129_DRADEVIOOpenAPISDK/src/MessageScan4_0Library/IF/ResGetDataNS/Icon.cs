/*
 * Holds a single string No and lets callers copy or compare it. Clone and Equals both read the
 * field through the No property, so a null No is handled as an ordinary value rather than an
 * error.
 */
using System;

namespace DRADEVIO.OpenAPISDK.MessageScan4_0Library.IF.ResGetDataNS
{
    public class Icon
    {
        private string m_No;

        public Icon()
        {
        }

        public Icon Clone()
        {
            Icon obj = new Icon();
            obj.No = m_No;
            return obj;
        }

        public bool Equals(Icon obj)
        {
            // A null argument is never equal, but two instances whose No are both null are equal.
            if (obj != null)
            {
                if (m_No == null && obj.No != null ||
                    m_No != null && obj.No == null)
                {
                    return false;
                }
                else if (m_No != null && obj.No != null &&
                        obj.No.Equals(m_No) == false)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        public string No
        {
            get { return m_No; }
            set { m_No = value; }
        }
    }
}

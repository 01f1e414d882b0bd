/*
 * Wraps one string Value so it can be copied and compared. Clone returns a new instance with the
 * same Value, and Equals reports whether another instance holds an equal Value.
 */
namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.IF.Common.ScanSettingNS
{
    public class BindingPositionSetting
    {
        private string m_Value;

        public BindingPositionSetting()
        {
        }

        public BindingPositionSetting Clone()
        {
            BindingPositionSetting obj = new BindingPositionSetting();
            obj.Value = m_Value;
            return obj;
        }

        public bool Equals(BindingPositionSetting obj)
        {
            if (obj != null)
            {
                // Both null is treated as equal, and one null with one set is not. Otherwise
                // ordinal string comparison decides, so "A" against "a" gives false.
                if (m_Value == null && obj.Value != null ||
                    m_Value != null && obj.Value == null)
                {
                    return false;
                }
                else if (m_Value != null && obj.Value != null &&
                        obj.Value.Equals(m_Value) == false)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}

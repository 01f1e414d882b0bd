/*
 * Holds one string Value. Clone produces a separate instance with that Value, and Equals compares
 * Value with null-aware, ordinal, case-sensitive matching.
 */
namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.IF.Common.ScanSettingNS
{
    public class DirectionSetting
    {
        private string m_Value;

        public DirectionSetting()
        {
        }

        public DirectionSetting Clone()
        {
            DirectionSetting obj = new DirectionSetting();
            obj.Value = m_Value;
            return obj;
        }

        /// <summary>
        /// This overloads rather than overrides object.Equals, so only calls typed as
        /// DirectionSetting reach it. A null argument gives false.
        /// </summary>
        public bool Equals(DirectionSetting obj)
        {
            if (obj != null)
            {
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

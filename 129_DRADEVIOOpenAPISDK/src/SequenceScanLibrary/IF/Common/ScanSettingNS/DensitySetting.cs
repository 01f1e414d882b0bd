/*
 * Pairs a string Value with a string DensityLevel. Clone copies both into a new instance. Equals
 * requires both fields to match, checking Value first and returning at the first difference.
 */
namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.IF.Common.ScanSettingNS
{
    public class DensitySetting
    {
        private string m_Value;
        private string m_DensityLevel;

        public DensitySetting()
        {
        }

        public DensitySetting Clone()
        {
            DensitySetting obj = new DensitySetting();
            obj.Value = m_Value;
            obj.DensityLevel = m_DensityLevel;
            return obj;
        }

        public bool Equals(DensitySetting obj)
        {
            if (obj != null)
            {
                // A field that is null on exactly one side makes the objects unequal, while null
                // on both sides counts as a match.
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

                // DensityLevel uses the same rule. An instance with both fields null therefore
                // equals another with both fields null, but it never equals a null reference.
                if (m_DensityLevel == null && obj.DensityLevel != null ||
                    m_DensityLevel != null && obj.DensityLevel == null)
                {
                    return false;
                }
                else if (m_DensityLevel != null && obj.DensityLevel != null &&
                        obj.DensityLevel.Equals(m_DensityLevel) == false)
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

        public string DensityLevel
        {
            get { return m_DensityLevel; }
            set { m_DensityLevel = value; }
        }
    }
}

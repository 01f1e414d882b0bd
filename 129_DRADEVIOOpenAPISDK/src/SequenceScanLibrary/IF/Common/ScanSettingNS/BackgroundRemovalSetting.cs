/*
 * Carries two string settings, Value and RemovalLevel. Clone copies both into a new instance, and
 * Equals compares both field by field, returning false at the first difference. The two methods
 * must be updated together whenever a field is added.
 */
namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.IF.Common.ScanSettingNS
{
    public class BackgroundRemovalSetting
    {
        private string m_Value;
        private string m_RemovalLevel;

        public BackgroundRemovalSetting()
        {
        }

        public BackgroundRemovalSetting Clone()
        {
            BackgroundRemovalSetting obj = new BackgroundRemovalSetting();
            obj.Value = m_Value;
            obj.RemovalLevel = m_RemovalLevel;
            return obj;
        }

        public bool Equals(BackgroundRemovalSetting obj)
        {
            if (obj != null)
            {
                // Null counts as a value here. If only one side is null the result is false, while
                // null on both sides passes on to the next field.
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

                // RemovalLevel follows the same rule. The string comparison is ordinal and
                // case-sensitive, so "A" and "a" differ.
                if (m_RemovalLevel == null && obj.RemovalLevel != null ||
                    m_RemovalLevel != null && obj.RemovalLevel == null)
                {
                    return false;
                }
                else if (m_RemovalLevel != null && obj.RemovalLevel != null &&
                        obj.RemovalLevel.Equals(m_RemovalLevel) == false)
                {
                    return false;
                }

                return true;
            }
            // A null argument returns false even when every field of this instance is null.
            return false;
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public string RemovalLevel
        {
            get { return m_RemovalLevel; }
            set { m_RemovalLevel = value; }
        }
    }
}

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// One custom billing field chosen for a job: its code (Id), its name, and the chosen value
    /// (Key and Value).
    /// </summary>
    public class CustomField
    {
        public string Id = string.Empty;
        public string Key = string.Empty;
        public string Name = string.Empty;
        public string Value = string.Empty;
    }
}

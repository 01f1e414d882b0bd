namespace VelveTia.BO
{
    /// <summary>A PrintUsage user account as the MFPs' directory gets it.</summary>
    public class Account
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string CardId { get; set; }
        public string UserPassword { get; set; }
    }
}

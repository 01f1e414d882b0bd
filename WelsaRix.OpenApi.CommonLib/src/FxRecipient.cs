namespace WelsaRix.OpenApi.CommonLib
{
    /// <summary>
    /// A recipient of a fax.
    /// </summary>
    public class FxRecipient
    {
        public string RecipientName { get; set; }
        public string RecipientCompany { get; set; }
        public string RecipientFax { get; set; }
        public bool IsRaw { get; set; }
    }
}

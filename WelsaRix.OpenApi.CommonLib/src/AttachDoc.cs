namespace WelsaRix.OpenApi.CommonLib
{
    /// <summary>
    /// A document of a fax: a cover page the fax server holds (IsMergeDoc, by name only) or a file sent with the
    /// message (CoverPagePath).
    /// </summary>
    public class AttachDoc
    {
        public string CoverPageName { get; set; }
        public bool IsMergeDoc { get; set; }
        public string CoverPagePath { get; set; }
    }
}

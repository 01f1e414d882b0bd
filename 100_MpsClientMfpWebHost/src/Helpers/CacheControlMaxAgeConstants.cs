namespace Mps.Client.Mfp.WebHost.Helpers
{
    /// <summary>How many days browsers may keep each kind of static file (Cache-Control max-age).</summary>
    public enum CacheControlMaxAgeConstants
    {
        JavascriptFiles = 7,
        CssFiles = 7,
        Images = 30,
        Other = 7
    }
}

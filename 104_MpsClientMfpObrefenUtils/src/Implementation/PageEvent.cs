namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    /// <summary>
    /// One page of a device job: colour mode ("color", "monochrome"), duplex mode ("face1", "face2"),
    /// paper size ("iso_a4", ...) and the job type it counts for (a JobType value).
    /// </summary>
    public class PageEvent
    {
        public string colorMode { get; set; }
        public string duplexMode { get; set; }
        public string paperSize { get; set; }
        public int countType { get; set; }
    }
}

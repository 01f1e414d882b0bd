using System.Collections.Generic;

namespace VelveTia.BO
{
    /// <summary>The pages of one print job by paper, which the server prices.</summary>
    public class PrintInfo
    {
        public int Copies { get; set; }
        public string Duplex { get; set; }
        public List<PaperInfo> PaperInfo { get; set; }
    }

    /// <summary>Pages of one paper size; Color is "M" (mono) or "C" (colour).</summary>
    public class PaperInfo
    {
        public string PaperSize { get; set; }
        public string Color { get; set; }
        public int PagesCount { get; set; }
    }
}

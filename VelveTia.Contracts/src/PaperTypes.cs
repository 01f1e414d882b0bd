using System.Collections.Generic;

namespace VelveTia.Contracts
{
    /// <summary>A standard paper size by name, in millimetres (Height the longer side).</summary>
    public class PaperType
    {
        public string Name { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }

    /// <summary>
    /// The standard paper sizes that a device's measured pages are matched against, by the names the
    /// server prices them under.
    /// </summary>
    public class PaperTypes
    {
        public List<PaperType> PaperTypeList { get; private set; }

        public PaperTypes()
        {
            PaperTypeList = new List<PaperType>
            {
                new PaperType { Name = "A3", Height = 420, Width = 297 },
                new PaperType { Name = "A4", Height = 297, Width = 210 },
                new PaperType { Name = "A5", Height = 210, Width = 148 },
                new PaperType { Name = "A6", Height = 148, Width = 105 },
                new PaperType { Name = "B4", Height = 364, Width = 257 },
                new PaperType { Name = "B5", Height = 257, Width = 182 },
                new PaperType { Name = "LETTER", Height = 279.4, Width = 215.9 },
                new PaperType { Name = "LEGAL", Height = 355.6, Width = 215.9 },
                new PaperType { Name = "LEDGER", Height = 431.8, Width = 279.4 },
                new PaperType { Name = "8K", Height = 390, Width = 270 },
                new PaperType { Name = "16K", Height = 270, Width = 195 }
            };
        }
    }
}

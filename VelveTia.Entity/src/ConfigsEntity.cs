using System.Collections.Generic;

namespace VelveTia.Entity
{
    /// <summary>
    /// A row of the Configs table: a configuration of functions and fees, set for a user ("U"), a
    /// group ("G"), a printer ("P"), a server ("S") or for all ("A").
    /// </summary>
    public class ConfigsEntity
    {
        public int ConfigID { get; set; }
        public string ConfigType { get; set; }
    }

    /// <summary>The functions a configuration allows: "Y" allowed, "N" not.</summary>
    public class ConfigFunctionEntity
    {
        public int ConfigID { get; set; }
        public string MonoPrint { get; set; }
        public string ColorPrint { get; set; }
        public string MonoCopy { get; set; }
        public string ColorCopy { get; set; }
        public string Scan { get; set; }
        public string Fax { get; set; }
    }

    /// <summary>
    /// The fees of a configuration: for each paper size the 13 unit costs of ConfigsBLL.GetUnitCost,
    /// in its order.
    /// </summary>
    public class ConfigFeeEntity
    {
        public int ConfigID { get; set; }
        public Dictionary<string, decimal[]> UnitCosts { get; set; }
    }
}

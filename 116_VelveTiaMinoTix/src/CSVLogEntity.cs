/*
 * Holds one record of per-user figures: four string identity fields (UserId, Username, Domainname,
 * Number) followed by 34 decimal counters, with names paired as small and large. It has no
 * behaviour of its own; callers set and read the public auto-properties. The Serializable
 * attribute lets .NET serialization write out instances.
 */
using System;

namespace VelveTia.MinoTix
{
    /// <summary>
    /// Serializable applies to the compiler-generated backing fields, so every property below is
    /// included when an instance is serialized.
    /// </summary>
    [Serializable]
    public class CSVLogEntity
    {
        /// <summary>
        /// String fields start as null until assigned.
        /// </summary>
        public string UserId { get; set; }  

        public string Username { get; set; }  

        public string Domainname { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// Each decimal counter starts at 0m, so an unassigned counter reads as zero rather than
        /// null.
        /// </summary>
        public decimal Copy_Print_Full_Color_small { get; set; }

        public decimal Copy_Print_Full_Color_Large { get; set; }

        public decimal Copy_Print_Twin_Color_small { get; set; }

        public decimal Copy_Print_Twin_Color_Large { get; set; }

        public decimal Copy_Print_Black_small { get; set; }

        public decimal Copy_Print_Black_Large { get; set; }

        public decimal Fax_Print_Black_Small { get; set; }

        public decimal Fax_Print_Black_Large { get; set; }

        public decimal Printer_Full_Color_small { get; set; }

        public decimal Printer_Full_Color_Large { get; set; }

        public decimal Printer_Twin_Color_small { get; set; }

        public decimal Printer_Twin_Color_Large { get; set; }

        public decimal Printer_Black_small { get; set; }

        public decimal Printer_Black_Large { get; set; }

        public decimal List_Black_small { get; set; }

        public decimal List_Black_Large { get; set; }

        public decimal Copy_Scan_Full_Color_small { get; set; }

        public decimal Copy_Scan_Full_Color_Large { get; set; }

        public decimal Copy_Scan_Twin_Color_small { get; set; }

        public decimal Copy_Scan_Twin_Color_Large { get; set; }

        public decimal Copy_Scan_Black_small { get; set; }

        public decimal Copy_Scan_Black_Large { get; set; }

        public decimal Fax_Scan_Black_Small { get; set; }

        public decimal Fax_Scan_Black_Large { get; set; }

        public decimal Network_Scan_Full_Color_Small { get; set; }

        public decimal Network_Scan_Full_Color_Large { get; set; }

        public decimal Network_Scan_Twin_Color_Small { get; set; }

        public decimal Network_Scan_Twin_Color_Large { get; set; }

        public decimal Network_Scan_Black_Small { get; set; }

        public decimal Network_Scan_Black_Large { get; set; }

        public decimal Fax_Transmission_Small { get; set; }

        public decimal Fax_Transmission_Large { get; set; }

        public decimal Fax_Reception_Small { get; set; }

        public decimal Fax_Reception_Large { get; set; }
    }
}

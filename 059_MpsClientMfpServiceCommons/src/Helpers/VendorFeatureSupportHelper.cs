/*
 * Answers whether a vendor code supports pull print, pass code or SignalR by looking it up in
 * fixed lists.
 */
using System.Collections.Generic;

namespace Mps.Client.Mfp.Service.Commons.Helpers
{
    public static class VendorFeatureSupportHelper
    {
        private static List<string> _pullPrintSupportedVendors = new List<string>
        {
            "hp"
        };

        private static List<string> _passCodeSupportedVendors = new List<string>
        {
            "hp"
        };

        /// <summary>
        /// "km" appears only in this list, so "km" gets SignalR but not pull print or pass code.
        /// </summary>
        private static List<string> _signalRSupportedVendors = new List<string>
        {
            "hp",
            "km",
        };

        /// <summary>
        /// List Contains compares ordinally and case-sensitively, so "hp" returns true while "HP"
        /// and null return false.
        /// </summary>
        public static bool GetPullPrintAvailableForMFP(string vendor) => _pullPrintSupportedVendors.Contains(vendor);
        public static bool GetPassCodeAvailableForMFP(string vendor) => _passCodeSupportedVendors.Contains(vendor);
        public static bool GetSignalRAvailableForMFP(string vendor) => _signalRSupportedVendors.Contains(vendor);
    }
}

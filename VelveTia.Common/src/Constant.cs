namespace VelveTia.Common
{
    public static class Constant
    {
        /// <summary>Printer models, as the PrintUsage server files its printers.</summary>
        public const string PrinterModelSolvimexEb2 = "SolvimexEb2";
        public const string PrinterModelSolvimexEb3 = "SolvimexEb3";
    }
}

/*
 * Holds one job record as plain settable properties, with a list of per-entry print details
 * attached. Neither class has constructors, validation or logic, so every value is exactly what
 * the code filling it assigns.
 */
namespace VelveTia.MinoTix
{
    /// <summary>
    /// Every int property starts at 0 and every string at null, so a field that was never set can't
    /// be told apart from one set to 0.
    /// </summary>
    public class TrapDataEntity
    {
        public string LogID { get; set; }
        public int JobID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// StartTime and EndTime are independent ints; nothing checks that EndTime is not before
        /// StartTime.
        /// </summary>
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int JobType { get; set; }
        public int JobSubType { get; set; }
        public int OperateTarget { get; set; }
        public int OperateApplication { get; set; }
        public int ResultStatus { get; set; }
        public int ResultCode { get; set; }
        /// <summary>
        /// Address properties here and below are kept as raw strings and are never parsed or
        /// checked for format.
        /// </summary>
        public string FromIPAddress { get; set; }
        public string DocumentName { get; set; }
        public int OriginalMode { get; set; }
        public int Duplex { get; set; }
        public int OriginalPage { get; set; }
        public int OriginalSize { get; set; }
        public int ColorMode { get; set; }
        public int Resolution { get; set; }
        public string FileFormat { get; set; }
        public int BoxNumber { get; set; }
        public string BoxName { get; set; }
        public string BoxFolderName { get; set; }
        public string BoxDocumentName { get; set; }
        public int FaxLine { get; set; }
        public string FaxMailBox { get; set; }
        public string FaxReceive { get; set; }
        public string FaxAddressBookFirstName { get; set; }
        public string FaxAddressBookLastName { get; set; }
        public int FaxJournalNumber { get; set; }
        public int FaxJournalReceiveNumber { get; set; }
        public int FaxProcessDateTime { get; set; }
        public string FaxDuration { get; set; }
        public int FaxResultStatus { get; set; }
        public int FaxResultCode { get; set; }
        public string FaxCommunicationClass { get; set; }
        public int OutputType { get; set; }
        public int Copies { get; set; }
        public int TonerSave { get; set; }
        public int Nup { get; set; }
        public int OutputTray { get; set; }
        public int AnnotationPage { get; set; }
        public int AnnotationDate { get; set; }
        public int Staple { get; set; }
        public int HolePunch { get; set; }
        public string NetworkPath1 { get; set; }
        public string NetworkPath2 { get; set; }
        public string ToIPAddress1 { get; set; }
        public string ToIPAddress2 { get; set; }
        public int FileSize { get; set; }
        public int ValidPrintCount { get; set; }

        /// <summary>
        /// PrintLists starts as null, not an empty list, so callers must check it before iterating;
        /// duplicate entries are accepted.
        /// </summary>
        public System.Collections.Generic.List<PrintList> PrintLists { get; set; }
    }

    /// <summary>
    /// ColorMode and Duplex here belong to each entry alone; nothing ties them to the same-named
    /// properties on TrapDataEntity.
    /// </summary>
    public class PrintList
    {
        public int Pages { get; set; }
        public int PaperSize { get; set; }
        public int PaperType { get; set; }
        public int PaperSource { get; set; }
        public int ColorMode { get; set; }
        public int Duplex { get; set; }
    }
}

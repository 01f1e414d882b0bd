/*
 * The contract the scanning host uses to reach the school management system. Initialize logs in.
 * Other members read school details and permission checks, return lists of people as DataTables,
 * attach, open, list, export and delete documents, and look up pupil details, groups and advanced
 * filters. Several operations have two overloads, one taking the person type as a string or int
 * and the other as PersonType.
 */
using System.Collections.Generic;
using System.Data;

namespace SimsBridgeInterface
{
    /// <summary>
    /// What the scan-to-SIMS host calls on its SIMS plug-in (131's Bridge): log in, read the school and
    /// its people, and attach, list, open, export and delete their documents.
    /// </summary>
    public interface ISimsBridgeInterface
    {
        /// <summary>Logs in to SIMS; the default server and database unless both are given.</summary>
        void Initialize(string userName, string password, string server = null, string database = null);

        int ReturnSchoolId();
        int ReturnLeaId();
        string ReturnSchoolName();
        string ReturnSchoolNumber();
        string ReturnLeaNumber();
        string ReturnHeadTeacher();
        System.Drawing.Image ReturnSchoolLogo();
        SimsSetupData ReturnSetupData();

        /// <summary>
        /// Each check takes a writable flag, so the same question can be asked for read access or
        /// for write access.
        /// </summary>
        bool IsStudentsAvailable(bool writable);
        bool IsContactsAvailable(bool writable);
        bool IsAgentsAvailable(bool writable);
        bool IsStaffAvailable(bool writable);
        bool CanSeeStaffDocuments();
        bool CanSeeContactDocuments();
        bool CanSeeAgencyDocuments();
        bool CanSeeStudentMedical();
        bool CanSeeStudentSEN();
        bool CanSeeStudentDocuments();

        DataTable GetAgents();
        DataTable GetContacts();
        DataTable GetStaff();
        DataTable GetStaff(int filter);
        DataTable GetPupils(string status);
        string GetStudentStatus(int studentID);
        DataTable GetPreAdmissionStudents(string forename, string surname, int intakeGroupID, int admissionGroupID,
                                          int applicationStatus, string tier, int houseID);
        PreAdmissionFilters ReturnPreAdmissionFilters();

        DataTable GetPupilDocumentCatagories(string[] pupilIds);
        DataTable GetPupilSubDocumentCatagories(int pupilId, string masterCatagory);

        /// <summary>
        /// Takes arrays of person ids and file paths, so one call can attach several files to
        /// several people with the same category, type, notes and summary.
        /// </summary>
        void AddDocuments(int[] personIds, PersonType PersonType, string docCatagory, int subCatagory, string docType, string notes,
                          string summary, SummaryAppendOptions summaryOptions, string documentStatusCode, string[] filePaths);
        /// <summary>
        /// Both overloads return a success flag and hand the file name back through the out
        /// parameter fileName.
        /// </summary>
        bool OpenDocument(int personId, int docId, string savePath, string personType, out string fileName);
        bool OpenDocument(int personId, int docId, string savePath, PersonType personType, out string fileName);
        /// <summary>
        /// The person type comes as an int here and as PersonType in the overload below.
        /// </summary>
        List<SimsDocument> GetSpecificUserDocs(int personId, int personType);
        List<SimsDocument> GetSpecificUserDocs(int personId, PersonType personType);
        List<SimsDocument> GetAgentsDocuments();
        List<SimsDocument> GetContactsDocuments();
        List<SimsDocument> GetStaffDocumentsSummary();
        List<SimsDocument> GetStudentDocumentsSummary();
        List<SimsDocument> GetApplicationsDocuments();
        /// <summary>
        /// Returns a success flag and passes the details of the extracted documents out through
        /// docInfoList.
        /// </summary>
        bool ExtractAllStudentDocsWithInfo(int studentId, string savePath, DocumentExportFlags flags, bool isDMSAZip, out List<SimsDocument> docInfoList);
        void DeleteDocuments(int docID, int studentID, PersonType personType);

        string GetContactPhoneNumber(int personId);
        string GetPupilAdmissionYear(int pupilId);
        DataTable GetPupilContacts(int pupilId);
        PupilInformation GetPupilInformation(int pupilId);
        string GetPupilMobileNumber(int pupilId);
        string[] GetPersonEmailAddresses(int personId);
        string[] GetPupilEmailAddresses(int pupilId);
        /// <summary>
        /// The list is passed by ref, so an implementation can fill in the items and can also
        /// replace the list the caller holds.
        /// </summary>
        void LookupPupilIDs(ref List<PupilInformation> pupils);
        void LookupPupilIDs(ref List<PupilAndDocumentInfo> pupils);

        string GetGroupInfo();
        string[] GetGroupMembers(int groupId);

        void GetStudentXML();
        List<PupilInformation> GetStudentList();
        /// <summary>
        /// A SortedDictionary, so the filters enumerate in key order.
        /// </summary>
        SortedDictionary<string, AdvancedFilter> AdvancedFilters { get; set; }
        void GetAdvancedfilterValues();
        SortedDictionary<string, AdvancedFilter> ReturnAdvancedFilters();
        List<PupilInformation> GetFilteredStudentList(List<int> PupildIds, List<SelectedFilter> filters, bool AndOr);
    }
}

/*
 * Exercises the bridge plug-in only through its ISimsBridgeInterface contract. The SimsBridge
 * assembly is loaded by name and SimsBridge.Bridge is created by reflection, the way a host would
 * do it. Each test instance gets its own temporary folder holding a copy of school.xml, which
 * Initialize is given as its school data, and a one-line scan.txt that every attached document is
 * made from. Documents written in one test therefore never reach another, and Dispose removes the
 * folder. LogIn must come before any other bridge call. The first test instead runs two console
 * programs in-process through Run, capturing their output and exit code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using SimsBridgeInterface;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 131's SimsBridge plug-in, loaded as its host loads it, on a fresh copy of the SIMS stand-in's school
    /// (stubs/SIMS/school.xml) for each test; and its example, which logs in with what 085 stored.
    /// </summary>
    [Collection("SqlServer")]
    public class SimsBridgeTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own folder from
        /// the new GUID. The "N" format keeps hyphens out of the path.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "simsbridge-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The fixture argument is never read. Requesting it together with the collection attribute
        /// makes xUnit create the shared SqlServerFixture before any test of this class runs.
        /// </summary>
        public SimsBridgeTests(SqlServerFixture server)
        {
            Directory.CreateDirectory(dir);
            // school.xml is expected beside the test assembly. Each test works on its own copy, so
            // whatever the bridge writes to that file is discarded with the folder in Dispose.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "school.xml"), Path.Combine(dir, "school.xml"));
            // Tests that open or export a document compare what they read back with this exact
            // text.
            File.WriteAllText(Path.Combine(dir, "scan.txt"), "a scanned page");
        }

        public void Dispose()
        {
            // The delete is recursive because opened documents, exported files and an export
            // subfolder may have been added to the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The defaults are the account the example test stores. Passing another pair logs in as a
        /// user with fewer rights. A wrong password makes Initialize throw, so callers get either a
        /// logged-in bridge or an exception.
        /// </summary>
        ISimsBridgeInterface LogIn(string user = "dmsa", string password = "Scan2Sims!")
        {
            // The type is found by assembly and type name at run time, so only the interface is
            // needed at compile time.
            var bridge = (ISimsBridgeInterface)Activator.CreateInstance(Assembly.Load("SimsBridge").GetType("SimsBridge.Bridge"));
            bridge.Initialize(user, password, "127.0.0.1", Path.Combine(dir, "school.xml"));
            return bridge;
        }

        /// <summary>
        /// Fixes the note, the summary text "Report" and AppendingDate, so the stored summary
        /// becomes today's short date, a space, then "Report". sub is the id of a record inside the
        /// category, or -1 for the person's own record (PERSON). status defaults to OPEN; the tests
        /// pass CONF for a confidential document, which exports leave out unless asked for.
        /// </summary>
        void Attach(ISimsBridgeInterface bridge, int[] people, PersonType type, string category, int sub, string docType, string status = "OPEN")
        {
            bridge.AddDocuments(people, type, category, sub, docType, "a note", "Report", SummaryAppendOptions.AppendingDate, status,
                new[] { Path.Combine(dir, "scan.txt") });
        }

        /// <summary>
        /// Runs a program's entry point inside this process with Console.Out redirected to a
        /// StringWriter, and returns what the program printed. An int returned by Main becomes
        /// exitCode, and a void Main (null result) gives 0. The finally block restores the console
        /// even when the program throws, so later tests still write to the real output.
        /// </summary>
        static string Run(string assembly, out int exitCode, params string[] args)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // Main takes one string[] parameter, so args is wrapped in an object array.
                // Passing args alone would spread its elements as separate arguments.
                exitCode = Assembly.Load(assembly).EntryPoint.Invoke(null, new object[] { args }) as int? ?? 0;
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void ExampleLogsInWithTheCredentials085StoredAndIsRefusedAWrongPassword()
        {
            // The server is written in the host,port form; the port comes from SQLSERVER_PORT and
            // defaults to 1433.
            string server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433");
            int exitCode;
            // Stores the user and password on the server, and the example then reads them back to
            // log in. This exit code is overwritten by the next Run and is never checked.
            Run("InstallerTemporaryEncryption", out exitCode, "/cs:" + server, "/u:dmsa", "/p:Scan2Sims!");
            string output = Run("SimsBridgeExample", out exitCode, server, Path.Combine(dir, "scan.txt"), dir);
            Assert.Equal(0, exitCode);
            Assert.Contains("logged in as dmsa", output);
            // The example attaches a document and deletes it again, so it must end with none left.
            Assert.Contains("deleted; documents left: 0", output);

            // This stores a password that differs only in its last character, so the example's
            // login is refused and it exits with 1.
            Run("InstallerTemporaryEncryption", out exitCode, "/cs:" + server, "/u:dmsa", "/p:Scan2Sims?");
            output = Run("SimsBridgeExample", out exitCode, server, Path.Combine(dir, "scan.txt"), dir);
            Assert.Equal(1, exitCode);
            Assert.StartsWith("login refused for dmsa", output);
        }

        [Fact]
        public void SchoolInformationAndActiveSetupData()
        {
            ISimsBridgeInterface bridge = LogIn();
            Assert.Equal("Harbour Lane Academy", bridge.ReturnSchoolName());
            Assert.Equal("8014001", bridge.ReturnSchoolNumber());
            Assert.Equal(801, bridge.ReturnLeaId());
            // Only the logo's width is checked.
            Assert.Equal(16, bridge.ReturnSchoolLogo().Width);
            SimsSetupData setup = bridge.ReturnSetupData();
            Assert.Equal("Medical report", setup.DocumentTypes["MEDREP"]);
            // DocumentStatuses maps a code to its display name, so the code is found by searching
            // the values.
            Assert.Equal("CONF", setup.DocumentStatuses.First(s => s.Value == "Confidential").Key);
            // The keys must come in this order, which is not alphabetical, so the file's order is
            // kept.
            Assert.Equal(new[] { "Red House", "Blue House" }, setup.HouseGroups.Keys);
            Assert.Equal("7", setup.YearGroups["Year 7"].ShortName);
        }

        [Fact]
        public void PupilsAndStaffByStatusAndAdvancedFilters()
        {
            ISimsBridgeInterface bridge = LogIn();
            // An empty status string returns three pupils ordered by id, with the id as a string
            // in column 0.
            DataTable pupils = bridge.GetPupils("");
            Assert.Equal(new[] { "1001", "1002", "1003" }, pupils.Rows.Cast<DataRow>().Select(r => (string)r[0]));
            // The whole first row is compared, which pins the column order that callers read by
            // index.
            Assert.Equal(new object[] { "1001", "Archer", "Millie", "001001", "7A", "Year 7", "Red House" }, pupils.Rows[0].ItemArray);
            Assert.Equal("Dunn", bridge.GetPupils("Leavers").Rows.Cast<DataRow>().Single()[1]);
            Assert.Equal(new[] { "Smith", "Patel" }, bridge.GetStaff().Rows.Cast<DataRow>().Select(r => (string)r[1]));
            // With an argument, GetStaff returns a single row that is not in the two-row list of
            // the parameterless call.
            Assert.Equal("Grey", bridge.GetStaff(2).Rows.Cast<DataRow>().Single()[1]);

            // This is called only for its effect. The filter definitions it loads are then read
            // with ReturnAdvancedFilters.
            bridge.GetAdvancedfilterValues();
            // PossibleValues maps a display name to the code stored for it.
            Assert.Equal("60", bridge.ReturnAdvancedFilters()["Ethnicity"].PossibleValues["White - British"]);
            var ids = new List<int> { 1001, 1002, 1003 };
            var onFreeMeals = new SelectedFilter { Name = "FSM", Comparison = FilterComparison.Current };
            var male = new SelectedFilter { Name = "Gender", Comparison = FilterComparison.Equal, Value = "Male" };
            var female = new SelectedFilter { Name = "Gender", Comparison = FilterComparison.Equal, Value = "Female" };
            // With true, every filter must hold: only one pupil is both male and matches FSM.
            Assert.Equal(new[] { 1002 }, bridge.GetFilteredStudentList(ids, new List<SelectedFilter> { male, onFreeMeals }, true).Select(p => p.PersonID));
            // No female pupil matches FSM, so the all-filters result is empty.
            Assert.Empty(bridge.GetFilteredStudentList(ids, new List<SelectedFilter> { female, onFreeMeals }, true));
            // With false, the same pair no longer has to hold together, and all three ids come
            // back in input order.
            Assert.Equal(new[] { 1001, 1002, 1003 },
                bridge.GetFilteredStudentList(ids, new List<SelectedFilter> { female, onFreeMeals }, false).Select(p => p.PersonID));
        }

        [Fact]
        public void DocumentCategoriesFollowThePupilsRecordsAndTheUsersRights()
        {
            ISimsBridgeInterface bridge = LogIn();
            // The first user sees fourteen category codes for this pupil, in a fixed order that
            // the test pins down.
            string[] categories = bridge.GetPupilDocumentCatagories(new[] { "1001" }).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
            Assert.Equal(new[] { "STUDMED", "PERSON", "SENFDESC", "STUDMEDCND", "STUDMEDEVT", "EXCLUSION", "BEHAVIOUR", "ACHIEVE",
                                 "SENREVW", "SENSTMT", "SENPROV", "SENEVENT", "SENGIFTEVENT", "SENGIFTPROV" }, categories);
            // A pupil with fewer records gets only three categories.
            Assert.Equal(3, bridge.GetPupilDocumentCatagories(new[] { "1002" }).Rows.Count);
            // Sub-categories are the pupil's individual records in one category: here a single
            // condition with id "101" whose description starts with its name.
            DataRow condition = bridge.GetPupilSubDocumentCatagories(1001, "STUDMEDCND").Rows.Cast<DataRow>().Single();
            Assert.Equal("101", condition[0]);
            Assert.StartsWith("Asthma", (string)condition[1]);

            // The same pupil seen by the lesser user also gives only three categories, so rights
            // narrow the list as well as records do.
            Assert.Equal(3, LogIn("office", "office-1").GetPupilDocumentCatagories(new[] { "1001" }).Rows.Count);
        }

        [Fact]
        public void UsersRightsDecideWhatIsAvailable()
        {
            ISimsBridgeInterface bridge = LogIn("office", "office-1");
            Assert.True(bridge.IsStudentsAvailable(true));
            Assert.True(bridge.CanSeeStudentDocuments());
            Assert.False(bridge.CanSeeStudentMedical());
            Assert.True(bridge.IsStaffAvailable(false));
            // For this user, IsStaffAvailable returns true when called with false and false when
            // called with true.
            Assert.False(bridge.IsStaffAvailable(true));
            Assert.False(bridge.CanSeeStaffDocuments());
            // The password check is case-sensitive. One capital letter makes Initialize throw the
            // bridge's own error type, not a plain Exception.
            Assert.Throws<SIMS.Entities.Error>(() => LogIn("office", "Office-1"));
        }

        [Fact]
        public void AttachesADocumentToEachPupilAndToARecord()
        {
            ISimsBridgeInterface bridge = LogIn();
            // One call attaches a separate document to each person listed.
            Attach(bridge, new[] { 1001, 1002 }, PersonType.Student, "PERSON", -1, "LETTER");
            // 162 is passed as the record id inside SENGIFTPROV, so this document is tied to that
            // record rather than to the person.
            Attach(bridge, new[] { 1001 }, PersonType.Student, "SENGIFTPROV", 162, "SENREP");

            List<SimsDocument> documents = bridge.GetSpecificUserDocs(1001, PersonType.Student);
            Assert.Equal(new[] { "LETTER", "SENREP" }, documents.Select(d => d.DocumentType));
            // This is the AppendingDate result built by Attach, compared using the current
            // culture's short date.
            Assert.Equal(DateTime.Now.ToString("d") + " Report", documents[0].Summary);
            // The creator id is stored with the document and differs from the pupil's id.
            Assert.Equal(3002, documents[0].CreatedByID);
            // Person.Name is given as surname, comma, forename, and its forename is not the one
            // the pupil list shows.
            Assert.Equal("Archer, Amelia", documents[0].Person.Name);
            Assert.Single(bridge.GetSpecificUserDocs(1002, PersonType.Student));

            // An unknown document type makes the save fail. Assert.Throws requires exactly
            // Exception, so a subclass would also fail this test; the message ends with a fixed
            // suffix.
            var unknownType = Assert.Throws<Exception>(() => Attach(bridge, new[] { 1002 }, PersonType.Student, "PERSON", -1, "NOSUCH"));
            Assert.EndsWith(" - Error when trying to save document", unknownType.Message);
            // Attaching to staff needs a right the lesser user lacks, and the error message
            // mentions permission.
            var noRight = Assert.Throws<Exception>(() => Attach(LogIn("office", "office-1"), new[] { 3001 }, PersonType.Staff, "PERSON", -1, "LETTER"));
            Assert.Contains("permission", noRight.Message);
        }

        [Fact]
        public void ListsOpensExportsAndDeletesAPersonsDocuments()
        {
            ISimsBridgeInterface bridge = LogIn();
            Attach(bridge, new[] { 1001 }, PersonType.Student, "PERSON", -1, "GENERAL");
            Attach(bridge, new[] { 1001 }, PersonType.Student, "PERSON", -1, "LETTER", "CONF");
            Attach(bridge, new[] { 3001 }, PersonType.Staff, "PERSON", -1, "LETTER");
            // Uses the overload that takes the person type as an int.
            List<SimsDocument> documents = bridge.GetSpecificUserDocs(1001, (int)PersonType.Student);
            // Status joins the person's status flags with commas.
            Assert.Equal("Current,On Roll,Ever On Roll", documents[0].Person.Status);

            string fileName;
            // The folder is passed with a trailing slash. The written file's name comes back
            // through fileName, relative to that folder, and the file holds the scanned text.
            Assert.True(bridge.OpenDocument(1001, documents[1].ID, dir + "/", PersonType.Student, out fileName));
            Assert.Equal("a scanned page", File.ReadAllText(Path.Combine(dir, fileName)));
            SimsDocument staffDocument = bridge.GetSpecificUserDocs(3001, PersonType.Staff).Single();
            Assert.Equal("Mr Smith", staffDocument.Person.Name);
            // The person type can also be given as a string.
            Assert.True(bridge.OpenDocument(3001, staffDocument.ID, dir + "/", "Staff", out fileName));
            // A staff document's id under a pupil's id returns false instead of opening, so a
            // document is only opened for its owner.
            Assert.False(bridge.OpenDocument(1001, staffDocument.ID, dir + "/", "Student", out fileName));

            string export = Path.Combine(dir, "export");
            Directory.CreateDirectory(export);
            List<SimsDocument> exported;
            // IncludeNotes alone leaves out the confidential letter. Only the first document is
            // exported, with its summary empty, as one file named by its id.
            bridge.ExtractAllStudentDocsWithInfo(1001, export, DocumentExportFlags.IncludeNotes, true, out exported);
            Assert.Equal(documents[0].ID, exported.Single().ID);
            Assert.Equal("", exported[0].Summary);
            Assert.Equal(new[] { documents[0].ID.ToString() }, Directory.GetFiles(export).Select(Path.GetFileName));
            // With ConfidentialDocs, the confidential letter is exported too and both documents
            // come back.
            bridge.ExtractAllStudentDocsWithInfo(1001, export, DocumentExportFlags.ConfidentialDocs, true, out exported);
            Assert.Equal(2, exported.Count);

            // After the first document is deleted, only the confidential one remains, both for the
            // pupil and in the school-wide pupil summary. The staff summary still holds the staff
            // document.
            bridge.DeleteDocuments(documents[0].ID, 1001, PersonType.Student);
            Assert.Equal(documents[1].ID, bridge.GetSpecificUserDocs(1001, PersonType.Student).Single().ID);
            Assert.Equal(new[] { documents[1].ID }, bridge.GetStudentDocumentsSummary().Select(d => d.ID));
            Assert.Equal("Mr Smith", bridge.GetStaffDocumentsSummary().Single().Person.Name);
        }

        [Fact]
        public void PupilDetailsContactsAndGroups()
        {
            ISimsBridgeInterface bridge = LogIn();
            PupilInformation pupil = bridge.GetPupilInformation(1001);
            Assert.Equal("A801400110001", pupil.UPN);
            Assert.Equal("Red House", pupil.HouseGroup);
            Assert.Equal("2023", pupil.YearOfEntry);
            Assert.Equal("07700 900101", pupil.MobileNumber);
            Assert.Equal("millie.archer@example.org", pupil.HomeEmail);
            Assert.Equal("PH1 2QS", pupil.PostCode);

            // The pupil has a single contact row. Only its first ten columns are compared, so
            // later columns can change without breaking the test.
            DataRow contact = bridge.GetPupilContacts(1001).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "Sarah", "Archer", "Mrs", "sarah.archer@example.org", "", "", "2001", "07700 900201", "1", "1" },
                contact.ItemArray.Take(10));
            // The number returned is the mobile shown in that contact row.
            Assert.Equal("07700 900201", bridge.GetContactPhoneNumber(1001));
            Assert.Equal(new[] { "tomasz.baker@example.org" }, bridge.GetPersonEmailAddresses(1002));
            Assert.Contains("<Description>Chess Club</Description>", bridge.GetGroupInfo());
            // Members come back as id strings.
            Assert.Equal(new[] { "1001", "1003" }, bridge.GetGroupMembers(50));

            // The pupil is described only by UPN, names, gender and birth date. LookupPupilIDs
            // fills in PersonID in place through the ref list.
            var matched = new List<PupilInformation> { new PupilInformation { UPN = "A801400110003", Surname = "Cole", Forename = "Chloe", Gender = "Female",
                                                                              DateOfBirth = new DateTime(2012, 7, 30) } };
            bridge.LookupPupilIDs(ref matched);
            Assert.Equal(1003, matched[0].PersonID);
        }
    }
}

/*
 * Reads two stored credentials from the Params table on the SQL Server named in the first
 * argument, decrypts the password and passes both to the plug-in's Initialize. It then drives the
 * plug-in through one fixed sequence of calls and prints every result. Pupil ids from the first
 * browse feed all later steps, and the first id is used for categories, documents, details and
 * contacts. The second argument is the file to attach, and the third is the folder where documents
 * are opened and exported. Exit code 1 means no stored credentials or a refused login, and any
 * later failure ends as an unhandled exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using SimsBridgeInterface;

namespace SimsBridgeExample
{
    // The scan-to-SIMS host's part in short, for 131's SimsBridge plug-in: it reads the SIMS user and password that
    // 085 (InstallerTemporaryEncryption) stored in BITS_ScanToSIMS.dbo.Params, loads the plug-in, logs in to the SIMS
    // database this machine is set to (the stand-in of stubs/SIMS: $SIMS_SCHOOL, else school.xml beside the program)
    // and runs the plug-in's jobs on the first pupil of the browse, printing what they give.
    // Usage: SimsBridgeExample.exe <SQL server> <document to attach> <folder for opened documents>
    class Program
    {
        // The key that 085 encrypts the password with (AES-128-CBC, zero IV, the key's first 16 bytes).
        const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        static int Main(string[] args)
        {
            string user, password;
            // Both parameters are read while this connection is open, and it is closed again
            // before the plug-in is loaded, so nothing below needs the database.
            using (var con = new SqlConnection("Data Source=" + args[0] + ";Initial Catalog=BITS_ScanToSIMS;Persist Security Info=True;" +
                                               "User ID=BITS_ScanToSIMSUser;Password=DB_PASSWORD_PLACEHOLDER"))
            {
                con.Open();
                user = Param(con, "SimsUser");
                password = Param(con, "SimsPass");
            }
            // A missing row for either name makes Param return null, and the program stops here
            // with exit code 1 before any plug-in is loaded.
            if (user == null || password == null)
            {
                Console.WriteLine("no SIMS user stored in BITS_ScanToSIMS.dbo.Params");
                return 1;
            }

            // The plug-in is found by assembly name, and the first concrete class implementing the
            // bridge interface is created through its parameterless constructor; if no such class
            // exists, First throws and the program ends unhandled.
            Assembly plugIn = Assembly.Load("SimsBridge");
            var bridge = (ISimsBridgeInterface)Activator.CreateInstance(
                plugIn.GetTypes().First(t => typeof(ISimsBridgeInterface).IsAssignableFrom(t) && !t.IsInterface));
            try
            {
                // Decrypt runs inside the try, so a password that is not valid base64 or fails to
                // decrypt is reported the same way as a login the plug-in refuses.
                bridge.Initialize(user, Decrypt(password));
            }
            catch (Exception e)
            {
                Console.WriteLine("login refused for " + user + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("logged in as " + user);

            // School information and setup data.
            var logo = bridge.ReturnSchoolLogo();
            // A missing logo prints as "none" instead of its width x height.
            Console.WriteLine("school {0} {1} ({2}), LEA {3} ({4}), head teacher {5}, logo {6}", bridge.ReturnSchoolId(), bridge.ReturnSchoolName(),
                bridge.ReturnSchoolNumber(), bridge.ReturnLeaId(), bridge.ReturnLeaNumber(), bridge.ReturnHeadTeacher(), logo == null ? "none" : logo.Width + "x" + logo.Height);
            SimsSetupData setup = bridge.ReturnSetupData();
            Console.WriteLine("document types: " + string.Join(", ", setup.DocumentTypes.Select(t => t.Key + "=" + t.Value)));
            Console.WriteLine("document statuses: " + string.Join(", ", setup.DocumentStatuses.Select(t => t.Key + "=" + t.Value)));
            Console.WriteLine("houses: {0}; registration groups: {1}; year groups: {2}", string.Join(", ", setup.HouseGroups.Keys),
                string.Join(", ", setup.RegistrationGroups.Keys), string.Join(", ", setup.YearGroups.Keys));

            // Pupils and staff, with the plug-in's filters.
            DataTable pupils = bridge.GetPupils("");
            Print("pupils", pupils);
            Print("leavers", bridge.GetPupils("Leavers"));
            Print("staff", bridge.GetStaff());
            Print("staff who left", bridge.GetStaff(2));
            bridge.GetAdvancedfilterValues();
            // Filter values are fetched before the filters are listed, and only filters with at
            // least one possible value are printed.
            foreach (var filter in bridge.ReturnAdvancedFilters().Where(f => f.Value.PossibleValues.Count > 0))
                Console.WriteLine("filter {0}: {1}", filter.Value.Name, string.Join(", ", filter.Value.PossibleValues.Keys));
            // Column 0 of each pupil row must be a string holding an integer id; a non-string cell
            // fails the cast and a non-numeric one fails int.Parse.
            List<int> ids = pupils.Rows.Cast<DataRow>().Select(r => int.Parse((string)r[0])).ToList();
            // Keeps only pupils whose Gender filter equals Female, chosen from the full id list of
            // the browse.
            var female = new SelectedFilter { Name = "Gender", Comparison = FilterComparison.Equal, Value = "Female" };
            Console.WriteLine("female pupils: " + string.Join(", ", bridge.GetFilteredStudentList(ids, new List<SelectedFilter> { female }, true)
                .Select(p => p.Forename + " " + p.Surname)));

            // Document categories of the first pupil.
            int pupil = ids[0];
            // The plug-in takes the pupil id as a string here; ids[0] just above throws when the
            // browse returned no pupils.
            foreach (DataRow category in bridge.GetPupilDocumentCatagories(new[] { pupil.ToString() }).Rows)
            {
                Console.WriteLine("category {0}: {1}", category[0], category[1]);
                // A value of "1" in column 2 marks a category with subcategories, which are then
                // fetched by the category id in column 0.
                if ((string)category[2] == "1")
                    foreach (DataRow sub in bridge.GetPupilSubDocumentCatagories(pupil, (string)category[0]).Rows)
                        Console.WriteLine("  {0}: {1}", sub[0], sub[1]);
            }

            // Attach the document, then list, open, export and delete the pupil's documents.
            bridge.AddDocuments(new[] { pupil }, PersonType.Student, "PERSON", -1, setup.DocumentTypes.Keys.First(), "Attached by the example",
                "Scanned document", SummaryAppendOptions.AppendingDate, setup.DocumentStatuses.Keys.First(), new[] { args[1] });
            // The document just added used the first document-type key and the first
            // document-status key from the setup data.
            Console.WriteLine("attached " + args[1] + " to pupil " + pupil);
            List<SimsDocument> documents = bridge.GetSpecificUserDocs(pupil, PersonType.Student);
            foreach (SimsDocument d in documents)
                Console.WriteLine("document {0} of {1} ({2}): {3} [{4}, {5}] {6}, by {7}", d.ID, d.Person.Name, d.Person.Status, d.Summary,
                    d.DocumentType, d.DocumentStatus, d.AttachmentName, d.CreatedByID);
            // All trailing slashes are removed and exactly one is added, so "C:/out" and
            // "C:/out//" both become "C:/out/"; the export subfolder sits beside the opened files,
            // and creating it again when it exists does nothing.
            string folder = args[2].TrimEnd('/') + "/", fileName;
            Directory.CreateDirectory(folder + "export");
            // OpenDocument reports success and gives the file name relative to the folder, so the
            // printed size is read from the folder plus that name; failed opens print nothing.
            foreach (SimsDocument d in documents)
                if (bridge.OpenDocument(pupil, d.ID, folder, PersonType.Student, out fileName))
                    Console.WriteLine("opened document {0} as {1} ({2} bytes)", d.ID, folder + fileName, new FileInfo(folder + fileName).Length);
            List<SimsDocument> exported;
            bridge.ExtractAllStudentDocsWithInfo(pupil, folder + "export", DocumentExportFlags.IncludeDescription | DocumentExportFlags.IncludeNotes,
                true, out exported);
            Console.WriteLine("exported documents " + string.Join(", ", exported.Select(d => d.ID)) + " to " + folder + "export");
            // Every document from the earlier listing is deleted, not only the one attached above,
            // so the count printed next is whatever the plug-in still returns afterwards.
            foreach (SimsDocument d in documents)
                bridge.DeleteDocuments(d.ID, pupil, PersonType.Student);
            Console.WriteLine("deleted; documents left: " + bridge.GetSpecificUserDocs(pupil, PersonType.Student).Count);

            // The pupil's details, contacts and the school's groups.
            PupilInformation info = bridge.GetPupilInformation(pupil);
            // Date of birth is printed as year-month-day, for example 2010-09-01.
            Console.WriteLine("pupil {0}: {1} {2}, UPN {3}, {4} / {5} / {6}, born {7:yyyy-MM-dd}, entered {8}, mobile {9}, e-mail {10}, {11} {12}, {13} {14}",
                pupil, info.Forename, info.Surname, info.UPN, info.RegGroup, info.YearGroup, info.HouseGroup, info.DateOfBirth, info.YearOfEntry,
                info.MobileNumber, info.HomeEmail, info.HouseNumber, info.Street, info.Town, info.PostCode);
            // Contact cells are read by position: cell 9 is printed as priority, 7 as mobile, 3 as
            // e-mail and 8 as correspondence.
            foreach (DataRow contact in bridge.GetPupilContacts(pupil).Rows)
                Console.WriteLine("contact {0} {1} {2} {3}: priority {4}, mobile {5}, e-mail {6}, correspondence {7}", contact[6], contact[2], contact[0],
                    contact[1], contact[9], contact[7], contact[3], contact[8]);
            Console.WriteLine("phone for correspondence: " + bridge.GetContactPhoneNumber(pupil));
            Console.WriteLine("contacts' e-mails: " + string.Join(", ", bridge.GetPersonEmailAddresses(pupil)));
            // The group info is parsed as XML whose root holds Group elements; each one needs a
            // Description and a numeric BaseGroupID, which is parsed and passed to
            // GetGroupMembers.
            foreach (XElement group in XElement.Parse(bridge.GetGroupInfo()).Elements("Group"))
                Console.WriteLine("group {0}: members {1}", group.Element("Description").Value,
                    string.Join(", ", bridge.GetGroupMembers(int.Parse(group.Element("BaseGroupID").Value))));
            // Zero marks a run that reached the end; only the two early checks return 1.
            return 0;
        }

        // 085 adds a row at each run; the last one counts.
        static string Param(SqlConnection con, string name)
        {
            // The name goes in as a parameter, and the loop keeps overwriting value, so the result
            // is the last row the reader returns, or null when there is none.
            var cmd = new SqlCommand("SELECT Value FROM [BITS_ScanToSIMS].[dbo].[Params] WHERE Name = @name", con);
            cmd.Parameters.AddWithValue("@name", name);
            string value = null;
            using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    value = reader.GetString(0);
            return value;
        }

        static string Decrypt(string base64)
        {
            // The key is the UTF-8 bytes of the constant, cut or zero-padded to 16 bytes: a
            // 10-byte key leaves bytes 10 to 15 as zero, and a 20-byte key loses its last 4.
            byte[] key = new byte[16];
            byte[] given = Encoding.UTF8.GetBytes(EncryptionKey);
            Array.Copy(given, key, Math.Min(given.Length, key.Length));
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[16];
                // Aes.Create defaults to CBC with PKCS7 padding, so the decoded data must be a
                // multiple of 16 bytes long, and a wrong key usually shows up as a padding error
                // from TransformFinalBlock.
                byte[] data = Convert.FromBase64String(base64);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Each row is printed as its cells joined by " | " and indented two spaces; an empty table
        /// prints only the title line.
        /// </summary>
        static void Print(string title, DataTable table)
        {
            Console.WriteLine(title + ":");
            foreach (DataRow row in table.Rows)
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
        }
    }
}

/*
 * Connects an outside caller to the school system behind ISimsBridgeInterface. Initialize logs in
 * and sets shared state on the static SIMS.Entities.Cache, and most members then call cache
 * look-ups or short-lived SIMS.Processes objects. Browse methods return DataTables whose columns
 * are named "0", "1" and so on, so callers read values by position. Document methods find or
 * attach files through a DocumentLinkedEntity that is wrapped in ManageEntityDocuments. Student
 * filtering parses the XML from TPPersonStudent and TPGroupManagement and depends on the
 * AdvancedFilters dictionary, which Initialize creates and GetAdvancedfilterValues fills.
 * Permission methods ask Cache.InformationDomains whether the logged-in user may view or update a
 * domain.
 */
using System;
using System.Collections.Generic;
using SIMS.Entities;
using SIMS.Processes;
using System.IO;
using System.Data;
using SimsBridgeInterface;

using Error = SIMS.Entities.Error;


namespace SimsBridge
{
    /// <summary>
    /// Initialize must run before the other members. It creates the AdvancedFilters dictionary that
    /// BuildAdvancedFilterList and ReturnAdvancedFilters use, and it sets the login-related flags
    /// on the static cache. Those flags are process-wide, so a second Bridge in the same process
    /// shares them.
    /// </summary>
    public class Bridge : ISimsBridgeInterface
    {
        /// <summary>
        /// Login process for this bridge. Each call to Initialize replaces it with a new one.
        /// </summary>
        private Login loginprocess;
        /// <summary>
        /// Database signature from GetDatabaseSignature. Initialize passes it back into Init, and
        /// nothing else in the class reads it.
        /// </summary>
        private int signature;

        /// <summary>
        /// Sets up a session. The order is: pick the connection, get the signature, run Init with
        /// it, then set the database mode, the third-party flag and the document caches, and
        /// finally create an empty filter dictionary.
        /// </summary>
        public void Initialize(string userName, string password, string server = null, string database = null)
        {
            // The explicit server and database are used only when both are non-empty. If either is
            // null or empty, the parameterless Login is used and the other value is ignored.
            if(!String.IsNullOrEmpty(server) && !String.IsNullOrEmpty(database))
                loginprocess = new Login(server, database);
            else
                loginprocess = new Login();

            // The signature has to be fetched before Init because Init takes it as its first
            // argument. The "ATW" and true arguments are the same on every login.
            signature = loginprocess.GetDatabaseSignature(userName, password, "ATW", true);

            loginprocess.Init(signature, userName, password);

            // DatabaseMode is built with false and stored on the current database in the static
            // cache, so it applies to every later call in the process.
            DatabaseMode db = new SIMS.Entities.DatabaseMode(false);
            Cache.CurrentDatabase.DatabaseMode = db;

            // Marks the static cache as a third-party login for everything that runs after this
            // point.
            Cache.ThirdPartyLogin = true;

            SIMS.Processes.DocManagementCache docManCache = new SIMS.Processes.DocManagementCache();
            DocumentServers serverCache = new DocumentServers();

            SIMS.Processes.DocManagementCache.Populate();//Need this to retreive documents

            // Creates the empty filter dictionary. BuildAdvancedFilterList calls Clear and Add on
            // it, so GetAdvancedfilterValues throws NullReferenceException if Initialize has not
            // run. Calling Initialize again replaces the dictionary and drops any values collected
            // earlier.
            AdvancedFilters = new SortedDictionary<string, SimsBridgeInterface.AdvancedFilter>();

        }

        /// <summary>
        /// This and the next five accessors read directly from Cache.CurrentSchool and load nothing
        /// themselves. They return whatever school the static cache holds when they are called.
        /// </summary>
        public int ReturnSchoolId()
        {
            return (SIMS.Entities.Cache.CurrentSchool.SchoolId);
        }

        public int ReturnLeaId()
        {
            return (SIMS.Entities.Cache.CurrentSchool.LEAId);
        }

        public string ReturnSchoolName()
        {
            return (SIMS.Entities.Cache.CurrentSchool.SchoolName);
        }

        public string ReturnSchoolNumber()
        {
            return (SIMS.Entities.Cache.CurrentSchool.SchoolNumber);
        }

        public string ReturnLeaNumber()
        {
            return (SIMS.Entities.Cache.CurrentSchool.LEANumber);
        }

        public string ReturnHeadTeacher()
        {
            return (SIMS.Entities.Cache.CurrentSchool.HeadTeacher);
        }

        /// <summary>
        /// Loads the home school record for the cached school id, using the fixed "SCH:HOME"
        /// argument, and returns its Logo. The record is loaded again on every call.
        /// </summary>
        public System.Drawing.Image ReturnSchoolLogo()
        {
            SIMS.Processes.MaintainHomeSchool schoolStudentClass = new SIMS.Processes.MaintainHomeSchool();
            schoolStudentClass.Load(this.ReturnSchoolId(), true, "SCH:HOME");
            System.Drawing.Image schoolImage = schoolStudentClass.HomeSchool.Logo;
            return (schoolImage);
        }

        /// <summary>
        /// Collects lookup lists for a caller's setup. Document types and statuses are keyed by
        /// code; houses, registration groups and year groups are keyed by description. Every
        /// dictionary is filled with Add, so two entries with the same key make the whole method
        /// throw ArgumentException.
        /// </summary>
        public SimsSetupData ReturnSetupData()
        {
            SimsSetupData setupData = new SimsSetupData();

            Dictionary<string, string> documentTypes = new Dictionary<string, string>();
            AbstractCollection docTypes = SIMS.Entities.DocManagementCache.GetDocumentTypes();

            // The foreach casts each item of the untyped collection to DocumentType. An item of
            // any other type throws InvalidCastException.
            foreach (DocumentType doc in docTypes)
            {
                documentTypes.Add(doc.Code, doc.Description);
            }

            setupData.DocumentTypes = documentTypes;

            // The variable is pointed at a new dictionary. The document-type dictionary already
            // stored in setupData is not changed.
            documentTypes = new Dictionary<string, string>();
            foreach(DocumentStatus status in SIMS.Entities.DocManagementCache.DocumentStatuss)
            {
                documentTypes.Add(status.Code, status.Description);
            }

            setupData.DocumentStatuses = documentTypes;

            Dictionary<string, DescriptionsClass> groups = new Dictionary<string, DescriptionsClass>();

            // One StudentBrowseProcess supplies the houses, registration groups and year groups
            // read below.
            StudentBrowseProcess studentProcess = new StudentBrowseProcess();

            foreach(House house in studentProcess.Houses)
            {
                // A group is kept only when its Active code equals "A", ignoring case. The value
                // holds both the short name and the description. Two active houses with the same
                // description would collide on the key and throw.
                if (house.Active.Equals("A", StringComparison.OrdinalIgnoreCase))
                    groups.Add(house.Description, new DescriptionsClass(house.ShortName, house.Description));
            }
            setupData.HouseGroups = groups;

            groups = new Dictionary<string,DescriptionsClass>();
            // Uses the same rule as houses: active only, keyed by description, so a repeated
            // description throws.
            foreach (RegistrationGroup reg in studentProcess.RegistrationGroups)
            {
                if (reg.Active.Equals("A", StringComparison.OrdinalIgnoreCase))
                    groups.Add(reg.Description, new DescriptionsClass(reg.ShortName, reg.Description));
            }

            setupData.RegistrationGroups = groups;

            groups = new Dictionary<string, DescriptionsClass>();
            // Uses the same rule again for year groups. Each of the three lists gets its own new
            // dictionary before it is filled.
            foreach (YearGroup year in studentProcess.YearGroups)
            {
                if (year.Active.Equals("A", StringComparison.OrdinalIgnoreCase))
                    groups.Add(year.Description, new DescriptionsClass(year.ShortName, year.Description));
            }
            setupData.YearGroups = groups;
            return (setupData);
        }

        /// <summary>
        /// Returns true when the user holds the permission on any one of five student domains:
        /// medical, exclusions, SEN, behaviour or the general Student domain. The checks run in
        /// that order and stop at the first one that passes. writable chooses UpdatePermitted;
        /// otherwise ViewPermitted is used.
        /// </summary>
        public bool IsStudentsAvailable(bool writable)
        {
            if (!writable)
            {
                // Each else-if below is reached only after the previous domain is refused. The
                // final else returns false only when all five are refused.
                if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentMedicalInformation))
                    return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentExclusions))
                        return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentSenOgsMain))
                        return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentBehaviour))
                        return (true);
                    else
                        if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Student))
                            return (true);
                else
                            return (false);
            }
            else
            {
                // Same chain using UpdatePermitted. A user who can view every student domain but
                // update none gets false here.
                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentMedicalInformation))
                    return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentExclusions))
                        return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentSenOgsMain))
                        return (true);
                else
                    if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentBehaviour))
                        return (true);
                    else
                        if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.Student))
                            return (true);
                else
                            return (false);
            }
        }

        /// <summary>
        /// Checks one domain. writable chooses the update permission, otherwise view. Falling
        /// through either branch returns false.
        /// </summary>
        public bool IsContactsAvailable(bool writable)
        {
            if (writable)
            {
                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.Contact))
                    return (true);
            }
            else
            {
                if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Contact))
                    return (true);
            }
            return (false);
        }

        /// <summary>
        /// Same pattern as the contact check, applied to the Agent domain.
        /// </summary>
        public bool IsAgentsAvailable(bool writable)
        {
            if (writable)
            {
                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.Agent))
                    return (true);
            }
            else
            {
                if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Agent))
                    return (true);
            }
            return (false);
        }

        /// <summary>
        /// Same pattern, applied to the StaffUser domain.
        /// </summary>
        public bool IsStaffAvailable(bool writable)
        {
            if(writable)
            {
                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StaffUser))
                    return (true);
            }
            else
            {
                if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StaffUser))
                    return (true);
            }
            return (false);
        }

        /// <summary>
        /// Returns every agent found by a browse with wildcard name arguments, an empty string and
        /// a new blank Agency, as of the current time. Columns "0" to "3" hold person id, trimmed
        /// surname, forename and title description.
        /// </summary>
        public DataTable GetAgents()
        {
            DataTable agentsTable = new DataTable();
            // Columns.Add with only a name creates string columns. Every cell, the person id
            // included, is therefore stored as text, and callers must read the cells by index in
            // this order.
            for (int j = 0; j < 4; j++)
            {
                agentsTable.Columns.Add(j.ToString());
            }
            SIMS.Processes.BrowseAgent agentBrowser = new SIMS.Processes.BrowseAgent();
            agentBrowser.Browse(SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, "", SIMS.Entities.Cache.WildcardAny, new SIMS.Entities.Agency(), false, DateTime.Now);
            foreach (AgentSummary agent in agentBrowser.Agents)
            {
                Object[] values = new Object[4];
                values[0] = agent.PersonID;
                // Surname is trimmed and forename is not. A null surname throws
                // NullReferenceException on the Trim call.
                values[1] = agent.Surname.Trim();
                values[2] = agent.Forename;
                // When there is no title, slot 3 stays null, so the row's title cell is left
                // empty.
                if (agent.Title != null)
                    values[3] = agent.Title.Description;

                agentsTable.Rows.Add(values);
            }
            return (agentsTable);
        }

        /// <summary>
        /// Builds the same four-column layout as GetAgents, filled from a contact search with
        /// wildcards in all four arguments.
        /// </summary>
        public DataTable GetContacts()
        {
            DataTable contactTable = new DataTable();
            for (int j = 0; j < 4; j++)
            {
                contactTable.Columns.Add(j.ToString());
            }
            SIMS.Processes.BrowseContacts contactBrowser = new SIMS.Processes.BrowseContacts();
            // All four search criteria are the wildcard, so every contact the search returns is
            // listed.
            contactBrowser.Search(SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny);
            foreach (ContactSummary contact in contactBrowser.ContactSummarys)
            {
                Object[] values = new Object[4];
                values[0] = contact.PersonID;
                values[1] = contact.Surname.Trim();
                values[2] = contact.Forename;
                // An agent or contact without a title leaves column 3 empty rather than holding an
                // empty string.
                if (contact.Title != null)
                    values[3] = contact.Title.Description;

                contactTable.Rows.Add(values);
            }
            return (contactTable);
        }

        /// <summary>
        /// Builds a five-column staff table: person id, trimmed surname, forename, title and
        /// employee code. The browse uses EmployeeFilter.Staff, wildcards for every text criterion,
        /// and the current time.
        /// </summary>
        public DataTable GetStaff()
        {
            DataTable staffTable = new DataTable();
            for (int j = 0; j < 5; j++)
            {
                staffTable.Columns.Add(j.ToString());
            }
            BrowseEmployee staffBrowser = new BrowseEmployee();
            staffBrowser.Load(EmployeeFilter.Staff, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, false, DateTime.Now);
            foreach (EmployeeSummary staff in staffBrowser.Employees)
            {
                Object[] values = new Object[5];
                values[0] = staff.PersonID;
                values[1] = staff.Surname.Trim();
                values[2] = staff.Forename;
                if (staff.Title != null)
                    values[3] = staff.Title;

                values[4] = staff.EmployeeCode;

                staffTable.Rows.Add(values);
            }
            return (staffTable);
        }

        /// <summary>
        /// Builds the same table as GetStaff() but lets the caller choose the EmployeeFilter by its
        /// integer value. The enum cast accepts any int without a range check, so an undefined
        /// value is passed straight to BrowseEmployee.
        /// </summary>
        public DataTable GetStaff(int filter)
        {
            DataTable staffTable = new DataTable();
            for (int j = 0; j < 5; j++)
            {
                staffTable.Columns.Add(j.ToString());
            }
            BrowseEmployee staffBrowser = new BrowseEmployee();
            staffBrowser.Load((EmployeeFilter)filter, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, false, DateTime.Now);
            foreach (EmployeeSummary staff in staffBrowser.Employees)
            {
                Object[] values = new Object[5];
                values[0] = staff.PersonID;
                values[1] = staff.Surname.Trim();
                values[2] = staff.Forename;
                if (staff.Title != null)
                    values[3] = staff.Title;

                values[4] = staff.EmployeeCode;

                staffTable.Rows.Add(values);
            }
            return (staffTable);
        }

        /// <summary>
        /// Returns one row per student with the given status as of now. Columns 0 to 6 are person
        /// id, surname, chosen name or forename, admission number, registration group, year group
        /// and house descriptions.
        /// </summary>
        public DataTable GetPupils(string status)
        {
            DataTable pupilsTable = new DataTable();
            for (int j = 0; j < 7; j++)
            {
                pupilsTable.Columns.Add(j.ToString());
            }

            // Maps the caller's status text to the browse status. Null or empty becomes the
            // AllCurrent name, "Guest" becomes the Guest name, "Leavers" becomes "Leaver", and any
            // other text is passed unchanged. Example: "Future" reaches GetStudents as "Future".
            // The comparisons are exact, so "guest" is passed unchanged.
            if(String.IsNullOrEmpty(status))
            {
                status = StudentFilter.AllCurrent.ToString();
            }
            else if(status.Equals("Guest"))
            {
                status = StudentFilter.Guest.ToString();
            }
            else if (status.Equals("Leavers"))
            {
                status = "Leaver";
            }

            SIMS.Processes.StudentBrowseProcess studentBrowser = new StudentBrowseProcess();
            // Registration group, year, house and tier use the browser's own "Any" codes, so only
            // the status narrows the list.
            SIMS.Entities.StudentSummarys students = studentBrowser.GetStudents(status, Cache.WildcardAny, Cache.WildcardAny, studentBrowser.RegistrationGroupAny.Code,
                                studentBrowser.YearGroupAny.Code, studentBrowser.HouseAny.Code, studentBrowser.TierAny.Code, DateTime.Now, false);

            // StudentSummarys is cast to ArrayList for enumeration. The cast throws
            // InvalidCastException unless the collection is an ArrayList.
            foreach (SIMS.Entities.StudentSummary student in (System.Collections.ArrayList)students)
            {
                Object[] values = new Object[7];
                values[0] = student.PersonID;
                values[1] = student.Surname;
                // A non-empty chosen name replaces the forename in column 2. The surname is stored
                // untrimmed, unlike the staff tables.
                if(!String.IsNullOrEmpty(student.ChosenName))
                {
                    values[2] = student.ChosenName;
                }
                else
                {
                    values[2] = student.Forename;
                }
                values[3] = student.AdmissionNumber;

                values[4] = "";
                // Each group column starts as "" and gets the description of the first group whose
                // short name matches the student's value. An empty value or no match leaves "".
                // Example: short name "7A" found in RegistrationGroups writes that group's
                // description into column 4.
                if (!String.IsNullOrEmpty(student.RegGroupAttribute.Value))
                {
                    SIMS.Entities.AbstractGroups groups = studentBrowser.RegistrationGroups.ItemsByShortName(student.RegGroupAttribute.Value);
                    if(groups.Count > 0)
                        values[4] = groups.Item(0).Description;
                }

                values[5] = "";
                if (!String.IsNullOrEmpty(student.YearGroupAttribute.Value))
                {
                    SIMS.Entities.AbstractGroups groups = studentBrowser.YearGroups.ItemsByShortName(student.YearGroupAttribute.Value);
                    if (groups.Count > 0)
                        values[5] = groups.Item(0).Description;
                }

                values[6] = "";
                if (!String.IsNullOrEmpty(student.HouseAttribute.Value))
                {
                    SIMS.Entities.AbstractGroups groups = studentBrowser.Houses.ItemsByShortName(student.HouseAttribute.Value);
                    if (groups.Count > 0)
                        values[6] = groups.Item(0).Description;
                }
                pupilsTable.Rows.Add(values);
            }
            return (pupilsTable);
        }

        /// <summary>
        /// Returns a three-column table of document categories: code, display name and a flag.
        /// Three general categories are always listed. Category-specific rows are added only when
        /// exactly one pupil id is given, and each one is added only when that pupil has records of
        /// that kind and the user may update the domain.
        /// </summary>
        public DataTable GetPupilDocumentCatagories(string[] pupilIds)
        {
            DataTable masterTable = new DataTable();
            for (int j = 0; j < 3; j++)
            {
                masterTable.Columns.Add(j.ToString());
            }

            // The fixed categories carry "0" in column 2. Rows added below carry "1", and their
            // codes match branches of GetPupilSubDocumentCatagories.
            masterTable.Rows.Add("STUDMED", "Medical Note", "0");

            masterTable.Rows.Add("PERSON", "General Document", "0");

            masterTable.Rows.Add("SENFDESC", "SEN Full Description", "0");

            //Only need to get sub catagories if it is only 1 student
            if (pupilIds.Length == 1)
            {
                // int.Parse throws FormatException for an id that is not numeric. An empty array
                // skips this block and returns only the three fixed rows. A null array throws at
                // the Length check above.
                int studentId = int.Parse(pupilIds[0]);
                //Students do have sub documents
                SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
                IIDEntity student = new PersonID(studentId);
                StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

                // Every section needs update permission on its domain; view permission is not
                // enough. A row is added only when the list is not empty. Example: update rights
                // on medical data, two conditions and no events add only STUDMEDCND.
                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentMedicalInformation))
                {
                    if (studentProcess.Student.MedicalConditions.Value.Count > 0)
                    {
                        masterTable.Rows.Add("STUDMEDCND", "Medical Condition", "1");
                    }

                    if(studentProcess.Student.MedicalEvents.Value.Count > 0)
                    {
                        masterTable.Rows.Add("STUDMEDEVT", "Medical Event", "1");
                    }
                }

                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentExclusions))
                {
                    // The exclusion process is keyed by setting StudentSummaryEntity first.
                    // LoadExclusionDetails takes no argument, so this assignment has to come
                    // before the load.
                    SIMS.Processes.MaintainExclusionDetails details = new MaintainExclusionDetails();
                    details.StudentSummaryEntity = new SIMS.Entities.PersonID(studentId);
                    details.LoadExclusionDetails();
                    if (details.StudentExclusions.Count > 0)
                    {
                        masterTable.Rows.Add("EXCLUSION", "Exclusion", "1");
                    }
                }

                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentBehaviour))
                {
                    // Behaviour details hold negative and positive lists. Negatives produce the
                    // BEHAVIOUR row and positives the ACHIEVE row, each only when that list is not
                    // empty.
                    SIMS.Processes.MaintainBehaviourDetails details = new MaintainBehaviourDetails();
                    IIDEntity student1 = new PersonID(studentId);
                    details.LoadBehaviourDetails(student1);
                    if (details.StudentBehaviour.NegativeBehaviours.Count > 0)
                    {
                        masterTable.Rows.Add("BEHAVIOUR", "Behaviour", "1");
                    }

                    if (details.StudentBehaviour.PositiveBehaviours.Count > 0)
                    {
                        masterTable.Rows.Add("ACHIEVE", "Achievements", "1");
                    }
                }

                if (SIMS.Entities.Cache.InformationDomains.UpdatePermitted(InformationDomainEnum.StudentSenOgsMain))
                {
                    // SEN data is loaded through EditSENStudent with a Person entity, where the
                    // other loads here use PersonID. Each of the six SEN lists adds its own row
                    // when it is not empty.
                    SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                    IIDEntity sENPerson = new SIMS.Entities.Person(studentId);

                    studentSen.Load(sENPerson, System.DateTime.Now);

                    if(studentSen.Student.SENReviews.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENREVW", "SEN Reviews", "1");
                    }

                    if (studentSen.Student.SENStatements.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENSTMT", "SEN Statements", "1");
                    }

                    if (studentSen.Student.SENProvisions.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENPROV", "SEN Provision", "1");
                    }

                    if (studentSen.Student.SENEvents.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENEVENT", "SEN Events", "1");
                    }

                    if (studentSen.Student.SENGiftEvents.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENGIFTEVENT", "SEN Gifted Events", "1");
                    }

                    if (studentSen.Student.SENGiftProvisions.Value.Count > 0)
                    {
                        masterTable.Rows.Add("SENGIFTPROV", "SEN Gifted Provision", "1");
                    }
                }
            }
            return (masterTable);
        }

        /// <summary>
        /// Returns a two-column table listing one pupil's records under a master category code.
        /// Column 0 is the record id as text; column 1 is a display line with dates formatted
        /// dd/MM/yyyy. The id in column 0 is the value AddDocuments takes as subCatagory. A code
        /// with no branch, including the three fixed codes, returns an empty table.
        /// </summary>
        public DataTable GetPupilSubDocumentCatagories(int pupilId, string masterCatagory)
        {
            DataTable subTable = new DataTable();
            for (int j = 0; j < 2; j++)
            {
                subTable.Columns.Add(j.ToString());
            }

            // The student is loaded first for every code, including branches that build and load
            // their own process.
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new Person(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            // string.Compare with two arguments is case-sensitive and culture-aware, so
            // "studmedcnd" matches no branch and returns an empty table.
            if (string.Compare(masterCatagory, "STUDMEDCND") == 0)
            {
                foreach (SIMS.Entities.StudentMedicalCondition con in studentProcess.Student.MedicalConditions.Value)
                {
                    // The display line is the condition description, three spaces, then the
                    // received date. The per-condition id comes first so the caller can pass it
                    // back to AddDocuments.
                    subTable.Rows.Add(con.PerMedicalConditionId.ToString(), con.ConditionDescription + "   " + con.InformationReceivedOn.ToString("dd/MM/yyyy"));
                }
            }
            else if (string.Compare(masterCatagory, "STUDMEDEVT") == 0)
            {
                foreach (SIMS.Entities.StudentMedicalEvent eve in studentProcess.Student.MedicalEvents.Value)
                {
                    // Medical events put the date first and the description after it. The
                    // condition branch uses the opposite order.
                    subTable.Rows.Add(eve.PerMedicalEventId.ToString(), eve.EventDate.ToString("dd/MM/yyyy") + "   " + eve.EventDescription);
                }
            }
            else if (string.Compare(masterCatagory, "EXCLUSION") == 0)
            {
                SIMS.Processes.MaintainExclusionDetails details = new MaintainExclusionDetails();
                details.StudentSummaryEntity = new SIMS.Entities.PersonID(pupilId);
                details.LoadExclusionDetails();
                foreach (SIMS.Entities.StudentExclusion exclusion in details.StudentExclusions)
                {
                    // An exclusion shows its start and end dates joined by " - ", then its reason.
                    subTable.Rows.Add(exclusion.ExclusionId.ToString(), exclusion.StartDate.ToString("dd/MM/yyyy") + " - " +
                        exclusion.EndDate.ToString("dd/MM/yyyy") + "   " + exclusion.ExclusionReason);
                }
            }
            else if (string.Compare(masterCatagory, "BEHAVIOUR") == 0)
            {
                SIMS.Processes.MaintainBehaviourDetails details = new MaintainBehaviourDetails();
                IIDEntity student1 = new PersonID(pupilId);
                details.LoadBehaviourDetails(student1);
                // Only negative behaviours are listed here. Positive ones are listed under
                // ACHIEVE, even though both come from the same LoadBehaviourDetails call.
                foreach (SIMS.Entities.Behaviour behaviour in details.StudentBehaviour.NegativeBehaviours)
                {
                    subTable.Rows.Add(behaviour.ID.ToString(), behaviour.EventDate.ToString("dd/MM/yyyy") + "    " +
                        behaviour.BehaviourTypeAttribute.Value.Description + "    " + behaviour.Description);
                }
            }
            else if (string.Compare(masterCatagory, "ACHIEVE") == 0)
            {
                SIMS.Processes.MaintainBehaviourDetails details = new MaintainBehaviourDetails();
                IIDEntity student1 = new PersonID(pupilId);
                details.LoadBehaviourDetails(student1);
                foreach (SIMS.Entities.Behaviour behaviour in details.StudentBehaviour.PositiveBehaviours)
                {
                    // Uses the same line layout as BEHAVIOUR: date, type description and free-text
                    // description, separated by four spaces.
                    subTable.Rows.Add(behaviour.ID.ToString(), behaviour.EventDate.ToString("dd/MM/yyyy") + "    " +
                        behaviour.BehaviourTypeAttribute.Value.Description + "    " + behaviour.Description);
                }
            }
            else if (string.Compare(masterCatagory, "SENREVW") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                // The SEN branches index with Item(i) up to Value.Count, where the other branches
                // use foreach over Value. Each SEN branch reloads EditSENStudent for this one
                // list.
                for (int revCount = 0; revCount < studentSen.Student.SENReviews.Value.Count; revCount++)
                {
                    SIMS.Entities.SENReview review = studentSen.Student.SENReviews.Item(revCount);
                    subTable.Rows.Add(review.ReviewID.ToString(), review.StartDateTime.ToString("dd/MM/yyyy") + "    " + review.ReviewType.Description + "  " + review.ReviewStatus.Description);
                }
            }
            else if (string.Compare(masterCatagory, "SENSTMT") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                for (int stmtCount = 0; stmtCount < studentSen.Student.SENStatements.Value.Count; stmtCount++ )
                {
                    SIMS.Entities.SENStatement status = studentSen.Student.SENStatements.Item(stmtCount);
                    // A statement line shows the assessment request date and the description of
                    // the statutory-assessment-agreed value.
                    subTable.Rows.Add(status.StatementID.ToString(), status.AssessmentRequestDate.ToString("dd/MM/yyyy") + "    " + status.StatutoryAssessmentAgreed.Description);
                }
            }
            else if (string.Compare(masterCatagory, "SENPROV") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                for (int provCount = 0; provCount < studentSen.Student.SENProvisions.Value.Count; provCount++)
                {
                    SIMS.Entities.SENProvision provision = studentSen.Student.SENProvisions.Item(provCount);
                    // A provision line shows the provision type followed by the start date.
                    subTable.Rows.Add(provision.ProvisionID.ToString(), provision.ProvisionType.Description + "   " + provision.StartDate.ToString("dd/MM/yyyy"));
                }
            }
            else if (string.Compare(masterCatagory, "SENEVENT") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                for (int eveCount = 0; eveCount < studentSen.Student.SENEvents.Value.Count; eveCount++)
                {
                    SIMS.Entities.SENEvent sEvent = studentSen.Student.SENEvents.Item(eveCount);
                    // A SEN event line shows date, event type and comments.
                    subTable.Rows.Add(sEvent.EventID.ToString(), sEvent.EventDate.ToString("dd/MM/yyyy") + "   " + sEvent.EventType.Description + "   " + sEvent.Comments);
                }
            }
            else if (string.Compare(masterCatagory, "SENGIFTEVENT") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                for (int eveCount = 0; eveCount < studentSen.Student.SENGiftEvents.Value.Count; eveCount++)
                {
                    // Gifted events use the same SENEvent type and line layout as SEN events, read
                    // from SENGiftEvents.
                    SIMS.Entities.SENEvent sEvent = studentSen.Student.SENGiftEvents.Item(eveCount);
                    subTable.Rows.Add(sEvent.EventID.ToString(), sEvent.EventDate.ToString("dd/MM/yyyy") + "   " + sEvent.EventType.Description + "   " + sEvent.Comments);
                }
            }
            else if (string.Compare(masterCatagory, "SENGIFTPROV") == 0)
            {
                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                IIDEntity sENPerson = new SIMS.Entities.Person(pupilId);

                studentSen.Load(sENPerson, System.DateTime.Now);

                for (int provCount = 0; provCount < studentSen.Student.SENGiftProvisions.Value.Count; provCount++)
                {
                    SIMS.Entities.SENProvision provision = studentSen.Student.SENGiftProvisions.Item(provCount);
                    // Gifted provisions use the SENProvision type, read from SENGiftProvisions.
                    // Their ProvisionID is what AddDocuments searches for when the category is
                    // SENGIFTPROV.
                    subTable.Rows.Add(provision.ProvisionID.ToString(), provision.ProvisionType.Description + "   " + provision.StartDate.ToString("dd/MM/yyyy"));
                }
            }

            return (subTable);
        }

        /// <summary>
        /// Attaches a new document to each person in personIds. The person type decides how the
        /// owning entity is loaded and linked, and the summary, note, type and status are set the
        /// same way for every person. Each document is saved by its own ManageEntityDocuments call
        /// before the next person is handled.
        /// </summary>
        public void AddDocuments(int[] personIds, PersonType PersonType, string docCatagory, int subCatagory, string docType, string notes, string summary, SummaryAppendOptions summaryOptions, string documentStatusCode, string[] filePaths)
        {
            bool PossibleSaveIssue = false;
            // A subCatagory of -1 means the document hangs directly off the person. This is
            // decided once, before the loop.
            bool linkToPerson = (subCatagory == -1);

            for (int i = 0; i < personIds.Length;i++ )
            {
                // For a direct person link, the category becomes "PERSON" and the sub-category
                // becomes the current person's id. Both are reset on every pass, so each person
                // links to their own id. Example: ids {10, 11} with -1 link to (10, "PERSON") and
                // then (11, "PERSON").
                if (linkToPerson)
                {
                    docCatagory = "PERSON";
                    subCatagory = personIds[i];
                }
                // Each person runs in its own try block. The first failure ends the loop by
                // rethrowing, and documents already saved for earlier people remain saved.
                try
                {
                    IIDEntity parentEntity = new Person(personIds[i]);

                    Document doc = null;
                    IDocumentLinkedEntity entity = null;
                    DocumentLinkedEntitys linkedEntity = null;
                    string summStr;

                    switch (PersonType)
                    {
                        case PersonType.Student:
                            // Gifted SEN categories attach the document to the specific SEN
                            // provision or event record. All other student categories attach to a
                            // PERSON link.
                            if (docCatagory.Equals("SENGIFTPROV")||docCatagory.Equals("SENGIFTEVENT"))
                            {
                                //GIFTED EVENT
                                SIMS.Processes.EditSENStudent studentSen = new SIMS.Processes.EditSENStudent();

                                studentSen.Load(parentEntity, System.DateTime.Now);

                                if (docCatagory.Equals("SENGIFTPROV"))
                                {
                                    //GIFTED PROVISION
                                    SIMS.Processes.EditSENProvision prov = null;

                                    int sENCounter = 0;

                                    // Linear search for the gifted provision whose ProvisionID
                                    // equals subCatagory, stopping at the first match. If nothing
                                    // matches, prov stays null and the next statement throws
                                    // NullReferenceException, which the catch below turns into a
                                    // plain Exception.
                                    while ((sENCounter < studentSen.Student.SENGiftProvisions.Value.Count) && (prov == null))
                                    {
                                        SIMS.Entities.SENProvision sEnProv = (SENProvision)studentSen.Student.SENGiftProvisions.Value[sENCounter];
                                        if (sEnProv.ProvisionID == subCatagory)
                                            prov = new SIMS.Processes.EditSENProvision(studentSen.Student, sEnProv);
                                        sENCounter++;
                                    }

                                    // For gifted records the provision or event creates the
                                    // document and becomes the entity that receives it.
                                    // linkedEntity stays null on this path.
                                    doc = ((IDocumentLinkedEntity)prov.Provision).CreateNewDocument();
                                    entity = prov.Provision;
                                }
                                else
                                {
                                    //GIFTED EVENT
                                    SIMS.Processes.EditSENEvent even = null;
                                    int sENEventCounter = 0;

                                    // Same search over gifted events, matching EventID against
                                    // subCatagory.
                                    while ((sENEventCounter < studentSen.Student.SENGiftEvents.Value.Count) && (even == null))
                                    {
                                        SIMS.Entities.SENEvent sEnEvent = (SENEvent)studentSen.Student.SENGiftEvents.Value[sENEventCounter];
                                        if (sEnEvent.EventID == subCatagory)
                                            even = new SIMS.Processes.EditSENEvent(studentSen.Student, sEnEvent);
                                        sENEventCounter++;
                                    }

                                    doc = ((IDocumentLinkedEntity)even.Event).CreateNewDocument();
                                    entity = even.Event;
                                }
                            }
                            else
                            {
                                // The full student load supplies the id used for the PERSON link.
                                // Its result value is not inspected.
                                SIMS.Processes.EditStudentInformation studentProcess = new EditStudentInformation();
                                StudentEditResult result = studentProcess.Load(parentEntity, System.DateTime.Now);

                                // entity is the PERSON link for the loaded student. Its EntityType
                                // code becomes the main entity, and ManageEntityDocuments later
                                // adds the document to this entity's Documents.
                                entity = new DocumentLinkedEntity(studentProcess.Student.ID, "PERSON");

                                linkedEntity = new DocumentLinkedEntitys();

                                linkedEntity.MainEntity = new DocumentLinkedEntity(entity.ID, entity.EntityType.CodeAttribute.Value);
                                // These four document types are linked under the student's own id
                                // with sub-entity "SENDES", and the category and sub-category
                                // passed in are ignored. Any other type links to (subCatagory,
                                // docCatagory). Example: docType "SENFDESC" for pupil 42 gives the
                                // sub-entity (42, "SENDES").
                                if (docType.Equals("SENDOC") || docType.Equals("SENFDESC")|| docType.Equals("SENRINV") || docType.Equals("SENRRPT"))
                                    linkedEntity.SubEntity = new DocumentLinkedEntity(entity.ID, "SENDES");
                                else
                                    linkedEntity.SubEntity = new DocumentLinkedEntity(subCatagory, docCatagory);

                                // The document is created against the linked pair and tagged with
                                // the Student information domain.
                                doc = new Document(linkedEntity, SIMS.Entities.InformationDomainEnum.Student);
                            }
                            break;
                        case PersonType.Contact:
                            {
                                // Contacts, staff and agents follow one pattern: load the person,
                                // link to PERSON as the main entity and to (subCatagory,
                                // docCatagory) as the sub-entity, and tag the document with that
                                // person type's domain. Contacts are loaded with Populate on the
                                // entity; staff and agents are loaded by id and time.
                                SIMS.Processes.EditContact cProcess = new EditContact();

                                cProcess.Populate(parentEntity);

                                entity = new DocumentLinkedEntity(cProcess.Contact.PersonID, "PERSON");

                                linkedEntity = new DocumentLinkedEntitys();

                                linkedEntity.MainEntity = new DocumentLinkedEntity(entity.ID, entity.EntityType.CodeAttribute.Value);
                                linkedEntity.SubEntity = new DocumentLinkedEntity(subCatagory, docCatagory);

                                doc = new Document(linkedEntity, SIMS.Entities.InformationDomainEnum.Contact);
                            }
                            break;
                        case PersonType.Staff:
                            {
                                SIMS.Processes.EditEmployee cProcess = new EditEmployee();

                                cProcess.Load(personIds[i], DateTime.Now);

                                entity = new DocumentLinkedEntity(cProcess.Employee.PersonID, "PERSON");

                                linkedEntity = new DocumentLinkedEntitys();

                                linkedEntity.MainEntity = new DocumentLinkedEntity(entity.ID, (entity.EntityType).CodeAttribute.Value);
                                linkedEntity.SubEntity = new DocumentLinkedEntity(subCatagory, docCatagory);

                                doc = new Document(linkedEntity, SIMS.Entities.InformationDomainEnum.StaffUser);
                            }
                            break;
                        case PersonType.Agent:
                            {
                                SIMS.Processes.EditAgent cProcess = new EditAgent();

                                cProcess.Load(personIds[i], DateTime.Now);

                                entity = new DocumentLinkedEntity(cProcess.Agent.PersonID, "PERSON");

                                linkedEntity = new DocumentLinkedEntitys();

                                linkedEntity.MainEntity = new DocumentLinkedEntity(entity.ID, (entity.EntityType).CodeAttribute.Value);
                                linkedEntity.SubEntity = new DocumentLinkedEntity(subCatagory, docCatagory);

                                doc = new Document(linkedEntity, SIMS.Entities.InformationDomainEnum.Agent);
                            }
                            break;
                        case PersonType.Application:
                            {
                                // Applications are not loaded. personIds[i] is taken as the
                                // application id under entity type "APPLN" for both the main and
                                // the sub-entity, so docCatagory and subCatagory play no part
                                // here.
                                entity = new DocumentLinkedEntity(personIds[i], "APPLN");

                                linkedEntity = new DocumentLinkedEntitys();

                                linkedEntity.MainEntity = new DocumentLinkedEntity(entity.ID, (entity.EntityType).CodeAttribute.Value);
                                linkedEntity.SubEntity = new DocumentLinkedEntity(entity.ID, "APPLN");

                                doc = new Document(linkedEntity, SIMS.Entities.InformationDomainEnum.PreAdmissionLinkedDocument);
                            }
                            break;
                    }

                    // The document is marked New with an empty attachment name and a local path.
                    // Only filePaths[0] is read, so every person in the batch gets the same file,
                    // and an empty array throws IndexOutOfRangeException here.
                    doc.State = DocumentState.New;
                    doc.AttachmentNameAttribute.Value = "";
                    doc.LocalFilename = filePaths[0];

                    // The `as` cast leaves DocumentType null when ItemByCode returns something
                    // that is not a DocumentType, instead of throwing.
                    doc.DocumentType = SIMS.Entities.DocManagementCache.DocumentTypes.ItemByCode(docType) as DocumentType;

                    // A null or empty summary is replaced by "NONE GIVEN" before any date is
                    // added.
                    summStr = "";
                    if (!String.IsNullOrEmpty(summary))
                    {
                        summStr = summary;
                    }
                    else
                    {
                        summStr = "NONE GIVEN";
                    }

                    // The current date in the culture's short format ("d") is joined to the
                    // summary with one space. The two options decide whether it goes before or
                    // after the text. Any other option leaves the text unchanged.
                    if (summaryOptions == SummaryAppendOptions.AppendingDate)
                    {
                        summStr = DateTime.Now.ToString("d") + " " + summStr;
                    }
                    else if (summaryOptions == SummaryAppendOptions.PrependingDate)
                    {
                        summStr = summStr + " " + DateTime.Now.ToString("d");
                    }

                    doc.SummaryAttribute.Value = summStr;
                    doc.NoteAttribute.Value = notes;
                    // A status is set only when a code is given. The explicit cast throws
                    // InvalidCastException if the looked-up item is not a DocumentStatus.
                    if (!String.IsNullOrEmpty(documentStatusCode))
                    {
                        doc.DocumentStatus = (DocumentStatus)SIMS.Entities.DocManagementCache.DocumentStatuss.ItemByCode(documentStatusCode);
                    }
                    // Set just before the save steps so the catch can report a failure from this
                    // point on as a save problem. The flag is declared outside the loop.
                    PossibleSaveIssue = true;
                    // The process is built around the entity chosen in the switch. The new
                    // document is added to that entity's Documents, and Save stores it.
                    SIMS.Processes.ManageEntityDocuments docManagementProcess = new ManageEntityDocuments(entity);

                    docManagementProcess.Entity.Documents.Add(doc);

                    docManagementProcess.Save();
                }
                catch (Exception e)
                {
                    string docSave = "";
                    if(PossibleSaveIssue)
                    {
                        docSave = " - Error when trying to save document";
                    }
                    // The rethrown exception carries only the original message, with " - Error
                    // when trying to save document" appended once the save steps have begun. The
                    // original exception is not attached as an inner exception.
                    throw new Exception(e.Message + docSave);
                }
            }
        }

        /// <summary>
        /// Finds a phone number for a student by going through the student's contacts. Each contact
        /// is loaded in full to read its relationship priority and its phones. Only contacts marked
        /// for correspondence are considered, and the lowest priority value wins.
        /// </summary>
        public string GetContactPhoneNumber(int personId)
        {
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new PersonID(personId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            string retStruct = null;

            //Priority
            int LowestPriority = 11;
            // LowestPriority starts at 11, so only relationships with a priority of 10 or less can
            // supply a number. A smaller value is treated as a higher priority.
            string DefaultPhone = null;

            // Each contact costs a separate EditContact load, so the run time grows with the
            // number of contacts.
            foreach (SIMS.Entities.StudentContact contact in studentProcess.Student.StudentContacts.Value)
            {
                IIDEntity conCheck = new ContactSummary(contact.ContactPerson);
                SIMS.Processes.EditContact conHandle = new EditContact();
                conHandle.Populate(conCheck);

                StudentRelationships checks = null;

                checks = conHandle.Contact.Relationships;

                // The contact's relationship with this student gives the priority. This throws if
                // the contact has no relationships.
                StudentRelationshipExt priCheck = (StudentRelationshipExt)checks.Value[0];
                // Replaces the first-relationship default with the relationship for this student.
                // If several relationships match, the last one in the list is used.
                for (int relation = 0; relation < checks.Value.Count; relation++)
                {
                    StudentRelationshipExt check = (StudentRelationshipExt)checks.Value[relation];
                    if (check.Student.PersonID == personId)
                        priCheck = check;
                }


                // The correspondence flag comes from the student's own contact list. Only phones
                // whose location code is "M" compete.
                if (contact.Correspondence)
                {
                    foreach (SIMS.Entities.Telephone phones in conHandle.Contact.Phones.Value)
                    {
                        if (string.Compare(phones.Location.CodeAttribute.Value, "M") == 0)
                        {
                            // The strict less-than keeps the first number found at a given
                            // priority. Example: a priority-2 contact and then a priority-1
                            // contact, each with one "M" phone, return the priority-1 number. A
                            // second "M" phone at priority 1 does not replace it.
                            if (priCheck.Priority < LowestPriority)
                            {
                                DefaultPhone = phones.Number.ToString();
                                LowestPriority = priCheck.Priority;
                            }
                        }
                    }
                }
            }

            // The result is the chosen number, or null when no correspondence contact had an "M"
            // phone at priority 10 or lower.
            if ((retStruct == null)&&(DefaultPhone == null))
            {
                return (null);
            }
            else
            {
                if (DefaultPhone != null)
                {
                    return (DefaultPhone);
                }
                else
                {
                    return (retStruct);
                }
            }
        }

        /// <summary>
        /// Returns the raw XML from TPGroupManagement for groups of type "User" as of now. The XML
        /// is not parsed here.
        /// </summary>
        public string GetGroupInfo()
        {
            TPGroupManagement group = new TPGroupManagement();

            return (group.GetXmlGroups(DateTime.Now, "User"));
        }

        /// <summary>
        /// Sends a request document holding one group id and returns the PersonID text of each
        /// Membership in document order. No memberships gives an empty array. A Membership without
        /// a PersonID child throws NullReferenceException.
        /// </summary>
        public string[] GetGroupMembers(int groupId)
        {
            System.Xml.XmlDocument xmlGroupInput = new System.Xml.XmlDocument();
            // groupId is an int, so the number is placed into the element text as-is.
            xmlGroupInput.LoadXml("<BaseGroups><BaseGroupID>" + groupId + "</BaseGroupID></BaseGroups>");

            TPGroupManagement group = new TPGroupManagement();

            string twExport = group.GetXmlMemberships(DateTime.Now, xmlGroupInput);

            // The same XmlDocument is reloaded with the response, which replaces the request
            // document.
            xmlGroupInput.LoadXml(twExport);
            System.Xml.XmlElement root = xmlGroupInput.DocumentElement;
            // The absolute XPath requires the response root element to be named Memberships. Any
            // other root gives an empty result.
            System.Xml.XmlNodeList members = root.SelectNodes("/Memberships/Membership");

            System.Collections.ArrayList returnStr = new System.Collections.ArrayList();

            foreach (System.Xml.XmlNode xnode in members)
            {
                returnStr.Add(xnode["PersonID"].InnerText.ToString());
            }

            return ((string[])returnStr.ToArray(typeof(string)));
        }

        /// <summary>
        /// Loads the pupil and returns the year part of DateOfAdmission as text, for example
        /// "2015". No other part of the record is used.
        /// </summary>
        public string GetPupilAdmissionYear(int pupilId)
        {
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new PersonID(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            return (studentProcess.Student.DateOfAdmission.Year.ToString());
        }

        /// <summary>
        /// Returns a ten-value row for each contact of the pupil that holds the pupil's lowest
        /// relationship priority value. Rows for a contact at a worse priority are dropped once a
        /// better one is found. Each contact is fully loaded to read relationships, emails and
        /// phones.
        /// </summary>
        public DataTable GetPupilContacts(int pupilId)
        {
            DataTable homeAddress = new DataTable();
            for (int j = 0; j < 11; j++)
            {
                homeAddress.Columns.Add(j.ToString());
            }
            SIMS.Processes.EditStudentInformationReadOnly studentProcess;
            try
            {
                studentProcess = new EditStudentInformationReadOnly();
            }
            catch(Exception)
            {
                // A failure to construct the process is rethrown with only the class name as the
                // message, and the original exception is dropped.
                throw new Exception("EditStudentInformationReadOnly");
            }
            IIDEntity student = new PersonID(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            //Priority
            int LowestPriority = 100;

            // LowestPriority starts at 100 and can only fall. Rows are kept only for relationships
            // at the lowest value seen so far. Contacts are read in the order the pupil's contact
            // list returns them.
            foreach (SIMS.Entities.StudentContact contact in studentProcess.Student.StudentContacts.Value)
            {
                IIDEntity conCheck = new ContactSummary(contact.ContactPerson);
                SIMS.Processes.EditContact conHandle = new EditContact();
                conHandle.Populate(conCheck);

                StudentRelationships checks = null;

                checks = conHandle.Contact.Relationships;

                //Values
                int pID = 0;
                string namee = "";
                string surname = "";
                string nameTitle = "";
                string strAddressH = "";
                string strAddressW = "";
                string strAddressO = "";
                string phoneNum = "";
                string corr = "1";

                for (int relation = 0; relation < (checks.Value.Count); relation++)
                {
                    StudentRelationshipExt check = (StudentRelationshipExt)checks.Value[relation];

                    // Only relationships that point back to this pupil are used. A contact related
                    // to several pupils has its other relationships skipped.
                    if (check.Student.PersonID == pupilId)
                    {
                        //priority cannot be greater than current
                        if (check.Priority > LowestPriority)
                            break;

                        // A strictly lower priority clears every row gathered so far; an equal
                        // priority adds next to them. Example: contacts at priority 2, 1 and 1
                        // leave two rows, both at priority 1. A priority above the current lowest
                        // breaks out of this contact's relationship loop only.
                        if (check.Priority != LowestPriority)
                            homeAddress.Rows.Clear();

                        LowestPriority = check.Priority;

                        // pID is the contact's own id, not the pupil's.
                        pID = conHandle.Contact.ID;

                        //forename cannot be null
                        if (!String.IsNullOrEmpty(conHandle.Contact.Forename))
                        {
                            namee = conHandle.Contact.Forename.ToString();
                        }

                        //surname cannot be null
                        if (!String.IsNullOrEmpty(conHandle.Contact.Surname))
                        {
                            surname = conHandle.Contact.Surname.ToString();
                        }

                        //title can be null
                        if (conHandle.Contact.Title != null)
                        {
                            nameTitle = conHandle.Contact.Title.ToString();
                        }

                        // Main emails ("T") are sorted by location code into home, work and other.
                        // A later main email at the same location overwrites an earlier one.
                        foreach (SIMS.Entities.EMail email in conHandle.Contact.Emails.Value)
                        {
                            if ((check.Correspondence))
                            {
                                switch (email.Location.Code)
                                {
                                    case "H":
                                        {
                                            if (email.Main.Code == "T")
                                                strAddressH = email.Address.ToString();
                                        }
                                        break;
                                    case "W":
                                        {
                                            if (email.Main.Code == "T")
                                                strAddressW = email.Address.ToString();
                                        }
                                        break;
                                    case "O":
                                        {
                                            if (email.Main.Code == "T")
                                                strAddressO = email.Address.ToString();
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // corr is set to "0" for a relationship not marked for
                                // correspondence, once this contact has at least one email. In
                                // that case no email addresses are kept.
                                corr = "0";
                            }
                        }

                        foreach (SIMS.Entities.Telephone phones in conHandle.Contact.Phones.Value)
                        {
                            if (check.Correspondence)
                            {
                                // Only main phones with location "M" count, and the last one found
                                // sets the number. Without correspondence the number stays "".
                                if (phones.Main.Code == "T")
                                    if (phones.Location.Code == "M")
                                        phoneNum = phones.Number.ToString();
                            }
                            else
                            {
                                corr = "0";
                            }
                        }
                        // Row order by index: forename, surname, title, home email, work email,
                        // other email, contact id, mobile, correspondence flag, priority. Callers
                        // read these by position.
                        homeAddress.Rows.Add(namee, surname, nameTitle, strAddressH, strAddressW, strAddressO, pID, phoneNum, corr, check.Priority.ToString());
                    }
                }
            }
            return (homeAddress);
        }

        /// <summary>
        /// Builds one PupilInformation from a read-only student load, plus an email look-up and a
        /// mobile look-up that each load the student again. Names, groups, ids, dates and the first
        /// address are copied, and optional parts stay at their defaults when missing.
        /// </summary>
        public  PupilInformation GetPupilInformation(int pupilId)
        {
            PupilInformation pupil = new PupilInformation();
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = null;
            
            studentProcess = new EditStudentInformationReadOnly();
            
            IIDEntity student = new PersonID(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            if (studentProcess == null) return null;
            // Returns null when the load produced no Student object.
            if (studentProcess.Student == null) return null;

            pupil.Forename = studentProcess.Student.Forename;
            pupil.Surname = studentProcess.Student.Surname;
            if(studentProcess.Student.RegGroup != null)
                pupil.RegGroup = studentProcess.Student.RegGroup.Description;
            if(studentProcess.Student.YearGroup != null)
                pupil.YearGroup = studentProcess.Student.YearGroup.Description;
            if (studentProcess.Student.House != null)
                pupil.HouseGroup = studentProcess.Student.House.Description;
            if(studentProcess.Student.UPN != null)
                pupil.UPN = studentProcess.Student.UPN;
            if (studentProcess.Student.AdmissionNumber != null)
                pupil.AdmissionNumber = studentProcess.Student.AdmissionNumber;

            DateTime doa = studentProcess.Student.AdditionalInformation.DateOfAdmission;

            // The year of entry is the admission date's year as text. Date of birth is copied in
            // full.
            pupil.YearOfEntry = studentProcess.Student.AdditionalInformation.DateOfAdmission.Year.ToString();
            DateTime dtob = studentProcess.Student.AdditionalInformation.DateOfBirth;
            pupil.DateOfBirth = studentProcess.Student.AdditionalInformation.DateOfBirth;

            // GetPupilEmailAddresses always returns three entries, which the indexes 0 to 2 rely
            // on. Any failure in this look-up is ignored, so the rest of the record is still
            // returned.
            try
            {
                string[] eAddress = GetPupilEmailAddresses(pupilId);
                if ((eAddress != null) && (eAddress.Length > 0))
                {
                    pupil.HomeEmail = eAddress[0];
                    pupil.WorkEmail = eAddress[1];
                    pupil.OtherEmail = eAddress[2];
                }
            }
            catch { }

            try
            {
                // A missing mobile gives null. Any exception from the look-up is ignored here as
                // well.
                string mNumber = GetPupilMobileNumber(pupilId);
                pupil.MobileNumber = mNumber;
            }
            catch {}

            // Only the first address in the collection is copied. A null or empty collection
            // leaves the address fields unset.
            if ((studentProcess.Student.AddressCollection != null) && (studentProcess.Student.AddressCollection.Count > 0))
            {
                pupil.HouseNumber = studentProcess.Student.AddressCollection[0].HouseNumber;
                pupil.Street = studentProcess.Student.AddressCollection[0].Street;
                pupil.Town = studentProcess.Student.AddressCollection[0].Town;
                pupil.County = studentProcess.Student.AddressCollection[0].County;
                pupil.PostCode = studentProcess.Student.AddressCollection[0].Postcode;
            }

            return (pupil);
        }

        /// <summary>
        /// Scans the pupil's own phones. The last main phone ("T") with location "M" wins, and null
        /// is returned when there is none.
        /// </summary>
        public string GetPupilMobileNumber(int pupilId)
        {
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new PersonID(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            TelephoneCollection stus = studentProcess.Student.Communication.Phones;

            string retStruct = null;

            foreach (SIMS.Entities.Telephone phones in stus.Value)
            {
                if (string.Compare(phones.Location.CodeAttribute.Value, "M") == 0)
                {
                    if (phones.Main.Code == "T")
                        retStruct = phones.Number.ToString();
                }
            }

            if(retStruct == null)
            {
                return (null);
            }
            else
            {
                return (retStruct);
            }
        }

        /// <summary>
        /// Loads personId as a student and collects the main email addresses of every contact that
        /// has a correspondence relationship with that student. A contact with two such
        /// relationships to the student adds its addresses twice. No matches gives an empty array.
        /// </summary>
        public string[] GetPersonEmailAddresses(int personId)
        {
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new PersonID(personId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            System.Collections.ArrayList returnStr = new System.Collections.ArrayList();

            foreach (SIMS.Entities.StudentContact contact in studentProcess.Student.StudentContacts.Value)
            {
                IIDEntity conCheck = new ContactSummary(contact.ContactPerson);
                SIMS.Processes.EditContact conHandle = new EditContact();
                conHandle.Populate(conCheck);

                StudentRelationships checks = null;

                checks = conHandle.Contact.Relationships;

                for (int relation = 0; relation < (checks.Value.Count); relation++)
                {
                    StudentRelationshipExt check = (StudentRelationshipExt)checks.Value[relation];

                    if ((check.Correspondence) && (check.Student.PersonID == personId))
                    {

                        for (int i = 0; i < conHandle.Contact.Emails.Value.Count; i++)
                        {
                                // Only main emails ("T") are taken, in any location. The
                                // per-location sorting used elsewhere is not applied here.
                                if (conHandle.Contact.Emails.Item(i).Main.Code == "T")
                                {
                                    returnStr.Add(conHandle.Contact.Emails.Item(i).Address);
                                }
                        }
                    }
                }
            }
            return ((string[])returnStr.ToArray(typeof(string)));
        }

        /// <summary>
        /// Returns exactly three slots, home, work and other, in that order. Each slot is "" unless
        /// a main email has that location code. A later main email at the same location overwrites
        /// an earlier one, and emails with other location codes are skipped.
        /// </summary>
        public string[] GetPupilEmailAddresses(int pupilId)
        {
            SIMS.Processes.EditStudentInformationReadOnly studentProcess = new EditStudentInformationReadOnly();
            IIDEntity student = new PersonID(pupilId);
            StudentEditResult result = studentProcess.Load(student, System.DateTime.Now);

            EMailCollection stus = studentProcess.Student.Communication.Emails;

            string[] retStructs = new string[3];
            retStructs[0] = "";
            retStructs[1] = "";
            retStructs[2] = "";

            foreach (SIMS.Entities.EMail email in stus.Value)
            {
                if (email.Main.Code.ToString() == "T")
                {
                    switch (email.Location.Code.ToString())
                    {
                        case "H":
                            retStructs[0]= (email.Address);
                            break;
                        case "W":
                            retStructs[1] = (email.Address);
                            break;
                        case "O":
                            retStructs[2] = (email.Address);
                            break;
                        default:
                            continue;
                    }
                }
            }
            return (retStructs);
        }

        /// <summary>
        /// Loads the student, lists the documents linked as PERSON, and downloads the one whose ID
        /// equals docId. Returns the download result, or false with fileName null when no document
        /// matches.
        /// </summary>
        private bool OpenStudentDoc(int studentId, int docId, string savePath, out string fileName)
        {
            try
            {
                fileName = null;
                IIDEntity student = new Person(studentId);
                SIMS.Processes.EditStudentInformation studentInfo = new EditStudentInformation();
                studentInfo.Load(student, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(studentInfo.Student.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docId)
                    {
                        // Path.GetFileName drops any directory part of the stored attachment name.
                        // savePath is joined by plain concatenation, so it needs its own trailing
                        // separator.
                        fileName = Path.GetFileName(d.AttachmentName);
                        return SIMS.Processes.DocumentManagement.DownloadAttachment(d, savePath + fileName, false);
                    }
                }
                return false;
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack unchanged.
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same steps as OpenStudentDoc, except that the person is loaded through EditEmployee by
        /// id and the PERSON link uses the employee's id.
        /// </summary>
        private bool OpenStaffDoc(int studentId, int docId, string savePath, out string fileName)
        {
            try
            {
                fileName = null;
                IIDEntity student = new Person(studentId);
                SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                editStaff.Load(student.ID, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docId)
                    {
                        fileName = Path.GetFileName(d.AttachmentName);
                        return SIMS.Processes.DocumentManagement.DownloadAttachment(d, savePath + fileName, false);
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same steps, except that the contact is loaded with Populate on a Person entity.
        /// </summary>
        private bool OpenContactDoc(int studentId, int docId, string savePath, out string fileName)
        {
            try
            {
                fileName = null;
                IIDEntity student = new Person(studentId);
                SIMS.Processes.EditContact editContact = new EditContact();
                editContact.Populate(student);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editContact.Contact.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docId)
                    {
                        fileName = Path.GetFileName(d.AttachmentName);
                        return SIMS.Processes.DocumentManagement.DownloadAttachment(d, savePath + fileName, false);
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same steps, except that the agent is loaded through EditAgent by id.
        /// </summary>
        private bool OpenAgentDoc(int studentId, int docId, string savePath, out string fileName)
        {
            try
            {
                fileName = null;
                IIDEntity student = new Person(studentId);
                SIMS.Processes.EditAgent editAgent = new EditAgent();
                editAgent.Load(student.ID, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editAgent.Agent.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docId)
                    {
                        fileName = Path.GetFileName(d.AttachmentName);
                        return SIMS.Processes.DocumentManagement.DownloadAttachment(d, savePath + fileName, false);
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Dispatches on an exact, case-sensitive person type name. Only "Student", "Staff",
        /// "Contact" and "Agent" are accepted, so applications must use the PersonType overload.
        /// Any other value throws.
        /// </summary>
        public bool OpenDocument(int personId, int docId, string savePath, string personType, out string fileName)
        {
            try
            {
                if (personType == "Student")
                {
                    return (OpenStudentDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == "Staff")
                {
                    return (OpenStaffDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == "Contact")
                {
                    return (OpenContactDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == "Agent")
                {
                    return (OpenAgentDoc(personId, docId, savePath, out fileName));
                }
                else
                {
                    throw new Exception("Invalid person type passed into OpenDocument");
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The enum overload also accepts Application. In that case personId is treated as the
        /// application id.
        /// </summary>
        public bool OpenDocument(int personId, int docId, string savePath, PersonType personType, out string fileName)
        {
            try
            {
                if (personType == PersonType.Student)
                {
                    return (OpenStudentDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == PersonType.Staff)
                {
                    return (OpenStaffDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == PersonType.Contact)
                {
                    return (OpenContactDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == PersonType.Agent)
                {
                    return (OpenAgentDoc(personId, docId, savePath, out fileName));
                }
                else if (personType == PersonType.Application)
                {
                    return (OpenApplicationDoc(personId, docId, savePath, out fileName));
                }
                else
                {
                    throw new Exception("Invalid person type passed into OpenDocument");
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The int overload casts straight to PersonType. Values that are not defined fall to the
        /// default branch and return null.
        /// </summary>
        public List<SimsDocument> GetSpecificUserDocs(int personId, int personType)
        {
            return (internalGetSpecificUserDocs(personId, (PersonType)personType));
        }

        public List<SimsDocument> GetSpecificUserDocs(int personId, PersonType personType)
        {
            return (internalGetSpecificUserDocs(personId, personType));
        }

        /// <summary>
        /// Dispatches to the per-type loader. An unrecognised type returns null instead of an empty
        /// list.
        /// </summary>
        private List<SimsDocument> internalGetSpecificUserDocs(int personId, PersonType personType)
        {
            try
            {
                switch (personType)
                {
                    case PersonType.Agent:
                        return (GetSpecificAgent(personId));
                    case PersonType.Contact:
                        return (GetSpecificContact(personId));
                    case PersonType.Staff:
                        return (GetSpecificStaff(personId));
                    case PersonType.Student:
                        return (GetSpecificStudent(personId));
                    case PersonType.Application:
                        return (GetSpecificApplication(personId));
                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Returns the student's non-deleted documents that have an attachment name. Every item
        /// shares one PersonBase that carries the student's name and status.
        /// </summary>
        private List<SimsDocument> GetSpecificStudent(int personId)
        {

            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                IIDEntity student = new Person(personId);
                SIMS.Processes.EditStudentInformation studentInfo = new EditStudentInformation();

                studentInfo.Load(student, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(studentInfo.Student.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                PersonBase s = new PersonBase();
                s.ID = personId;
                s.Type = PersonType.Student.ToString();
                s.Name = studentInfo.Student.LegalListName;
                // GetStudentStatus runs six full student browses and hides its own errors, so
                // Status can come back empty or partial.
                s.Status = GetStudentStatus(personId);

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        // Documents with a null attachment name are left out here. The bulk
                        // methods further down include them.
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Summary = d.Summary;
                            doc.Note = d.Note;
                            doc.Person = s;

                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            // A missing CreatedByID attribute gives 0.
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;


                            returnDocs.Add(doc);
                        }
                    }
                }

                return (returnDocs);
            }
            catch (Exception ext)
            {
                throw new Exception("Error getting specific student documents: id - " + personId.ToString(), ext);
            }
        }


        /// <summary>
        /// Loads the person through EditEmployee, names it from the employee's title and trimmed
        /// legal surname, and returns its non-deleted documents that have an attachment name, typed
        /// as Agent.
        /// </summary>
        private List<SimsDocument> GetSpecificAgent(int personId)
        {
            try
            {
                IIDEntity student = new Person(personId);
                SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                editStaff.Load(student.ID, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                PersonBase s = new PersonBase();
                s.ID = personId;
                s.Name = editStaff.Employee.Title.ToString() + " " + editStaff.Employee.LegalSurname.Trim();
                s.Type = PersonType.Agent.ToString();

                List<SimsDocument> returnDocs = new List<SimsDocument>();

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Summary = d.Summary;
                            doc.Note = d.Note;
                            doc.Person = s;

                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;

                            returnDocs.Add(doc);
                        }
                    }

                }
                return (returnDocs);
            }
            catch (Exception ext)
            {
                throw new Exception("Error getting specific agent documents: id - " + personId.ToString(), ext);
            }
        }

        /// <summary>
        /// Same selection for staff: non-deleted documents with an attachment name, linked as
        /// PERSON to the employee, and named by title and trimmed legal surname.
        /// </summary>
        private List<SimsDocument> GetSpecificStaff(int personId)
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                IIDEntity student = new Person(personId);
                SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                editStaff.Load(student.ID, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                PersonBase s = new PersonBase();
                s.ID = personId;
                s.Name = editStaff.Employee.Title.ToString() + " " + editStaff.Employee.LegalSurname.Trim();
                s.Type = PersonType.Staff.ToString();

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Summary = d.Summary;
                            doc.Note = d.Note;
                            doc.Person = s;

                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;

                            returnDocs.Add(doc);
                        }
                    }

                }

                return (returnDocs);
            }
            catch (Exception ext)
            {
                throw new Exception("Error getting specific staff documents: id - " + personId.ToString(), ext);
            }
        }
        /// <summary>
        /// Loads the person through EditEmployee in the same way as the staff version. The name is
        /// title plus surname when the title text is not empty; otherwise it is the current date as
        /// a short string.
        /// </summary>
        private List<SimsDocument> GetSpecificContact(int personId)
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                IIDEntity student = new Person(personId);
                SIMS.Processes.EditEmployee editContact = new EditEmployee();
                editContact.Load(student.ID, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editContact.Employee.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                PersonBase s = new PersonBase();
                s.ID = personId;
                if (editContact.Employee != null && !String.IsNullOrEmpty(editContact.Employee.Title.ToString()))
                    s.Name = editContact.Employee.Title.ToString() + " " + editContact.Employee.LegalSurname.Trim();
                else
                    s.Name = DateTime.Now.ToShortDateString();
                s.Type = PersonType.Contact.ToString();

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Summary = d.Summary;
                            doc.Note = d.Note;
                            doc.Person = s;

                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;

                            returnDocs.Add(doc);
                        }
                    }

                }

                return (returnDocs);
            }
            catch (Exception ext)
            {
                throw new Exception("Error getting specific contact documents: id - " + personId.ToString(), ext);
            }
        }

        /// <summary>
        /// For each agent from a wildcard browse, loads the person, collects every non-deleted
        /// PERSON document, including ones with no attachment name, and tags them with a PersonBase
        /// built from the browse summary. A failure for any one agent stops the whole list and is
        /// wrapped.
        /// </summary>
        public List<SimsDocument> GetAgentsDocuments()
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();
                SIMS.Processes.BrowseAgent agent = new BrowseAgent();
                agent.Browse(SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, "", SIMS.Entities.Cache.WildcardAny, new SIMS.Entities.Agency(), false, DateTime.Now);

                foreach(SIMS.Entities.AgentSummary agentSummary in agent.Agents)
                {
                    IIDEntity student = new Person(agentSummary.ID);
                    SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                    editStaff.Load(student.ID, System.DateTime.Now);

                    DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                    ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                    Documents docs = manageDocProcess.Entity.Documents;

                    PersonBase s = new PersonBase();
                    s.ID = agentSummary.ID;
                    // Title is joined as an object and LegalSurname is trimmed. A null surname
                    // throws.
                    s.Name = agentSummary.Title + " " + agentSummary.LegalSurname.Trim();
                    s.Type = PersonType.Agent.ToString();

                    foreach (Document d in docs)
                    {
                        if (!d.Deleted)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Note = d.Note;
                            doc.Summary = d.Summary;
                            doc.Person = s;
                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;
                            returnDocs.Add(doc);
                        }
                    }

                }
                return returnDocs;
            }
            catch (Exception ext)
            {
                throw new Exception("Failed to retrieve Agents Documents", ext);
            }
        }

        /// <summary>
        /// Same steps as GetAgentsDocuments over every contact from a wildcard search. Each contact
        /// is loaded through EditEmployee to find its PERSON documents.
        /// </summary>
        public List<SimsDocument> GetContactsDocuments()
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();
                SIMS.Processes.BrowseContacts contact = new BrowseContacts();
                contact.Search(SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny);

                foreach (SIMS.Entities.ContactSummary contactSummary in contact.ContactSummarys)
                {
                    IIDEntity student = new Person(contactSummary.ID);
                    SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                    editStaff.Load(student.ID, System.DateTime.Now);

                    DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                    ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                    Documents docs = manageDocProcess.Entity.Documents;

                    PersonBase s = new PersonBase();
                    s.ID = contactSummary.ID;
                    s.Name = contactSummary.Title + " " + contactSummary.LegalSurname.Trim();
                    s.Type = PersonType.Contact.ToString();

                    foreach (Document d in docs)
                    {
                        if (!d.Deleted)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Note = d.Note;
                            doc.Summary = d.Summary;
                            doc.Person = s;
                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;
                            returnDocs.Add(doc);
                        }
                    }

                }

                return returnDocs;
            }
            catch (Exception ext)
            {
                throw new Exception("Failed to retrieve Contact Documents", ext);
            }
        }

        /// <summary>
        /// Same steps over every employee returned for EmployeeFilter.Staff. Each staff member is
        /// loaded once more to reach their documents.
        /// </summary>
        public List<SimsDocument> GetStaffDocumentsSummary()
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                BrowseEmployee staffBrowser = new BrowseEmployee();
                staffBrowser.Load(EmployeeFilter.Staff, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, SIMS.Entities.Cache.WildcardAny, false, DateTime.Now);

                foreach (EmployeeSummary staff in staffBrowser.Employees)
                {
                    IIDEntity student = new Person(staff.ID);
                    SIMS.Processes.EditEmployee editStaff = new EditEmployee();
                    editStaff.Load(student.ID, System.DateTime.Now);

                    DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(editStaff.Employee.ID, "PERSON");

                    ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                    Documents docs = manageDocProcess.Entity.Documents;

                    PersonBase s = new PersonBase();
                    s.ID = staff.ID;
                    s.Name = staff.Title + " " + staff.LegalSurname.Trim();
                    s.Type = PersonType.Staff.ToString();

                    foreach (Document d in docs)
                    {
                        if (!d.Deleted)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Note = d.Note;
                            doc.Summary = d.Summary;
                            doc.Person = s;
                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;
                            returnDocs.Add(doc);
                        }
                    }

                }

                return returnDocs;
            }
            catch (Exception ext)
            {
                throw new Exception("Failed to retrieve Staff Documents", ext);
            }
        }

        /// <summary>
        /// Works through six status lists in a fixed order and gathers each pupil's non-deleted
        /// PERSON documents once, however many lists the pupil appears in. Every browse and student
        /// load is a separate call, so the cost grows with pupils times statuses.
        /// </summary>
        public List<SimsDocument> GetStudentDocumentsSummary()
        {
            try
            {
                //need to add the On Roll as it is not includeded in current.
                List<String> statusesToCycle = new List<string>() { "Current", "On Roll", "Ever On Roll", "Guest", "Leaver", "Future" };

                // Every document from this method, including ones without an attachment name, goes
                // into this single list.
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                SIMS.Processes.StudentBrowseProcess studentBrowser = new StudentBrowseProcess();




                // Pupils seen so far. The lookup below scans the whole list for every pupil in
                // every status.
                List<PersonBase> processedPeople = new List<PersonBase>();

                foreach (string currentStatus in statusesToCycle)
                {

                    // The browser's "Any" codes for group, year, house and tier leave only the
                    // status as a filter.
                    SIMS.Entities.StudentSummarys students = studentBrowser.GetStudents(currentStatus, Cache.WildcardAny, Cache.WildcardAny, studentBrowser.RegistrationGroupAny.Code,
                                    studentBrowser.YearGroupAny.Code, studentBrowser.HouseAny.Code, studentBrowser.TierAny.Code, DateTime.Now, false);

                    foreach (SIMS.Entities.StudentSummary student in (System.Collections.ArrayList)students)
                    {
                        IIDEntity iStudent = new Person(student.ID);
                        SIMS.Processes.EditStudentInformation studentInfo = new EditStudentInformation();
                        studentInfo.Load(iStudent, System.DateTime.Now);

                        DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(studentInfo.Student.ID, "PERSON");

                        ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                        Documents docs = manageDocProcess.Entity.Documents;

                        PersonBase s = new PersonBase();
                        s.ID = student.ID;
                        s.Name = student.LegalListName;
                        s.Status = currentStatus;
                        s.Type = PersonType.Student.ToString();

                        bool personFound = false;

                        // The same pupil can appear under several statuses, such as Current and On
                        // Roll. The first PersonBase is kept and each new status is appended with
                        // a comma, so the documents added on the first pass carry every status.
                        foreach (PersonBase processedPerson in processedPeople)
                        {
                            if (processedPerson.ID == student.ID)
                            {
                                personFound = true;

                                // Contains is a substring test on the comma-joined status text.
                                // Example: a pupil found under Current and then Guest ends with
                                // the Status "Current,Guest".
                                if (!processedPerson.Status.Contains(currentStatus))
                                {
                                    processedPerson.Status = processedPerson.Status + "," + currentStatus;
                                    // s is switched to the shared PersonBase only when a new
                                    // status was appended. Either way, the pupil's documents are
                                    // not added again on this pass.
                                    s = processedPerson;
                                }
                            }
                        }

                        // Only a pupil's first appearance adds documents. Later appearances skip
                        // to the next pupil after any status has been added.
                        if (!personFound)
                        {
                            processedPeople.Add(s);
                        }
                        else
                            continue;

                        foreach (Document d in docs)
                        {
                            if (!d.Deleted)
                            {
                                SimsDocument doc = new SimsDocument();

                                doc.ID = d.ID;
                                doc.Summary = d.Summary;
                                doc.Note = d.Note;
                                doc.Person = s;
                                // This method also checks that Code is not null before copying it.
                                // The other collectors check only the type and status objects.
                                if (d.DocumentType != null)
                                {
                                    if (d.DocumentType.Code != null)
                                        doc.DocumentType = d.DocumentType.Code;
                                    else
                                        doc.DocumentType = "";
                                }
                                else
                                    doc.DocumentType = "";
                                if (d.DocumentStatus != null)
                                {
                                    if (d.DocumentStatus.Code != null)
                                        doc.DocumentStatus = d.DocumentStatus.Code;
                                    else
                                        doc.DocumentStatus = "";
                                }
                                else
                                    doc.DocumentStatus = "";
                                if (d.CreatedByIDAttribute != null)
                                {
                                    doc.CreatedByID = d.CreatedByIDAttribute.Value;
                                }
                                else
                                    doc.CreatedByID = 0;

                                doc.LastModificationDate = d.LastModificationDate;

                                doc.AttachmentName = d.AttachmentName;
                                returnDocs.Add(doc);
                            }
                        }
                    }
                }
                return returnDocs;
            }
            catch (Exception ext)
            {
                throw new Exception("Failed to retrieve Documents from SIMS", ext);
            }
        }



        /// <summary>
        /// Reports view permission on the staff documents domain. The next methods each check one
        /// domain in the same way.
        /// </summary>
        public bool CanSeeStaffDocuments()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StaffUserDocuments))
                return (true);
            else
                return (false);
        }

        public bool CanSeeContactDocuments()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.ContactDocuments))
                return (true);
            else
                return (false);
        }

        /// <summary>
        /// Agency documents are checked against the Agent domain itself, not a separate documents
        /// domain.
        /// </summary>
        public bool CanSeeAgencyDocuments()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Agent))
                return (true);
            else
                return (false);
        }

        public bool CanSeeStudentMedical()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentMedicalInformation))
                return (true);
            else
                return (false);
        }

        public bool CanSeeStudentSEN()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.StudentSenOgsMain))
                return (true);
            else
                return (false);
        }

        /// <summary>
        /// Requires view permission on Student and also that a StudentBrowseProcess can be
        /// constructed. Any exception from that constructor turns into false.
        /// </summary>
        public bool CanSeeStudentDocuments()
        {
            if (SIMS.Entities.Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Student))
            {
                try
                {
                    StudentBrowseProcess studentBrowser = new StudentBrowseProcess();

                    return (true);
                }
                catch
                {
                    return (false);
                }
            }
            else
                return (false);
        }

        /// <summary>
        /// Fills in PersonID on each pupil the caller passes by matching five fields against the
        /// full student list: UPN, surname, forename, gender and the date part of the date of
        /// birth. The first match wins, and unmatched pupils keep their PersonID. Comparisons are
        /// exact and case-sensitive, so "smith" does not match "Smith".
        /// </summary>
        public void LookupPupilIDs(ref List<PupilInformation> pupils)
        {
            try
            {
                List<PupilInformation> allStudents = GetStudentList();
                // The list itself is not replaced. The pupils in it are changed in place, which
                // the compiler allows only because PupilInformation is a class.
                foreach (PupilInformation pupil in pupils)
                {
                    foreach (PupilInformation student in allStudents)
                    {
                        if ((pupil.UPN == student.UPN) && (pupil.Surname == student.Surname) && (pupil.Forename == student.Forename) && (pupil.Gender == student.Gender) &&
                            (pupil.DateOfBirth.Date.CompareTo(student.DateOfBirth.Date) == 0))
                        {
                            pupil.PersonID = student.PersonID;
                            break;
                        }
                    }
                }
            }
            catch (Exception ext)
            {
                // The message gets a prefix and the original exception is kept as the inner
                // exception.
                throw new Exception("LookupPupilIDs - " + ext.Message, ext);
            }
        }

        /// <summary>
        /// Same matching as the overload above, applied to the pupilInfo inside each
        /// PupilAndDocumentInfo.
        /// </summary>
        public void LookupPupilIDs(ref List<PupilAndDocumentInfo> pupils)
        {
            try
            {
                List<PupilInformation> allStudents = GetStudentList();
                foreach (PupilAndDocumentInfo pupil in pupils)
                {
                    foreach (PupilInformation student in allStudents)
                    {
                        if ((pupil.pupilInfo.UPN == student.UPN) && (pupil.pupilInfo.Surname == student.Surname) && (pupil.pupilInfo.Forename == student.Forename) && (pupil.pupilInfo.Gender == student.Gender) &&
                            (pupil.pupilInfo.DateOfBirth.Date.CompareTo(student.DateOfBirth.Date) == 0))
                        {
                            pupil.pupilInfo.PersonID = student.PersonID;
                            break;
                        }
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("LookupPupilIDs - ", ext);
            }
        }

        /// <summary>
        /// Downloads the student's non-deleted documents that have an attachment name into
        /// savePath, after applying the export flags, and lists the files that were written in
        /// docInfoList. docInfoList is created fresh on each call, so earlier results are not
        /// carried over.
        /// </summary>
        public bool ExtractAllStudentDocsWithInfo(int studentId, string savePath, DocumentExportFlags flags, bool isDMSAZip, out List<SimsDocument> docInfoList)
        {
            try
            {
                docInfoList = new List<SimsDocument>();

                IIDEntity student = new Person(studentId);
                SIMS.Processes.EditStudentInformation studentInfo = new EditStudentInformation();
                studentInfo.Load(student, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(studentInfo.Student.ID, "PERSON");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            // The checks run in order, and any of them can clear saveDoc. A status
                            // of "private" always excludes; "confidential" needs ConfidentialDocs;
                            // major entity "studmed" needs MedicalDocs; and a major entity
                            // starting with "sen" needs SENDocs. All comparisons ignore case.
                            // Example: a confidential SEN document exported with only
                            // ConfidentialDocs is skipped because SENDocs is missing.
                            bool saveDoc = true;

                            //Check for SIMS document flags
                            if ((d.DocumentStatus != null) && (d.DocumentStatus.Description.Equals("private", StringComparison.OrdinalIgnoreCase)))
                                saveDoc = false;

                            if ((d.DocumentStatus != null) && (d.DocumentStatus.Description.Equals("confidential", StringComparison.OrdinalIgnoreCase)))
                            {
                                if (!flags.HasFlag(DocumentExportFlags.ConfidentialDocs))
                                    saveDoc = false;
                            }

                            if ((d.DocumentType != null) && (d.DocumentType.MajorEntityCode.Equals("studmed", StringComparison.OrdinalIgnoreCase)))
                            {
                                if (!flags.HasFlag(DocumentExportFlags.MedicalDocs))
                                    saveDoc = false;
                            }

                            if ((d.DocumentType != null) && (d.DocumentType.MajorEntityCode.StartsWith("sen", StringComparison.OrdinalIgnoreCase)))
                            {
                                if (!flags.HasFlag(DocumentExportFlags.SENDocs))
                                    saveDoc = false;
                            }

                            if (saveDoc)
                            {
                                // With isDMSAZip the file is named by the document id alone, with
                                // no extension, so each document gets its own path. Otherwise the
                                // attachment's file name is used, and two documents with the same
                                // name write to the same path. A backslash joins the folder and
                                // the name.
                                string fileName = savePath + "\\" + d.ID.ToString();

                                if(!isDMSAZip)
                                    fileName = savePath + "\\" + Path.GetFileName(d.AttachmentName);

                                // A failed download deletes whatever is at the path, and the
                                // document is left out of docInfoList. File.Delete does nothing
                                // when the file is absent.
                                if (SIMS.Processes.DocumentManagement.DownloadAttachment(d, fileName, false))
                                {
                                    SimsDocument doc = new SimsDocument();

                                    doc.ID = d.ID;

                                    // Summary and notes are included only when their flags are
                                    // set; otherwise they are "". Type and status codes are always
                                    // copied.
                                    if (flags.HasFlag(DocumentExportFlags.IncludeDescription))
                                        doc.Summary = d.Summary;
                                    else
                                        doc.Summary = "";

                                    if (flags.HasFlag(DocumentExportFlags.IncludeNotes))
                                        doc.Note = d.Note;
                                    else
                                        doc.Note = "";

                                    if (d.DocumentType != null)
                                        doc.DocumentType = d.DocumentType.Code;
                                    else
                                        doc.DocumentType = "";

                                    if (d.DocumentStatus != null)
                                        doc.DocumentStatus = d.DocumentStatus.Code;
                                    else
                                        doc.DocumentStatus = "";

                                    doc.AttachmentName = d.AttachmentName;

                                    doc.ImportExportResult = true;
                                    
                                    doc.LastModificationDate = d.LastModificationDate;

                                    docInfoList.Add(doc);
                                }
                                else
                                {
                                    System.IO.File.Delete(fileName);
                                }
                            }
                        }
                    }
                }


                return (false);
            }
            catch (Exception ext)
            {
                throw new Exception("ExtractAllStudentDocsWithInfo - ", ext);
            }
        }

        /// <summary>
        /// Reads the Student elements of the TPPersonStudent XML and builds a PupilInformation from
        /// six fields of each. A parse failure on any student ends the whole run and is rethrown
        /// with the message "GetStudentList".
        /// </summary>
        public void GetStudentXML()
        {
            List<PupilInformation> emptyList = new List<PupilInformation>();

            try
            {
                TPPersonStudent tPersonStudent = new TPPersonStudent();
                string towrite = tPersonStudent.GetXmlStudents();
                System.Xml.XmlDocument xmlPersonStudentOutput = new System.Xml.XmlDocument();
                xmlPersonStudentOutput.LoadXml(towrite);
                System.Xml.XmlNode parentNode = xmlPersonStudentOutput.DocumentElement; //<Students>
                System.Xml.XmlNodeList parentChildren = parentNode.ChildNodes;
                for (int i = 0; i < parentChildren.Count; i++)
                {
                    if (parentChildren[i].Name == "Student")
                    {
                        PupilInformation pup = new PupilInformation();
                        System.Xml.XmlNodeList singleStudentChildren = parentChildren[i].ChildNodes;
                        foreach (System.Xml.XmlNode node in singleStudentChildren)
                        {
                            if(node.Name == "UPN")
                            {
                                pup.UPN = node.InnerText;
                            }
                            if(node.Name == "Surname")
                            {
                                pup.Surname = node.InnerText;
                            }
                            if(node.Name == "Forename")
                            {
                                pup.Forename = node.InnerText;
                            }
                            if(node.Name == "PersonID")
                            {
                                pup.PersonID = int.Parse(node.InnerText);
                            }
                            if(node.Name == "Gender")
                            {
                                pup.Gender = node.InnerText;
                            }
                            if(node.Name == "DOB")
                            {
                                pup.DateOfBirth = DateTime.Parse(node.InnerText);
                            }
                        }
                        emptyList.Add(pup);
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("GetStudentList", ext);
            }
        }


        /// <summary>
        /// Turns the TPPersonStudent XML into one PupilInformation per Student element. A student
        /// whose data fails to parse is dropped quietly, while a failure to fetch or load the XML
        /// is wrapped and thrown.
        /// </summary>
        public List<PupilInformation> GetStudentList()
        {
            List<PupilInformation> emptyList = new List<PupilInformation>();

            try
            {
                TPPersonStudent tPersonStudent = new TPPersonStudent();
                string towrite = tPersonStudent.GetXmlStudents();
                System.Xml.XmlDocument xmlPersonStudentOutput = new System.Xml.XmlDocument();
                xmlPersonStudentOutput.LoadXml(towrite);
                System.Xml.XmlNode parentNode = xmlPersonStudentOutput.DocumentElement; //<Students>
                System.Xml.XmlNodeList parentChildren = parentNode.ChildNodes;
                // Only direct children of the root named "Student" are read. Other elements are
                // ignored.
                for (int i = 0; i < parentChildren.Count; i++)
                {
                    if (parentChildren[i].Name == "Student")
                    {
                        // Each student has its own try block. int.Parse on PersonID or
                        // DateTime.Parse on DOB can throw, and that only drops this student.
                        try
                        {
                        PupilInformation pup = new PupilInformation();
                        System.Xml.XmlNodeList singleStudentChildren = parentChildren[i].ChildNodes;
                        foreach (System.Xml.XmlNode node in singleStudentChildren)
                        {
                            if (node.Name == "UPN")
                            {
                                pup.UPN = node.InnerText;
                            }
                            if (node.Name == "Surname")
                            {
                                pup.Surname = node.InnerText;
                            }
                            if (node.Name == "Forename")
                            {
                                pup.Forename = node.InnerText;
                            }
                            if (node.Name == "PersonID")
                            {
                                pup.PersonID = int.Parse(node.InnerText);
                            }
                            if (node.Name == "Gender")
                            {
                                pup.Gender = node.InnerText;
                            }
                            if (node.Name == "DOB")
                            {
                                // DateTime.Parse follows the current culture, so the same DOB text
                                // can parse differently on machines with different settings.
                                pup.DateOfBirth = DateTime.Parse(node.InnerText);
                            }
                            if (node.Name == "AttendanceMode")
                            {
                                pup.AttendanceMode = node.InnerText;
                            }
                            if (node.Name == "YearTaughtIn")
                            {
                                pup.YearTaughtIn = node.InnerText;
                            }
                            if (node.Name == "HomeLanguage")
                            {
                                pup.HomeLanguage = node.InnerText;
                            }
                            if (node.Name == "NationalIdentity")
                            {
                                pup.NationalIdentity = node.InnerText;
                            }
                            if (node.Name == "Religion")
                            {
                                pup.Religion = node.InnerText;
                            }
                            if (node.Name == "Nationality")
                            {
                                pup.Nationality = node.InnerText;
                            }
                            if (node.Name == "RollMode")
                            {
                                pup.RollMode = node.InnerText;
                            }

                            DateTime convNode;
                            if (node.Name == "RegGroup")
                            {
                                pup.RegGroup = node.InnerText;
                            }
                            if (node.Name == "YearGroup")
                            {
                                pup.YearGroup = node.InnerText;
                            }
                            if (node.Name == "House")
                            {
                                pup.HouseGroup = node.InnerText;
                            }
                            // TryParse leaves the field at its default when the text does not
                            // parse. A bad admission or leaving date does not drop the student.
                            if (node.Name == "AdmissionDate")
                            {
                                if (DateTime.TryParse(node.InnerText, out convNode))
                                    pup.AdmissionDate = convNode;
                            }
                            if (node.Name == "DateOfLeaving")
                            {
                                if (DateTime.TryParse(node.InnerText, out convNode))
                                    pup.DateOfLeaving = convNode;
                            }
                            if (node.Name == "AdmissionNumber")
                            {
                                pup.AdmissionNumber = node.InnerText;
                            }
                        }
                        emptyList.Add(pup);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("GetStudentList", ext);
            }

            return(emptyList);
        }

        /// <summary>
        /// Filter definitions keyed by field name. The keys match the Student element names and the
        /// SelectedFilter.Name values that GetFilteredStudentList checks. The public setter lets a
        /// caller swap the dictionary out.
        /// </summary>
        public SortedDictionary<string, AdvancedFilter> AdvancedFilters
        {
            get;
            set;
        }

        /// <summary>
        /// Resets the dictionary to 13 definitions: four date filters, eight collection filters and
        /// FSM. The third argument is false for every entry except FSM. Add throws on a repeated
        /// key, which is why Clear runs first.
        /// </summary>
        private void BuildAdvancedFilterList()
        {
            AdvancedFilters.Clear();
            AdvancedFilters.Add("DOB", new AdvancedFilter("Date of Birth", FilterType.Date, false));
            AdvancedFilters.Add("Gender", new AdvancedFilter("Gender", FilterType.Collection, false));
            AdvancedFilters.Add("AttendanceMode", new AdvancedFilter("Attendance Mode", FilterType.Collection, false));
            AdvancedFilters.Add("YearTaughtIn", new AdvancedFilter("Year Taught In", FilterType.Collection, false));
            AdvancedFilters.Add("HomeLanguage", new AdvancedFilter("Home Language", FilterType.Collection, false));
            AdvancedFilters.Add("NationalIdentity", new AdvancedFilter("National Identity", FilterType.Collection, false));
            AdvancedFilters.Add("Ethnicity", new AdvancedFilter("Ethnicity", FilterType.Collection, false));
            AdvancedFilters.Add("Religion", new AdvancedFilter("Religion", FilterType.Collection, false));
            AdvancedFilters.Add("Nationality", new AdvancedFilter("Nationality", FilterType.Collection, false));
            AdvancedFilters.Add("RollMode", new AdvancedFilter("RollMode", FilterType.Collection, false));
            AdvancedFilters.Add("AdmissionDate", new AdvancedFilter("Admission Date", FilterType.Date, false));
            AdvancedFilters.Add("DateOfLeaving", new AdvancedFilter("Date Of Leaving", FilterType.Date, false));
            AdvancedFilters.Add("FSM", new AdvancedFilter("Free School Meals", FilterType.Date, true));

            // Gender values are fixed here. The collection filters below get their values from the
            // student data.
            AdvancedFilters["Gender"].PossibleValues.Add("Male", "Male");
            AdvancedFilters["Gender"].PossibleValues.Add("Female", "Female");
        }

        /// <summary>
        /// Rebuilds the filter list, then fills PossibleValues for each collection filter with the
        /// distinct non-empty values found in the student XML, using the text as both key and
        /// display. Ethnicity is filled last from the "Ethnic" groups. Date filters and FSM get no
        /// values here.
        /// </summary>
        public void GetAdvancedfilterValues()
        {
            try
            {
                BuildAdvancedFilterList();
                TPPersonStudent tPersonStudent = new TPPersonStudent();
                string towrite = tPersonStudent.GetXmlStudents();
                System.Xml.XmlDocument xmlPersonStudentOutput = new System.Xml.XmlDocument();
                xmlPersonStudentOutput.LoadXml(towrite);
                System.Xml.XmlNode parentNode = xmlPersonStudentOutput.DocumentElement; //<Students>
                System.Xml.XmlNodeList parentChildren = parentNode.ChildNodes;
                for (int i = 0; i < parentChildren.Count; i++)
                {
                    if (parentChildren[i].Name == "Student")
                    {
                        // A problem with one student is skipped, so the values of the other
                        // students are still collected.
                        try
                        {
                            System.Xml.XmlNodeList singleStudentChildren = parentChildren[i].ChildNodes;
                            foreach (System.Xml.XmlNode node in singleStudentChildren)
                            {
                                if (node.Name == "AttendanceMode")
                                {
                                    // The ContainsKey guard keeps Add from throwing on a value
                                    // already seen. Empty text is never added.
                                    if (node.InnerText != "" && !AdvancedFilters["AttendanceMode"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["AttendanceMode"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "YearTaughtIn")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["YearTaughtIn"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["YearTaughtIn"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "HomeLanguage")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["HomeLanguage"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["HomeLanguage"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "NationalIdentity")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["NationalIdentity"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["NationalIdentity"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "Religion")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["Religion"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["Religion"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "Nationality")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["Nationality"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["Nationality"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                                if (node.Name == "RollMode")
                                {
                                    if (node.InnerText != "" && !AdvancedFilters["RollMode"].PossibleValues.ContainsKey(node.InnerText))
                                        AdvancedFilters["RollMode"].PossibleValues.Add(node.InnerText, node.InnerText);
                                }
                            }
                        }
                        catch { }
                    }
                }

                TPGroupManagement group = new TPGroupManagement();

                // Ethnicity maps each group description to its BaseGroupID. That id is what
                // GetFilteredStudentList expects back as SelectedFilter.Value. When two groups
                // share a description, the first one is kept.
                string groups = group.GetXmlGroups(System.DateTime.Now, "Ethnic");
                xmlPersonStudentOutput.LoadXml(groups);
                parentNode = xmlPersonStudentOutput.DocumentElement;
                parentChildren = parentNode.ChildNodes;
                for (int i = 0; i < parentChildren.Count; i++)
                {
                    if (parentChildren[i].Name == "Group")
                    {
                        string des = "";
                        string pID = "";
                        System.Xml.XmlNodeList singleGroupChildren = parentChildren[i].ChildNodes;
                        foreach (System.Xml.XmlNode node in singleGroupChildren)
                        {
                            if (node.Name == "Description")
                            {
                                des = node.InnerText;
                            }
                            if (node.Name == "BaseGroupID")
                            {
                                pID = node.InnerText;
                            }

                        }
                        if (des != "" && pID != "" && !AdvancedFilters["Ethnicity"].PossibleValues.ContainsKey(des))
                            AdvancedFilters["Ethnicity"].PossibleValues.Add(des, pID);
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("GetAdvancedfilterValues", ext);
            }
        }

        /// <summary>
        /// Returns the students in PupildIds that pass the filters. Every filter that matches a
        /// student adds one to that student's count. AndOr true keeps students whose count equals
        /// the number of filters; false keeps students with any match. Ethnicity and FSM filters
        /// are resolved to id lists first, and the student XML is then read once.
        /// </summary>
        public List<PupilInformation> GetFilteredStudentList(List<int> PupildIds, List<SelectedFilter> filters, bool AndOr)
        {
            List<PupilInformation> emptyList = new List<PupilInformation>();

            try
            {
                TPPersonStudent tPersonStudent = new TPPersonStudent();
                TPGroupManagement tPersonGroup = new TPGroupManagement();

                List<int> memberships = new List<int>();
                List<int> fsm = new List<int>();
                // The student XML is fetched before the filters are processed but parsed only
                // afterwards, because xmlOutput is reused for the group responses in between.
                string towrite = tPersonStudent.GetXmlStudents();

                System.Xml.XmlNode parentNode;
                System.Xml.XmlNodeList parentChildren;

                System.Xml.XmlDocument xmlOutput = new System.Xml.XmlDocument();
                
                foreach (SelectedFilter sfilter in filters)
                {
                    if (sfilter.Name == "Ethnicity")
                    {
                        System.Xml.XmlDocument xmlInput = new System.Xml.XmlDocument();
                        // The filter value is placed directly inside the BaseGroupID element of
                        // the request.
                        xmlInput.InnerXml = "<BaseGroups><BaseGroupID>" + sfilter.Value + "</BaseGroupID></BaseGroups>";
                        string outputMem = tPersonGroup.GetXmlMemberships(System.DateTime.Now, xmlInput);

                        xmlOutput.LoadXml(outputMem);
                        parentNode = xmlOutput.DocumentElement;
                        parentChildren = parentNode.ChildNodes;
                        for (int i = 0; i < parentChildren.Count; i++)
                        {
                            if (parentChildren[i].Name == "Membership")
                            {
                                DateTime endDate = DateTime.MinValue;
                                int pupId = 0;
                                System.Xml.XmlNodeList singleMemChildren = parentChildren[i].ChildNodes;
                                foreach (System.Xml.XmlNode node in singleMemChildren)
                                {
                                    if (node.Name == "PersonID")
                                    {
                                        pupId = int.Parse(node.InnerText);
                                    }
                                    if (node.Name == "EndDate")
                                    {
                                        if (node.InnerText != "") DateTime.TryParse(node.InnerText, out endDate);
                                    }

                                }
                                // A membership counts when it has a non-zero PersonID and either
                                // no end date or an end date after now. Every Ethnicity filter
                                // adds to the same list, so a student scores at most one match
                                // from it.
                                if (pupId != 0 && (endDate == DateTime.MinValue || endDate > DateTime.Now))
                                    memberships.Add(pupId);
                            }
                        }

                    }

                    if (sfilter.Name == "FSM")
                    {
                        string baseID = "";
                        // FSM looks up the "FreeMeal" groups and then requests memberships for one
                        // base group id.
                        string fsmgroup = tPersonGroup.GetXmlGroups(System.DateTime.Now, "FreeMeal");
                        xmlOutput.LoadXml(fsmgroup);
                        parentNode = xmlOutput.DocumentElement;
                        parentChildren = parentNode.ChildNodes;
                        for (int i = 0; i < parentChildren.Count; i++)
                        {
                            if (parentChildren[i].Name == "Group")
                            {
                                System.Xml.XmlNodeList singleGroupChildren = parentChildren[i].ChildNodes;
                                foreach (System.Xml.XmlNode node in singleGroupChildren)
                                {
                                    // With several FreeMeal groups, baseID ends as the id of the
                                    // last one. With none it stays "", and the request carries an
                                    // empty id.
                                    if (node.Name == "BaseGroupID")
                                    {
                                        baseID = node.InnerText;
                                    }
                                }
                            }
                        }

                        System.Xml.XmlDocument xmlInput = new System.Xml.XmlDocument();
                        xmlInput.InnerXml = "<BaseGroups><BaseGroupID>" + baseID + "</BaseGroupID></BaseGroups>";
                        string outputMem = tPersonGroup.GetXmlMemberships(System.DateTime.Now, xmlInput);
                        xmlOutput.LoadXml(outputMem);
                        parentNode = xmlOutput.DocumentElement;
                        parentChildren = parentNode.ChildNodes;
                        for (int i = 0; i < parentChildren.Count; i++)
                        {
                            if (parentChildren[i].Name == "Membership")
                            {
                                DateTime endDate = DateTime.MinValue;
                                DateTime startDate = DateTime.MinValue;
                                int pupId = 0;
                                System.Xml.XmlNodeList singleMemChildren = parentChildren[i].ChildNodes;
                                foreach (System.Xml.XmlNode node in singleMemChildren)
                                {
                                    if (node.Name == "PersonID")
                                    {
                                        pupId = int.Parse(node.InnerText);
                                    }
                                    if (node.Name == "StartDate")
                                    {
                                        if (node.InnerText != "") DateTime.TryParse(node.InnerText, out startDate);
                                    }
                                    if (node.Name == "EndDate")
                                    {
                                        if (node.InnerText != "") DateTime.TryParse(node.InnerText, out endDate);
                                    }

                                }
                                if (pupId != 0)
                                {
                                    // GreatEq accepts a membership that starts on or after the
                                    // filter's StartDate, or one that started on or before it and
                                    // has no end date. LessEq accepts any membership that starts
                                    // on or before StartDate. Example: a membership begun before
                                    // StartDate and still open passes GreatEq.
                                    if (sfilter.Comparison == FilterComparison.GreatEq && (startDate != DateTime.MinValue && startDate >= sfilter.StartDate))
                                        fsm.Add(pupId);
                                    else if (sfilter.Comparison == FilterComparison.GreatEq && (startDate != DateTime.MinValue && startDate <= sfilter.StartDate && endDate== DateTime.MinValue))
                                        fsm.Add(pupId);
                                    else if (sfilter.Comparison == FilterComparison.LessEq && (startDate != DateTime.MinValue && startDate <= sfilter.StartDate))
                                        fsm.Add(pupId);

                                    // Between needs both dates, with the start on or after the
                                    // filter's StartDate and not after the membership's own end
                                    // date.
                                    if (sfilter.Comparison == FilterComparison.Between && (startDate != DateTime.MinValue && endDate != DateTime.MinValue &&
                                        startDate >= sfilter.StartDate && startDate <= endDate))
                                        fsm.Add(pupId);

                                    // Current accepts a membership that has started by now and has
                                    // either no end date or an end date on or after now. A student
                                    // can be added to fsm more than once, but Contains still
                                    // scores one match.
                                    if (sfilter.Comparison == FilterComparison.Current && (startDate != DateTime.MinValue && startDate <= DateTime.Now &&
                                        (endDate == DateTime.MinValue || endDate >= DateTime.Now))) 
                                        fsm.Add(pupId);
                                }
                            }
                        }
                    }
                }

                // The student XML fetched at the start is parsed now, after xmlOutput was used for
                // the group responses.
                xmlOutput.LoadXml(towrite);
                parentNode = xmlOutput.DocumentElement; //<Students>
                parentChildren = parentNode.ChildNodes;
                for (int i = 0; i < parentChildren.Count; i++)
                {
                    if (parentChildren[i].Name == "Student")
                    {
                        // The count and the validity flag are reset for each student. An exception
                        // inside the element loop drops the student silently.
                        int numOfAnds = 0;
                        bool validPupil = false;
                        try
                        {
                            PupilInformation pup = new PupilInformation();
                            System.Xml.XmlNodeList singleStudentChildren = parentChildren[i].ChildNodes;
                            foreach (System.Xml.XmlNode node in singleStudentChildren)
                            {
                                if (node.Name == "UPN")
                                {
                                    pup.UPN = node.InnerText;
                                }
                                if (node.Name == "Surname")
                                {
                                    pup.Surname = node.InnerText;
                                }
                                if (node.Name == "Forename")
                                {
                                    pup.Forename = node.InnerText;
                                }
                                // Only students whose PersonID is in PupildIds can be returned.
                                // Their Ethnicity and FSM matches are counted here.
                                if (node.Name == "PersonID")
                                {
                                    pup.PersonID = int.Parse(node.InnerText);
                                    if (PupildIds.Contains(pup.PersonID))
                                    {
                                        validPupil = true;
                                        if (memberships.Contains(pup.PersonID)) 
                                            numOfAnds++;
                                        if (fsm.Contains(pup.PersonID)) 
                                            numOfAnds++;
                                    }
                                }
                                if (node.Name == "Gender")
                                {
                                    pup.Gender = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "Gender")
                                        {
                                            // Equal and Not compare the filter value with the
                                            // element text exactly and case-sensitively. Every
                                            // Gender filter is checked, so two Gender filters can
                                            // each add to the count.
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.Gender) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.Gender) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "DOB")
                                {
                                    pup.DateOfBirth = DateTime.Parse(node.InnerText);
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "DOB")
                                        {
                                            // GreatEq and LessEq compare with StartDate, and
                                            // Between is inclusive at both ends. DateTime.Parse
                                            // throwing on DOB drops the student.
                                            if (item.Comparison == FilterComparison.GreatEq && pup.DateOfBirth >= item.StartDate) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.LessEq && pup.DateOfBirth <= item.StartDate) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Between && pup.DateOfBirth >= item.StartDate && pup.DateOfBirth <= item.EndDate) 
                                                numOfAnds++;   
                                        }
                                    }
                                }
                                if (node.Name == "AttendanceMode")
                                {
                                    pup.AttendanceMode = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "AttendanceMode")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.AttendanceMode) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.AttendanceMode) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "YearTaughtIn")
                                {
                                    pup.YearTaughtIn = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "YearTaughtIn")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.YearTaughtIn) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.YearTaughtIn) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "HomeLanguage")
                                {
                                    pup.HomeLanguage = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "HomeLanguage")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.HomeLanguage) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.HomeLanguage) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "NationalIdentity")
                                {
                                    pup.NationalIdentity = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "NationalIdentity")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.NationalIdentity) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.NationalIdentity) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "Religion")
                                {
                                    pup.Religion = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "Religion")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.Religion) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.Religion) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "Nationality")
                                {
                                    pup.Nationality = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "Nationality")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.Nationality) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.Nationality) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                if (node.Name == "RollMode")
                                {
                                    pup.RollMode = node.InnerText;
                                    foreach (SelectedFilter item in filters)
                                    {
                                        if (item.Name == "RollMode")
                                        {
                                            if (item.Comparison == FilterComparison.Equal && item.Value == pup.RollMode) 
                                                numOfAnds++;
                                            else if (item.Comparison == FilterComparison.Not && item.Value != pup.RollMode) 
                                                numOfAnds++;
                                        }
                                    }
                                }
                                DateTime convNode;
                                if (node.Name == "AdmissionDate")
                                {
                                    // A date filter is counted only when the date parses. A
                                    // student without an admission date can never meet an
                                    // AdmissionDate filter.
                                    if (DateTime.TryParse(node.InnerText, out convNode))
                                    {
                                        pup.AdmissionDate = convNode;
                                        foreach (SelectedFilter item in filters)
                                        {
                                            if (item.Name == "AdmissionDate")
                                            {
                                                if (item.Comparison == FilterComparison.GreatEq && pup.AdmissionDate >= item.StartDate) 
                                                    numOfAnds++;
                                                else if (item.Comparison == FilterComparison.LessEq && pup.AdmissionDate <= item.StartDate) 
                                                    numOfAnds++;
                                                else if (item.Comparison == FilterComparison.Between && pup.AdmissionDate >= item.StartDate && pup.AdmissionDate <= item.EndDate) 
                                                    numOfAnds++;
                                            }
                                        }
                                    }
                                }
                                if (node.Name == "DateOfLeaving")
                                {
                                    if (DateTime.TryParse(node.InnerText, out convNode))
                                    {
                                        pup.DateOfLeaving = convNode;
                                        foreach (SelectedFilter item in filters)
                                        {
                                            if (item.Name == "DateOfLeaving")
                                            {
                                                if (item.Comparison == FilterComparison.GreatEq && pup.DateOfLeaving >= item.StartDate) 
                                                    numOfAnds++;
                                                else if (item.Comparison == FilterComparison.LessEq && pup.DateOfLeaving <= item.StartDate) 
                                                    numOfAnds++;
                                                else if (item.Comparison == FilterComparison.Between && pup.DateOfLeaving >= item.StartDate && pup.DateOfLeaving <= item.EndDate) 
                                                    numOfAnds++;
                                            }
                                        }
                                    }
                                }
                                if (node.Name == "RegGroup")
                                {
                                    pup.RegGroup = node.InnerText;
                                }
                                if (node.Name == "YearGroup")
                                {
                                    // The "Year " and "year " prefixes are removed, so "Year 7" is
                                    // stored as "7". This happens only here, not in
                                    // GetStudentList.
                                    pup.YearGroup = node.InnerText.Replace("Year ","").Replace("year ","");
                                }
                                if (node.Name == "House")
                                {
                                    pup.HouseGroup = node.InnerText;
                                }
                                if (node.Name == "AdmissionNumber")
                                {
                                    pup.AdmissionNumber = node.InnerText;
                                }
                            }
                            // Example with Gender Equal "Male" and DOB GreatEq S: in AND mode a
                            // boy born on or after S scores 2 of 2 and is kept. OR mode keeps any
                            // valid student with a count above 0. With no filters, AND mode keeps
                            // every student in PupildIds (0 equals 0) and OR mode keeps none.
                            if (validPupil && ((AndOr && numOfAnds == filters.Count) | (!AndOr && numOfAnds > 0))) 
                                emptyList.Add(pup);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("GetFilteredStudentList", ext);
            }

            return (emptyList);
        }
        
        /// <summary>
        /// Returns the same dictionary instance, so changes the caller makes show up in this
        /// bridge.
        /// </summary>
        public SortedDictionary<string, SimsBridgeInterface.AdvancedFilter> ReturnAdvancedFilters()
        {
            return AdvancedFilters;
        }

        /// <summary>
        /// Loads studentID as a student even for an application. For an application the link
        /// instead uses studentID directly as the application id under "APPLN". Only the first
        /// document with a matching ID is deleted and saved; no match changes nothing.
        /// </summary>
        public void DeleteDocuments(int docID, int studentID, PersonType personType)
        {
            try
            {
                IIDEntity parentEntity = new Person(studentID);
                SIMS.Processes.EditStudentInformation edits = new EditStudentInformation();
                edits.Load(parentEntity, System.DateTime.Now);

                DocumentLinkedEntity linkedPersonEntity;
                if (personType == PersonType.Application)
                {
                    linkedPersonEntity = new DocumentLinkedEntity(studentID, "APPLN");
                }
                else
                {
                    linkedPersonEntity = new DocumentLinkedEntity(edits.Student.ID, "PERSON");
                }


                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docID)
                    {
                        d.Delete();
                        manageDocProcess.Save();
                        break;
                    }
                }
            }
            catch (Exception ext)
            {
                throw new Exception("DeleteDocuments", ext);
            }
        }

        //Status can be multiple so insert into a string
        public string GetStudentStatus(int studentID)
        {
            string retString = "";
            try
            {
                //need to add the On Roll as it is not includeded in current.
                List<String> statusesToCycle = new List<string>() { "Current", "On Roll", "Ever On Roll", "Guest", "Leaver", "Future" };

                // Runs the same six status browses as GetStudentDocumentsSummary and joins each
                // status the student appears in with commas, for example "Current,On Roll". Any
                // error ends the scan, and the statuses found so far are returned.
                SIMS.Processes.StudentBrowseProcess studentBrowser = new StudentBrowseProcess();

                foreach(string statusType in statusesToCycle)
                {
                    SIMS.Entities.StudentSummarys students = studentBrowser.GetStudents(statusType, Cache.WildcardAny, Cache.WildcardAny, studentBrowser.RegistrationGroupAny.Code,
                                studentBrowser.YearGroupAny.Code, studentBrowser.HouseAny.Code, studentBrowser.TierAny.Code, DateTime.Now, false);

                    foreach(SIMS.Entities.StudentSummary student in (System.Collections.ArrayList)students)
                    {   
                        if(student.ID == studentID)
                        {
                            if(String.IsNullOrEmpty(retString))
                                retString = statusType;
                            else
                            {
                                if(!retString.Contains(statusType))
                                    retString = retString + "," + statusType;
                            }
                            
                            // After a match, the rest of this status list is skipped and the next
                            // status is tried.
                            break;
                        }
                    }
                }
            }
            catch(Exception)
            {}

            return (retString);
        }

        /// <summary>
        /// Passes the criteria straight to ApplicationBrowser.Search and returns nine columns:
        /// application id, surname, chosen name or forename, intake group, admission group, date of
        /// birth as a short date, house, status description, and applicant person id.
        /// </summary>
        public DataTable GetPreAdmissionStudents(string forename, string surname, int intakeGroupID, int admissionGroupID, 
                                                 int applicationStatus, string tier, int houseID)
        {
            DataTable applicationTable = new DataTable();

            try
            {
                for (int j = 0; j < 9; j++)
                {
                    applicationTable.Columns.Add(j.ToString());
                }

                SIMS.Processes.Admissions.ApplicationBrowser applicationBrowser = new SIMS.Processes.Admissions.ApplicationBrowser();


                applicationBrowser.Search(forename, surname, intakeGroupID, admissionGroupID, applicationStatus, tier, houseID);

                foreach (SIMS.Entities.Admissions.Application application in applicationBrowser.Applications)
                {
                    // Column 0 holds the application id that the document methods use with
                    // "APPLN". Column 8 holds the applicant's person id.
                    Object[] values = new Object[9];
                    values[0] = application.ID;
                    values[1] = application.Applicant.Surname;
                    if (!String.IsNullOrEmpty(application.Applicant.ChosenName))
                    {
                        values[2] = application.Applicant.ChosenName;
                    }
                    else
                    {
                        values[2] = application.Applicant.Forename;
                    }
                    values[3] = application.AppliedIntakeGroup.Name;
                    values[4] = application.AppliedAdmissionGroup.Name;
                    values[5] = application.Applicant.DateOfBirth.ToShortDateString();
                    values[6] = application.HouseName;
                    
                    values[7] = application.Status.Description;
                    values[8] = application.Applicant.ID;

                    applicationTable.Rows.Add(values);
                }
            }
            catch (Exception e)
            {
                throw new Exception("GetPreAdmissionStudents", e);
            }

            return (applicationTable);
        }

        /// <summary>
        /// Collects active application statuses, intake groups and admission groups keyed by id,
        /// active tiers keyed by code, and active houses keyed by id. Any failure is wrapped with
        /// the method name.
        /// </summary>
        public PreAdmissionFilters ReturnPreAdmissionFilters()
        {
            PreAdmissionFilters returnStruct = new PreAdmissionFilters();

            try
            {
                SIMS.Processes.Admissions.ApplicationBrowser applicationBrowser = new SIMS.Processes.Admissions.ApplicationBrowser();

                foreach (SIMS.Entities.Admissions.ApplicationStatus status in applicationBrowser.ApplicationStatusCollection)
                {
                    if (status.Active)
                        returnStruct.ApplicationStatuses.Add(status.ID, status.Description);
                }

                foreach(SIMS.Entities.Admissions.IntakeGroup intakeGroup in applicationBrowser.IntakeGroups)
                {
                    if (intakeGroup.Active)
                        returnStruct.IntakeGroups.Add(intakeGroup.ID, intakeGroup.Name);
                }

                foreach(SIMS.Entities.Admissions.AdmissionGroup admissionGroup in applicationBrowser.AdmissionGroups)
                {
                    if (admissionGroup.ActiveAttribute.Value)
                        returnStruct.AdmissionGroups.Add(admissionGroup.ID, admissionGroup.Name);
                }

                // Tiers can be null, in which case the tier list stays as the new
                // PreAdmissionFilters left it.
                if (applicationBrowser.Tiers != null)
                {
                    foreach (Tier tier in applicationBrowser.Tiers)
                    {
                        if (tier.Active.Equals("A", StringComparison.OrdinalIgnoreCase))
                            returnStruct.Tiers.Add(tier.Code, new DescriptionsClass(tier.ShortName, tier.Description));
                    }
                }

                SIMS.Processes.StudentBrowseProcess studentProcess = new StudentBrowseProcess();

                foreach (House house in studentProcess.Houses)
                {
                    if (house.Active.Equals("A", StringComparison.OrdinalIgnoreCase))
                        returnStruct.HouseGroups.Add(house.ID, new DescriptionsClass(house.ShortName, house.Description));
                }

            }
            catch (Exception ext)
            {
                throw new Exception("ReturnPreAdmissionFilters", ext);
            }
            return (returnStruct);
        }

        /// <summary>
        /// Returns the application's non-deleted documents that have an attachment name. The
        /// application is found by searching with fixed arguments to fill in the applicant's name
        /// and status.
        /// </summary>
        private List<SimsDocument> GetSpecificApplication(int applicationId)
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();
                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(applicationId, "APPLN");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;

                PersonBase s = new PersonBase();
                s.Type = PersonType.Application.ToString();

                SIMS.Entities.Admissions.Application applicationToAdd = new SIMS.Entities.Admissions.Application();

                SIMS.Processes.Admissions.ApplicationBrowser applicationBrowser = new SIMS.Processes.Admissions.ApplicationBrowser();

                // The search arguments are fixed. If no application has a matching ID,
                // applicationToAdd stays the new Application created above.
                applicationBrowser.Search("", "", -1, -1, -1, "*", -1);

                foreach(SIMS.Entities.Admissions.Application application in applicationBrowser.Applications)
                {
                    if(application.ID == applicationId)
                    {
                        applicationToAdd = application;

                        break;
                    }
                }

                // PersonBase.ID holds the applicant's person id, while ApplicationID keeps the
                // application id that the documents are linked to.
                s.ID = applicationToAdd.Applicant.ID;
                s.Name = applicationToAdd.Applicant.LegalListName;
                s.ApplicationStatus = applicationToAdd.Status.Description;
                s.ApplicationID = applicationId;

                foreach (Document d in docs)
                {
                    if (!d.Deleted)
                    {
                        if (!d.AttachmentNameAttribute.IsNull)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Summary = d.Summary;
                            doc.Note = d.Note;
                            doc.Person = s;

                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;


                            returnDocs.Add(doc);
                        }
                    }
                }

                return (returnDocs);
            }
            catch (Exception e)
            {
                throw new Exception("Error getting specific application documents: id - " + applicationId.ToString(), e);
            }
        }

        /// <summary>
        /// For each application from a search with fixed arguments, collects every non-deleted
        /// "APPLN" document, including ones without an attachment name, with the applicant's
        /// details. The status argument differs from the one GetSpecificApplication passes.
        /// </summary>
        public List<SimsDocument> GetApplicationsDocuments()
        {
            try
            {
                List<SimsDocument> returnDocs = new List<SimsDocument>();

                SIMS.Processes.Admissions.ApplicationBrowser applicationBrowser= new SIMS.Processes.Admissions.ApplicationBrowser();

                applicationBrowser.Search("", "", -1, -1, -2, "*", -1); 

                foreach (SIMS.Entities.Admissions.Application application in applicationBrowser.Applications)
                {
                    DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(application.ID, "APPLN");

                    ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                    Documents docs = manageDocProcess.Entity.Documents;

                    PersonBase s = new PersonBase();
                    s.ID = application.Applicant.ID;
                    s.Name = application.Applicant.LegalListName;
                    s.ApplicationStatus = application.Status.Description;
                    s.Type = PersonType.Application.ToString();
                    s.ApplicationID = application.ID;

                    foreach (Document d in docs)
                    {
                        if (!d.Deleted)
                        {
                            SimsDocument doc = new SimsDocument();

                            doc.ID = d.ID;
                            doc.Note = d.Note;
                            doc.Summary = d.Summary;
                            doc.Person = s;
                            if (d.DocumentType != null)
                                doc.DocumentType = d.DocumentType.Code;
                            else
                                doc.DocumentType = "";
                            if (d.DocumentStatus != null)
                                doc.DocumentStatus = d.DocumentStatus.Code;
                            else
                                doc.DocumentStatus = "";
                            if (d.CreatedByIDAttribute != null)
                            {
                                doc.CreatedByID = d.CreatedByIDAttribute.Value;
                            }
                            else
                                doc.CreatedByID = 0;

                            doc.LastModificationDate = d.LastModificationDate;

                            doc.AttachmentName = d.AttachmentName;
                            returnDocs.Add(doc);
                        }
                    }

                }
                return returnDocs;
            }
            catch (Exception ext)
            {
                throw new Exception("Failed to retrieve Applications Documents", ext);
            }
        }

        /// <summary>
        /// Looks up the application's documents directly by application id under "APPLN", with no
        /// person load, and downloads the one matching docId to savePath + file name. Returns false
        /// with fileName null when none matches.
        /// </summary>
        private bool OpenApplicationDoc(int applicationId, int docId, string savePath, out string fileName)
        {
            try
            {
                fileName = null;
                DocumentLinkedEntity linkedPersonEntity = new DocumentLinkedEntity(applicationId, "APPLN");

                ManageEntityDocuments manageDocProcess = new ManageEntityDocuments(linkedPersonEntity);

                Documents docs = manageDocProcess.Entity.Documents;
                foreach (Document d in docs)
                {
                    if (d.ID == docId)
                    {
                        fileName = Path.GetFileName(d.AttachmentName);
                        return SIMS.Processes.DocumentManagement.DownloadAttachment(d, savePath + fileName, false);
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }


    }
}

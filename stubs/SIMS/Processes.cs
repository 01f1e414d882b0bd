// Stand-in for the SIMS .NET API's processes (SIMS.Processes; see Database.cs): log in, browse and load the
// in-memory school's people and records, manage their documents, and the third-party XML exports of pupils
// and groups, as 131's SimsBridge calls them.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SIMS.Entities;

namespace SIMS.Processes
{
    /// <summary>Logs a user in to a SIMS database: a signature for checked credentials, then the session.</summary>
    public class Login
    {
        static readonly System.Collections.Generic.List<Database> signatures = new System.Collections.Generic.List<Database>();
        readonly string database;

        /// <summary>The database this machine is set to.</summary>
        public Login()
        {
        }

        /// <summary>The server is this machine; the database names the school file.</summary>
        public Login(string server, string database)
        {
            this.database = database;
        }

        /// <summary>Checks the user's password on the database and gives the signature that opens it.</summary>
        public int GetDatabaseSignature(string userName, string password, string application, bool thirdParty)
        {
            Database db = Database.Open(database);
            db.User(userName, password);
            lock (signatures)
            {
                signatures.Add(db);
                return signatures.Count;
            }
        }

        public void Init(int signature, string userName, string password)
        {
            Database db;
            lock (signatures)
                db = signature > 0 && signature <= signatures.Count ? signatures[signature - 1] : null;
            if (db == null)
                throw new Error("Unknown database signature");
            Cache.Open(db, db.User(userName, password));
        }
    }

    public class DocManagementCache
    {
        /// <summary>Reads the document types and statuses of the logged-in database.</summary>
        public static void Populate()
        {
            SIMS.Entities.DocManagementCache.Populate(Database.Current);
        }
    }

    /// <summary>The servers that hold attachments; this database holds its own.</summary>
    public class DocumentServers
    {
    }

    public class MaintainHomeSchool
    {
        public HomeSchool HomeSchool { get; private set; }

        public void Load(int schoolId, bool readOnly, string entityCode)
        {
            XElement school = Database.Current.Root.Element("School");
            if (school.I("Id") != schoolId)
                throw new Error("No school " + schoolId);
            string logo = school.S("Logo");
            HomeSchool = new HomeSchool();
            if (!string.IsNullOrEmpty(logo))
                HomeSchool.Logo = System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(logo)));
        }
    }

    /// <summary>Browses the pupils; a user who may not view pupils cannot open it.</summary>
    public class StudentBrowseProcess
    {
        readonly Database db = Database.Current;

        public StudentBrowseProcess()
        {
            if (!Cache.InformationDomains.ViewPermitted(InformationDomainEnum.Student))
                throw new Error("You do not have permission to browse students");
        }

        public AbstractGroups Houses
        {
            get { return GroupsOf("House", row => new House(row)); }
        }

        public AbstractGroups RegistrationGroups
        {
            get { return GroupsOf("RegGroup", row => new RegistrationGroup(row)); }
        }

        public AbstractGroups YearGroups
        {
            get { return GroupsOf("YearGroup", row => new YearGroup(row)); }
        }

        AbstractGroups GroupsOf(string type, Func<XElement, AbstractGroup> make)
        {
            var groups = new AbstractGroups();
            foreach (XElement row in db.Groups(type))
                groups.Add(make(row));
            return groups;
        }

        static AbstractGroup Any
        {
            get { return new AbstractGroup(new XElement("Group", new XAttribute("Code", Cache.WildcardAny), new XAttribute("Description", "Any"))); }
        }

        public AbstractGroup RegistrationGroupAny
        {
            get { return Any; }
        }

        public AbstractGroup YearGroupAny
        {
            get { return Any; }
        }

        public AbstractGroup HouseAny
        {
            get { return Any; }
        }

        public AbstractGroup TierAny
        {
            get { return Any; }
        }

        /// <summary>
        /// The pupils of an enrolment status (AllCurrent: current and guests; Current and On Roll; Ever On Roll:
        /// current and leavers; Guest; Leaver; Future) whose names and group codes match.
        /// </summary>
        public StudentSummarys GetStudents(string status, string surname, string forename, string registrationGroup, string yearGroup,
                                           string house, string tier, DateTime effectiveDate, bool includeDetails)
        {
            string[] statuses;
            switch (status)
            {
                case "AllCurrent": statuses = new[] { "Current", "Guest" }; break;
                case "Current": case "On Roll": statuses = new[] { "Current" }; break;
                case "Ever On Roll": statuses = new[] { "Current", "Leaver" }; break;
                case "Guest": case "Leaver": case "Future": statuses = new[] { status }; break;
                default: throw new Error("Unknown student status " + status);
            }
            var students = new StudentSummarys();
            foreach (XElement pupil in db.People("Pupil"))
                if (statuses.Contains(pupil.S("Status")) && pupil.Matches("Surname", surname) && pupil.Matches("Forename", forename)
                    && pupil.Matches("RegGroup", registrationGroup) && pupil.Matches("YearGroup", yearGroup)
                    && pupil.Matches("House", house) && pupil.Matches("Tier", tier))
                    students.Add(new StudentSummary(pupil));
            return students;
        }
    }

    public class BrowseAgent
    {
        public EntityCollection<AgentSummary> Agents { get; } = new EntityCollection<AgentSummary>();

        public void Browse(string surname, string forename, string agencyName, string telephone, Agency agency, bool includeLeft, DateTime effectiveDate)
        {
            Agents.Value.Clear();
            foreach (XElement agent in Database.Current.People("Agent"))
                if (agent.Matches("Surname", surname) && agent.Matches("Forename", forename) && agent.Matches("Agency", agencyName))
                    Agents.Add(new AgentSummary(agent));
        }
    }

    public class BrowseContacts
    {
        public EntityCollection<ContactSummary> ContactSummarys { get; } = new EntityCollection<ContactSummary>();

        public void Search(string surname, string forename, string town, string postcode)
        {
            ContactSummarys.Value.Clear();
            foreach (XElement contact in Database.Current.People("Contact"))
            {
                XElement address = contact.Element("Address") ?? new XElement("Address");
                if (contact.Matches("Surname", surname) && contact.Matches("Forename", forename)
                    && address.Matches("Town", town) && address.Matches("Postcode", postcode))
                    ContactSummarys.Add(new ContactSummary(contact));
            }
        }
    }

    public class BrowseEmployee
    {
        public EntityCollection<EmployeeSummary> Employees { get; } = new EntityCollection<EmployeeSummary>();

        /// <summary>The staff (Staff: still employed on the date; Leavers: left by then; All) whose names, code and role match.</summary>
        public void Load(EmployeeFilter filter, string surname, string forename, string employeeCode, string role, string department,
                         bool includeDetails, DateTime effectiveDate)
        {
            Employees.Value.Clear();
            foreach (XElement staff in Database.Current.People("Staff"))
            {
                bool left = staff.Attribute("LeavingDate") != null && staff.D("LeavingDate") <= effectiveDate;
                if ((filter == EmployeeFilter.All || (filter == EmployeeFilter.Leavers) == left)
                    && staff.Matches("Surname", surname) && staff.Matches("Forename", forename) && staff.Matches("EmployeeCode", employeeCode)
                    && staff.Matches("Role", role) && staff.Matches("Department", department))
                    Employees.Add(new EmployeeSummary(staff));
            }
        }
    }

    /// <summary>Loads a person with a pupil's details and records; Student stays null for an unknown person.</summary>
    public class EditStudentInformationReadOnly
    {
        public Student Student { get; private set; }

        public StudentEditResult Load(IIDEntity student, DateTime effectiveDate)
        {
            Database db = Database.Current;
            XElement person = db.Person(student.ID);
            Student = person == null ? null : new Student(db, person);
            return person == null ? StudentEditResult.NotFound : StudentEditResult.Success;
        }
    }

    public class EditStudentInformation : EditStudentInformationReadOnly
    {
    }

    public class EditSENStudent
    {
        public SENStudent Student { get; private set; }

        public void Load(IIDEntity student, DateTime effectiveDate)
        {
            Student = new SENStudent(Database.Current.Person(student.ID) ?? throw new Error("No person " + student.ID));
        }
    }

    public class EditSENProvision
    {
        public EditSENProvision(SENStudent student, SENProvision provision)
        {
            Provision = provision;
        }

        public SENProvision Provision { get; }
    }

    public class EditSENEvent
    {
        public EditSENEvent(SENStudent student, SENEvent sEvent)
        {
            Event = sEvent;
        }

        public SENEvent Event { get; }
    }

    public class EditContact
    {
        public Contact Contact { get; private set; }

        public void Populate(IIDEntity person)
        {
            Database db = Database.Current;
            Contact = new Contact(db, db.Person(person.ID) ?? throw new Error("No person " + person.ID));
        }
    }

    /// <summary>Loads a person as an employee; Employee stays null for an unknown person.</summary>
    public class EditEmployee
    {
        public Employee Employee { get; private set; }

        public void Load(int personId, DateTime effectiveDate)
        {
            XElement person = Database.Current.Person(personId);
            Employee = person == null ? null : new Employee(person);
        }
    }

    public class EditAgent
    {
        public Agent Agent { get; private set; }

        public void Load(int personId, DateTime effectiveDate)
        {
            XElement person = Database.Current.Person(personId);
            Agent = person == null ? null : new Agent(person);
        }
    }

    public class MaintainExclusionDetails
    {
        public IIDEntity StudentSummaryEntity { get; set; }
        public EntityCollection<StudentExclusion> StudentExclusions { get; private set; }

        public void LoadExclusionDetails()
        {
            XElement pupil = Database.Current.Person(StudentSummaryEntity.ID) ?? throw new Error("No person " + StudentSummaryEntity.ID);
            StudentExclusions = AbstractCollection.Of<EntityCollection<StudentExclusion>>(
                pupil.Elements("Exclusion").Select(row => new StudentExclusion(row)));
        }
    }

    public class MaintainBehaviourDetails
    {
        public StudentBehaviour StudentBehaviour { get; private set; }

        public void LoadBehaviourDetails(IIDEntity student)
        {
            StudentBehaviour = new StudentBehaviour(Database.Current.Person(student.ID) ?? throw new Error("No person " + student.ID));
        }
    }

    /// <summary>The documents of a person or record; Save stores the new ones with their files and removes the deleted ones.</summary>
    public class ManageEntityDocuments
    {
        public ManageEntityDocuments(IDocumentLinkedEntity entity)
        {
            Entity = entity;
        }

        public IDocumentLinkedEntity Entity { get; }

        public void Save()
        {
            Database db = Database.Current;
            foreach (Document document in Entity.Documents.Value.Cast<Document>().ToList())
            {
                if (document.State == DocumentState.Unchanged)
                    continue;
                if (!Cache.InformationDomains.UpdatePermitted(document.Domain))
                    throw new Error("You do not have permission to change " + document.Domain + " documents");
                if (db.DatabaseMode != null && db.DatabaseMode.ReadOnly)
                    throw new Error("The database is open read-only");
                if (document.State == DocumentState.New)
                {
                    document.Insert(db);
                }
                else
                {
                    if (document.Row != null)
                        document.Row.Remove();
                    Entity.Documents.Value.Remove(document);
                }
            }
        }
    }

    public static class DocumentManagement
    {
        /// <summary>Writes a stored document's file; false when it has none. The stand-in opens no viewer.</summary>
        public static bool DownloadAttachment(Document document, string fileName, bool launch)
        {
            if (document.Row == null || document.Row.Value == "")
                return false;
            File.WriteAllBytes(fileName, Convert.FromBase64String(document.Row.Value));
            return true;
        }
    }

    /// <summary>The third-party export of the pupils as XML.</summary>
    public class TPPersonStudent
    {
        public string GetXmlStudents()
        {
            Database db = Database.Current;
            Func<XElement, string, XElement> group = (pupil, type) => new XElement(type, db.Group(type, pupil.S(type))?.S("Description"));
            return new XElement("Students", db.People("Pupil").Select(pupil => new XElement("Student",
                new XElement("PersonID", pupil.I("Id")),
                new[] { "UPN", "Surname", "Forename", "Gender", "AdmissionNumber", "AttendanceMode", "YearTaughtIn", "HomeLanguage",
                        "NationalIdentity", "Religion", "Nationality", "RollMode" }.Select(name => new XElement(name, pupil.S(name))),
                new XElement("DOB", pupil.S("DateOfBirth")),
                new XElement("AdmissionDate", pupil.S("AdmissionDate")),
                new XElement("DateOfLeaving", pupil.S("LeavingDate")),
                group(pupil, "RegGroup"), group(pupil, "YearGroup"), group(pupil, "House")))).ToString();
        }
    }

    /// <summary>The third-party export of the groups (User, Ethnic, FreeMeal, House, ...) and their memberships as XML.</summary>
    public class TPGroupManagement
    {
        public string GetXmlGroups(DateTime effectiveDate, string groupType)
        {
            return new XElement("Groups", Database.Current.Groups(groupType).Select(row => new XElement("Group",
                new XElement("BaseGroupID", row.I("Id")),
                new XElement("ShortName", row.S("ShortName")),
                new XElement("Description", row.S("Description")),
                new XElement("GroupType", groupType)))).ToString();
        }

        /// <summary>Every membership, past ones too, of the groups whose BaseGroupIDs the input lists.</summary>
        public string GetXmlMemberships(DateTime effectiveDate, XmlDocument baseGroups)
        {
            Database db = Database.Current;
            var memberships = new XElement("Memberships");
            foreach (XmlNode id in baseGroups.SelectNodes("//BaseGroupID"))
            {
                int groupId;
                XElement group = int.TryParse(id.InnerText, out groupId) ? db.Group(groupId) : null;
                if (group != null)
                    memberships.Add(group.Elements("Member").Select(member => new XElement("Membership",
                        new XElement("BaseGroupID", groupId),
                        new XElement("PersonID", member.I("PersonId")),
                        new XElement("StartDate", member.S("Start")),
                        new XElement("EndDate", member.S("End")))));
            }
            return memberships.ToString();
        }
    }
}

namespace SIMS.Processes.Admissions
{
    using SIMS.Entities.Admissions;

    /// <summary>Browses the applications for places, with the statuses and groups to choose from.</summary>
    public class ApplicationBrowser
    {
        readonly Database db = Database.Current;

        public ApplicationBrowser()
        {
            ApplicationStatusCollection = AbstractCollection.Of<EntityCollection<ApplicationStatus>>(
                db.Root.Elements("ApplicationStatus").Select(row => new ApplicationStatus(row)));
            IntakeGroups = AbstractCollection.Of<EntityCollection<IntakeGroup>>(db.Groups("Intake").Select(row => new IntakeGroup(row)));
            AdmissionGroups = AbstractCollection.Of<EntityCollection<AdmissionGroup>>(db.Groups("Admission").Select(row => new AdmissionGroup(row)));
            if (db.Groups("Tier").Any())
                Tiers = AbstractCollection.Of<AbstractGroups>(db.Groups("Tier").Select(row => new Tier(row)));
        }

        public EntityCollection<Application> Applications { get; } = new EntityCollection<Application>();
        public EntityCollection<ApplicationStatus> ApplicationStatusCollection { get; }
        public EntityCollection<IntakeGroup> IntakeGroups { get; }
        public EntityCollection<AdmissionGroup> AdmissionGroups { get; }

        /// <summary>The school's tiers; null when it has none.</summary>
        public AbstractGroups Tiers { get; }

        /// <summary>The applications whose applicant's names match and whose groups, status, tier and house are those given (a negative id or "*" for any).</summary>
        public void Search(string forename, string surname, int intakeGroupID, int admissionGroupID, int applicationStatus, string tier, int houseID)
        {
            Applications.Value.Clear();
            foreach (XElement row in db.Root.Elements("Application"))
            {
                XElement applicant = db.Person(row.I("Applicant"));
                if (applicant.Matches("Forename", forename) && applicant.Matches("Surname", surname) && row.Matches("Tier", tier)
                    && (intakeGroupID < 0 || row.I("Intake") == intakeGroupID) && (admissionGroupID < 0 || row.I("Admission") == admissionGroupID)
                    && (applicationStatus < 0 || row.I("Status") == applicationStatus) && (houseID < 0 || row.I("House") == houseID))
                    Applications.Add(new Application(db, row));
            }
        }
    }
}

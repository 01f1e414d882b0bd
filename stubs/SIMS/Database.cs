// Stand-in for the SIMS school information system as its .NET client API (SIMS.Entities, SIMS.Processes)
// reaches it: a third-party program's libraries and database, not served. Only the types and members that
// 131's SimsBridge calls are here. A SIMS database is a school held in memory: it is read once per process
// from an XML file (school.xml beside this file shows the form: the school, its users and what each may
// view or update, document types and statuses, groups and their members, pupils, staff, contacts, agents
// and applications), and the documents attached to its people are kept in it until the process ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SIMS.Entities
{
    /// <summary>The open SIMS database: a school file's rows.</summary>
    public class Database
    {
        static readonly Dictionary<string, Database> opened = new Dictionary<string, Database>();
        internal readonly XElement Root;

        Database(XElement root)
        {
            Root = root;
        }

        public DatabaseMode DatabaseMode { get; set; }

        /// <summary>
        /// The database a login names, else the one this machine is set to: the file in SIMS_SCHOOL, or
        /// school.xml beside the program. Each file is read once per process.
        /// </summary>
        internal static Database Open(string file)
        {
            file = Path.GetFullPath(file ?? Environment.GetEnvironmentVariable("SIMS_SCHOOL")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "school.xml"));
            lock (opened)
            {
                Database db;
                if (!opened.TryGetValue(file, out db))
                    opened[file] = db = new Database(XDocument.Load(file).Root);
                return db;
            }
        }

        internal static Database Current
        {
            get
            {
                if (Cache.CurrentDatabase == null)
                    throw new Error("Not logged in to SIMS");
                return Cache.CurrentDatabase;
            }
        }

        internal XElement User(string name, string password)
        {
            XElement user = Root.Elements("User").FirstOrDefault(u =>
                string.Equals(u.S("Name"), name, StringComparison.OrdinalIgnoreCase) && u.S("Password") == password);
            if (user == null)
                throw new Error("Login failed: the user name or password is not valid");
            return user;
        }

        internal IEnumerable<XElement> People(string type)
        {
            return Root.Elements("Person").Where(p => p.S("Type") == type);
        }

        internal XElement Person(int id)
        {
            return Root.Elements("Person").FirstOrDefault(p => p.I("Id") == id);
        }

        internal IEnumerable<XElement> Groups(string type)
        {
            return Root.Elements("Group").Where(g => g.S("Type") == type);
        }

        internal XElement Group(string type, string shortName)
        {
            return Groups(type).FirstOrDefault(g => g.S("ShortName") == shortName);
        }

        internal XElement Group(int id)
        {
            return Root.Elements("Group").FirstOrDefault(g => g.I("Id") == id);
        }
    }

    public class DatabaseMode
    {
        public DatabaseMode(bool readOnly)
        {
            ReadOnly = readOnly;
        }

        /// <summary>A read-only session saves no documents.</summary>
        public bool ReadOnly { get; }
    }

    /// <summary>The session of the logged-in user.</summary>
    public static class Cache
    {
        public static Database CurrentDatabase { get; private set; }
        public static School CurrentSchool { get; private set; }
        public static InformationDomains InformationDomains { get; private set; }
        public static bool ThirdPartyLogin { get; set; }
        internal static int CurrentUserId { get; private set; }

        /// <summary>The pattern that matches any value in a browse.</summary>
        public static string WildcardAny
        {
            get { return "*"; }
        }

        internal static void Open(Database db, XElement user)
        {
            CurrentDatabase = db;
            CurrentSchool = new School(db.Root.Element("School"));
            InformationDomains = new InformationDomains(user);
            CurrentUserId = user.I("PersonId");
            DocManagementCache.Clear();
        }
    }

    public class School
    {
        internal School(XElement row)
        {
            SchoolId = row.I("Id");
            LEAId = row.I("LeaId");
            SchoolName = row.S("Name");
            SchoolNumber = row.S("Number");
            LEANumber = row.S("LeaNumber");
            HeadTeacher = row.S("HeadTeacher");
        }

        public int SchoolId { get; }
        public int LEAId { get; }
        public string SchoolName { get; }
        public string SchoolNumber { get; }
        public string LEANumber { get; }
        public string HeadTeacher { get; }
    }

    /// <summary>The areas of SIMS information that a user's permissions name.</summary>
    public enum InformationDomainEnum
    {
        Student,
        StudentMedicalInformation,
        StudentExclusions,
        StudentSenOgsMain,
        StudentBehaviour,
        Contact,
        ContactDocuments,
        Agent,
        StaffUser,
        StaffUserDocuments,
        PreAdmissionLinkedDocument
    }

    /// <summary>What the logged-in user may view and update (its User row's View and Update lists; update implies view).</summary>
    public class InformationDomains
    {
        readonly HashSet<string> view, update;

        internal InformationDomains(XElement user)
        {
            update = new HashSet<string>((user.S("Update") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            view = new HashSet<string>((user.S("View") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            view.UnionWith(update);
        }

        public bool ViewPermitted(InformationDomainEnum domain)
        {
            return view.Contains(domain.ToString());
        }

        public bool UpdatePermitted(InformationDomainEnum domain)
        {
            return update.Contains(domain.ToString());
        }
    }

    /// <summary>A SIMS error, such as a refused login or a document that cannot be saved.</summary>
    public class Error : Exception
    {
        public Error(string message) : base(message)
        {
        }
    }

    /// <summary>Reads a row's attributes.</summary>
    static class Row
    {
        internal static string S(this XElement row, string name)
        {
            return (string)row.Attribute(name);
        }

        internal static int I(this XElement row, string name)
        {
            return (int?)row.Attribute(name) ?? 0;
        }

        internal static DateTime D(this XElement row, string name)
        {
            return (DateTime?)row.Attribute(name) ?? DateTime.MinValue;
        }

        internal static bool B(this XElement row, string name)
        {
            return (bool?)row.Attribute(name) ?? false;
        }

        /// <summary>A browse pattern: empty or "*" for any, a trailing "*" for a prefix, else the value itself (any case).</summary>
        internal static bool Matches(this XElement row, string name, string pattern)
        {
            string value = row.S(name) ?? "";
            if (string.IsNullOrEmpty(pattern) || pattern == Cache.WildcardAny)
                return true;
            if (pattern.EndsWith("*"))
                return value.StartsWith(pattern.TrimEnd('*'), StringComparison.OrdinalIgnoreCase);
            return value.Equals(pattern, StringComparison.OrdinalIgnoreCase);
        }
    }
}

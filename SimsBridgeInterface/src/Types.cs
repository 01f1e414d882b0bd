using System;
using System.Collections.Generic;

namespace SimsBridgeInterface
{
    /// <summary>The kind of person a document belongs to (an application stands for a pre-admission applicant).</summary>
    public enum PersonType
    {
        Student,
        Contact,
        Staff,
        Agent,
        Application
    }

    /// <summary>Where the plug-in puts today's date in an attached document's summary.</summary>
    public enum SummaryAppendOptions
    {
        None,
        AppendingDate,
        PrependingDate
    }

    /// <summary>Which of a pupil's documents an export takes, and what it keeps of them.</summary>
    [Flags]
    public enum DocumentExportFlags
    {
        None = 0,
        ConfidentialDocs = 1,
        MedicalDocs = 2,
        SENDocs = 4,
        IncludeDescription = 8,
        IncludeNotes = 16
    }

    /// <summary>How an advanced pupil filter is chosen: by dates or from a list of values.</summary>
    public enum FilterType
    {
        Date,
        Collection
    }

    public enum FilterComparison
    {
        Equal,
        Not,
        GreatEq,
        LessEq,
        Between,
        Current
    }

    /// <summary>Lists, by key, what the setup data offers: document types and statuses, and the school's groups.</summary>
    public class SimsSetupData
    {
        public Dictionary<string, string> DocumentTypes { get; set; }
        public Dictionary<string, string> DocumentStatuses { get; set; }
        public Dictionary<string, DescriptionsClass> HouseGroups { get; set; }
        public Dictionary<string, DescriptionsClass> RegistrationGroups { get; set; }
        public Dictionary<string, DescriptionsClass> YearGroups { get; set; }
    }

    public class DescriptionsClass
    {
        public DescriptionsClass(string shortName, string description)
        {
            ShortName = shortName;
            Description = description;
        }

        public string ShortName { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The filters of the pre-admissions browse, by id (tiers by code).</summary>
    public class PreAdmissionFilters
    {
        public Dictionary<int, string> ApplicationStatuses { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> IntakeGroups { get; set; } = new Dictionary<int, string>();
        public Dictionary<int, string> AdmissionGroups { get; set; } = new Dictionary<int, string>();
        public Dictionary<string, DescriptionsClass> Tiers { get; set; } = new Dictionary<string, DescriptionsClass>();
        public Dictionary<int, DescriptionsClass> HouseGroups { get; set; } = new Dictionary<int, DescriptionsClass>();
    }

    public class PupilInformation
    {
        public int PersonID { get; set; }
        public string UPN { get; set; }
        public string Surname { get; set; }
        public string Forename { get; set; }
        public string Gender { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string AdmissionNumber { get; set; }
        public string RegGroup { get; set; }
        public string YearGroup { get; set; }
        public string HouseGroup { get; set; }
        public string YearOfEntry { get; set; }
        public DateTime AdmissionDate { get; set; }
        public DateTime DateOfLeaving { get; set; }
        public string HomeEmail { get; set; }
        public string WorkEmail { get; set; }
        public string OtherEmail { get; set; }
        public string MobileNumber { get; set; }
        public string HouseNumber { get; set; }
        public string Street { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string PostCode { get; set; }
        public string AttendanceMode { get; set; }
        public string YearTaughtIn { get; set; }
        public string HomeLanguage { get; set; }
        public string NationalIdentity { get; set; }
        public string Religion { get; set; }
        public string Nationality { get; set; }
        public string RollMode { get; set; }
    }

    /// <summary>A pupil that the host matches to SIMS (LookupPupilIDs) with the documents it brings.</summary>
    public class PupilAndDocumentInfo
    {
        public PupilInformation pupilInfo { get; set; }
    }

    /// <summary>The person a listed document belongs to; Status holds a pupil's statuses, comma separated.</summary>
    public class PersonBase
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string ApplicationStatus { get; set; }
        public int ApplicationID { get; set; }
    }

    /// <summary>A document stored in SIMS, as the plug-in lists or exports it.</summary>
    public class SimsDocument
    {
        public int ID { get; set; }
        public string Summary { get; set; }
        public string Note { get; set; }
        public string DocumentType { get; set; }
        public string DocumentStatus { get; set; }
        public string AttachmentName { get; set; }
        public int CreatedByID { get; set; }
        public DateTime LastModificationDate { get; set; }
        public PersonBase Person { get; set; }
        public bool ImportExportResult { get; set; }
    }

    /// <summary>An advanced pupil filter: its display name, kind and the values it offers (key to value).</summary>
    public class AdvancedFilter
    {
        public AdvancedFilter(string name, FilterType type, bool groupBased)
        {
            Name = name;
            Type = type;
            GroupBased = groupBased;
        }

        public string Name { get; set; }
        public FilterType Type { get; set; }
        /// <summary>True when the matches come from group memberships, not from the pupils' own data.</summary>
        public bool GroupBased { get; set; }
        public Dictionary<string, string> PossibleValues { get; } = new Dictionary<string, string>();
    }

    /// <summary>A filter the user chose: a value (Equal, Not) or dates (GreatEq, LessEq, Between; Current for now).</summary>
    public class SelectedFilter
    {
        public string Name { get; set; }
        public FilterComparison Comparison { get; set; }
        public string Value { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}

// Stand-in for the SIMS .NET API's entities (SIMS.Entities; see Database.cs): the values, collections, groups,
// people, records and documents of the in-memory school that 131's SimsBridge reads, built from its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SIMS.Entities
{
    /// <summary>A value of an entity; IsNull when none is set.</summary>
    public class ValueAttribute<T>
    {
        public ValueAttribute()
        {
        }

        public ValueAttribute(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public bool IsNull
        {
            get { return Value == null; }
        }
    }

    public class AbstractCollection : IEnumerable
    {
        public ArrayList Value { get; } = new ArrayList();

        public int Count
        {
            get { return Value.Count; }
        }

        public void Add(object item)
        {
            Value.Add(item);
        }

        /// <summary>The item with this code, or null.</summary>
        public object ItemByCode(string code)
        {
            return Value.OfType<Lookup>().FirstOrDefault(item => item.Code == code);
        }

        public IEnumerator GetEnumerator()
        {
            return Value.GetEnumerator();
        }

        internal static C Of<C>(IEnumerable<object> items) where C : AbstractCollection, new()
        {
            C collection = new C();
            foreach (object item in items)
                collection.Add(item);
            return collection;
        }
    }

    public class EntityCollection<T> : AbstractCollection
    {
        public T Item(int index)
        {
            return (T)Value[index];
        }

        [System.Runtime.CompilerServices.IndexerName("ItemAt")]
        public T this[int index]
        {
            get { return Item(index); }
        }
    }

    /// <summary>A coded value: a document type or status, a group, a title, a phone's location.</summary>
    public class Lookup
    {
        public Lookup(string code, string description)
        {
            CodeAttribute.Value = code;
            Description = description;
        }

        public ValueAttribute<string> CodeAttribute { get; } = new ValueAttribute<string>();

        public string Code
        {
            get { return CodeAttribute.Value; }
        }

        public string Description { get; }

        public override string ToString()
        {
            return Description ?? "";
        }
    }

    public class Title : Lookup
    {
        internal Title(string title) : base(title, title)
        {
        }

        internal static Title Of(XElement person)
        {
            return string.IsNullOrEmpty(person.S("Title")) ? null : new Title(person.S("Title"));
        }
    }

    public class DocumentType : Lookup
    {
        internal DocumentType(XElement row) : base(row.S("Code"), row.S("Description"))
        {
            MajorEntityCode = row.S("MajorEntity") ?? "";
        }

        /// <summary>The kind of record the type belongs to: PERSON, STUDMED (medical), SEN..., and so on.</summary>
        public string MajorEntityCode { get; }
    }

    public class DocumentStatus : Lookup
    {
        internal DocumentStatus(XElement row) : base(row.S("Code"), row.S("Description"))
        {
        }
    }

    /// <summary>The document types and statuses, once SIMS.Processes.DocManagementCache.Populate has read them.</summary>
    public static class DocManagementCache
    {
        static AbstractCollection types, statuses;

        public static AbstractCollection DocumentTypes
        {
            get { return types ?? throw new Error("The document management cache is not populated"); }
        }

        public static AbstractCollection DocumentStatuss
        {
            get { return statuses ?? throw new Error("The document management cache is not populated"); }
        }

        public static AbstractCollection GetDocumentTypes()
        {
            return DocumentTypes;
        }

        internal static void Populate(Database db)
        {
            types = AbstractCollection.Of<AbstractCollection>(db.Root.Elements("DocumentType").Select(row => new DocumentType(row)));
            statuses = AbstractCollection.Of<AbstractCollection>(db.Root.Elements("DocumentStatus").Select(row => new DocumentStatus(row)));
        }

        internal static void Clear()
        {
            types = statuses = null;
        }
    }

    /// <summary>A group of the school (its Group row): house, registration or year group, tier, and so on.</summary>
    public class AbstractGroup : Lookup
    {
        internal AbstractGroup(XElement row) : base(row.S("Code") ?? row.S("ShortName"), row.S("Description"))
        {
            ID = row.I("Id");
            ShortName = row.S("ShortName");
            Active = row.S("Active") ?? "A";
        }

        public int ID { get; }
        public string ShortName { get; }

        /// <summary>"A" for an active group.</summary>
        public string Active { get; }
    }

    public class House : AbstractGroup
    {
        internal House(XElement row) : base(row)
        {
        }
    }

    public class RegistrationGroup : AbstractGroup
    {
        internal RegistrationGroup(XElement row) : base(row)
        {
        }
    }

    public class YearGroup : AbstractGroup
    {
        internal YearGroup(XElement row) : base(row)
        {
        }
    }

    public class Tier : AbstractGroup
    {
        internal Tier(XElement row) : base(row)
        {
        }
    }

    public class AbstractGroups : EntityCollection<AbstractGroup>
    {
        public AbstractGroups ItemsByShortName(string shortName)
        {
            return Of<AbstractGroups>(Value.Cast<AbstractGroup>().Where(g => g.ShortName == shortName));
        }
    }

    public interface IIDEntity
    {
        int ID { get; }
    }

    public class PersonID : IIDEntity
    {
        public PersonID(int id)
        {
            ID = id;
        }

        public int ID { get; }
    }

    public class Person : PersonID
    {
        public Person(int id) : base(id)
        {
        }
    }

    /// <summary>A pupil (or applicant) as a browse lists it.</summary>
    public class StudentSummary : IIDEntity
    {
        internal StudentSummary(XElement person)
        {
            ID = person.I("Id");
            Surname = person.S("Surname");
            Forename = person.S("Forename");
            ChosenName = person.S("ChosenName");
            DateOfBirth = person.D("DateOfBirth");
            AdmissionNumber = person.S("AdmissionNumber");
            RegGroupAttribute.Value = person.S("RegGroup");
            YearGroupAttribute.Value = person.S("YearGroup");
            HouseAttribute.Value = person.S("House");
        }

        public int ID { get; }

        public int PersonID
        {
            get { return ID; }
        }

        public string Surname { get; }
        public string Forename { get; }
        public string ChosenName { get; }
        public DateTime DateOfBirth { get; }
        public string AdmissionNumber { get; }

        public string LegalListName
        {
            get { return Surname + ", " + Forename; }
        }

        /// <summary>The short names of the pupil's registration group, year group and house.</summary>
        public ValueAttribute<string> RegGroupAttribute { get; } = new ValueAttribute<string>();
        public ValueAttribute<string> YearGroupAttribute { get; } = new ValueAttribute<string>();
        public ValueAttribute<string> HouseAttribute { get; } = new ValueAttribute<string>();
    }

    public class StudentSummarys : ArrayList
    {
    }

    public enum StudentFilter
    {
        AllCurrent,
        Guest
    }

    public class ContactSummary : IIDEntity
    {
        /// <summary>The contact that this person is.</summary>
        public ContactSummary(IIDEntity person) : this(Database.Current.Person(person.ID) ?? throw new Error("No person " + person.ID))
        {
        }

        internal ContactSummary(XElement person)
        {
            ID = person.I("Id");
            Surname = person.S("Surname");
            Forename = person.S("Forename");
            Title = Title.Of(person);
        }

        public int ID { get; }

        public int PersonID
        {
            get { return ID; }
        }

        public string Surname { get; }
        public string Forename { get; }

        public string LegalSurname
        {
            get { return Surname; }
        }

        public Title Title { get; }
    }

    public class AgentSummary : ContactSummary
    {
        internal AgentSummary(XElement person) : base(person)
        {
        }
    }

    /// <summary>An agency that agents work for; a new one means any agency.</summary>
    public class Agency
    {
    }

    public enum EmployeeFilter
    {
        All,
        Staff,
        Leavers
    }

    public class EmployeeSummary : IIDEntity
    {
        internal EmployeeSummary(XElement person)
        {
            ID = person.I("Id");
            Surname = person.S("Surname");
            Forename = person.S("Forename");
            Title = person.S("Title");
            EmployeeCode = person.S("EmployeeCode");
        }

        public int ID { get; }

        public int PersonID
        {
            get { return ID; }
        }

        public string Surname { get; }
        public string Forename { get; }

        public string LegalSurname
        {
            get { return Surname; }
        }

        public string Title { get; }
        public string EmployeeCode { get; }
    }

    /// <summary>A person loaded for editing by the employee or agent process: any person of the school.</summary>
    public class Employee : IIDEntity
    {
        internal Employee(XElement person)
        {
            ID = person.I("Id");
            Title = person.S("Title") ?? "";
            LegalSurname = person.S("Surname") ?? "";
        }

        public int ID { get; }

        public int PersonID
        {
            get { return ID; }
        }

        public string Title { get; }
        public string LegalSurname { get; }
    }

    public class Agent : Employee
    {
        internal Agent(XElement person) : base(person)
        {
        }
    }

    /// <summary>A phone number or e-mail address: where it reaches the person, and whether it is their main one.</summary>
    public class ContactDetail
    {
        internal ContactDetail(XElement row)
        {
            Location = new Lookup(row.S("Location"), row.S("Location"));
            Main = new Lookup(row.B("Main") ? "T" : "F", null);
        }

        /// <summary>"H" home, "W" work, "M" mobile (phones), "O" other (e-mails).</summary>
        public Lookup Location { get; }

        /// <summary>"T" for the main one.</summary>
        public Lookup Main { get; }
    }

    public class Telephone : ContactDetail
    {
        internal Telephone(XElement row) : base(row)
        {
            Number = row.S("Number");
        }

        public string Number { get; }
    }

    public class EMail : ContactDetail
    {
        internal EMail(XElement row) : base(row)
        {
            Address = row.S("Address");
        }

        public string Address { get; }
    }

    public class TelephoneCollection : EntityCollection<Telephone>
    {
    }

    public class EMailCollection : EntityCollection<EMail>
    {
    }

    public class Address
    {
        internal Address(XElement row)
        {
            HouseNumber = row.S("HouseNumber");
            Street = row.S("Street");
            Town = row.S("Town");
            County = row.S("County");
            Postcode = row.S("Postcode");
        }

        public string HouseNumber { get; }
        public string Street { get; }
        public string Town { get; }
        public string County { get; }
        public string Postcode { get; }
    }

    public class AddressCollection : EntityCollection<Address>
    {
    }

    public class Communication
    {
        internal Communication(XElement person)
        {
            Phones = AbstractCollection.Of<TelephoneCollection>(person.Elements("Phone").Select(row => new Telephone(row)));
            Emails = AbstractCollection.Of<EMailCollection>(person.Elements("Email").Select(row => new EMail(row)));
        }

        public TelephoneCollection Phones { get; }
        public EMailCollection Emails { get; }
    }

    /// <summary>One of a pupil's contacts (its Contact row): who, and whether they get the pupil's correspondence.</summary>
    public class StudentContact
    {
        internal StudentContact(XElement row)
        {
            ContactPerson = new PersonID(row.I("PersonId"));
            Correspondence = row.B("Correspondence");
        }

        public PersonID ContactPerson { get; }
        public bool Correspondence { get; }
    }

    /// <summary>A contact's relationship to one pupil; priority 1 is contacted first.</summary>
    public class StudentRelationshipExt
    {
        internal StudentRelationshipExt(XElement pupil, XElement row)
        {
            Student = new StudentSummary(pupil);
            Priority = row.I("Priority");
            Correspondence = row.B("Correspondence");
        }

        public StudentSummary Student { get; }
        public int Priority { get; }
        public bool Correspondence { get; }
    }

    public class StudentRelationships : EntityCollection<StudentRelationshipExt>
    {
    }

    public class Contact : Communication, IIDEntity
    {
        internal Contact(Database db, XElement person) : base(person)
        {
            ID = person.I("Id");
            Forename = person.S("Forename");
            Surname = person.S("Surname");
            Title = Title.Of(person);
            Relationships = AbstractCollection.Of<StudentRelationships>(
                from pupil in db.People("Pupil")
                from row in pupil.Elements("Contact")
                where row.I("PersonId") == ID
                select new StudentRelationshipExt(pupil, row));
        }

        public int ID { get; }

        public int PersonID
        {
            get { return ID; }
        }

        public string Forename { get; }
        public string Surname { get; }
        public Title Title { get; }
        public StudentRelationships Relationships { get; }
    }

    public class AdditionalInformation
    {
        public DateTime DateOfAdmission { get; internal set; }
        public DateTime DateOfBirth { get; internal set; }
    }

    public class StudentMedicalCondition
    {
        internal StudentMedicalCondition(XElement row)
        {
            PerMedicalConditionId = row.I("Id");
            ConditionDescription = row.S("Description");
            InformationReceivedOn = row.D("Received");
        }

        public int PerMedicalConditionId { get; }
        public string ConditionDescription { get; }
        public DateTime InformationReceivedOn { get; }
    }

    public class StudentMedicalEvent
    {
        internal StudentMedicalEvent(XElement row)
        {
            PerMedicalEventId = row.I("Id");
            EventDate = row.D("Date");
            EventDescription = row.S("Description");
        }

        public int PerMedicalEventId { get; }
        public DateTime EventDate { get; }
        public string EventDescription { get; }
    }

    /// <summary>A person loaded by the student processes: any person of the school, with a pupil's records when it is one.</summary>
    public class Student : Communication, IIDEntity
    {
        internal Student(Database db, XElement person) : base(person)
        {
            ID = person.I("Id");
            Forename = person.S("Forename");
            Surname = person.S("Surname");
            UPN = person.S("UPN");
            AdmissionNumber = person.S("AdmissionNumber");
            RegGroup = GroupOf(db, "RegGroup", person);
            YearGroup = GroupOf(db, "YearGroup", person);
            House = GroupOf(db, "House", person);
            AdditionalInformation = new AdditionalInformation { DateOfAdmission = person.D("AdmissionDate"), DateOfBirth = person.D("DateOfBirth") };
            AddressCollection = AbstractCollection.Of<AddressCollection>(person.Elements("Address").Select(row => new Address(row)));
            StudentContacts = AbstractCollection.Of<EntityCollection<StudentContact>>(person.Elements("Contact").Select(row => new StudentContact(row)));
            MedicalConditions = AbstractCollection.Of<EntityCollection<StudentMedicalCondition>>(
                person.Elements("MedicalCondition").Select(row => new StudentMedicalCondition(row)));
            MedicalEvents = AbstractCollection.Of<EntityCollection<StudentMedicalEvent>>(
                person.Elements("MedicalEvent").Select(row => new StudentMedicalEvent(row)));
        }

        static AbstractGroup GroupOf(Database db, string type, XElement person)
        {
            XElement row = db.Group(type, person.S(type));
            return row == null ? null : new AbstractGroup(row);
        }

        public int ID { get; }
        public string Forename { get; }
        public string Surname { get; }

        public string LegalListName
        {
            get { return Surname + ", " + Forename; }
        }

        public string UPN { get; }
        public string AdmissionNumber { get; }
        public AbstractGroup RegGroup { get; }
        public AbstractGroup YearGroup { get; }
        public AbstractGroup House { get; }

        public DateTime DateOfAdmission
        {
            get { return AdditionalInformation.DateOfAdmission; }
        }

        public AdditionalInformation AdditionalInformation { get; }
        public AddressCollection AddressCollection { get; }

        public Communication Communication
        {
            get { return this; }
        }

        public EntityCollection<StudentContact> StudentContacts { get; }
        public EntityCollection<StudentMedicalCondition> MedicalConditions { get; }
        public EntityCollection<StudentMedicalEvent> MedicalEvents { get; }
    }

    public enum StudentEditResult
    {
        Success,
        NotFound
    }

    public class StudentExclusion
    {
        internal StudentExclusion(XElement row)
        {
            ExclusionId = row.I("Id");
            StartDate = row.D("Start");
            EndDate = row.D("End");
            ExclusionReason = row.S("Reason");
        }

        public int ExclusionId { get; }
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        public string ExclusionReason { get; }
    }

    public class Behaviour
    {
        internal Behaviour(XElement row)
        {
            ID = row.I("Id");
            EventDate = row.D("Date");
            BehaviourTypeAttribute.Value = new Lookup(row.S("Type"), row.S("Type"));
            Description = row.S("Description");
        }

        public int ID { get; }
        public DateTime EventDate { get; }
        public ValueAttribute<Lookup> BehaviourTypeAttribute { get; } = new ValueAttribute<Lookup>();
        public string Description { get; }
    }

    /// <summary>A pupil's behaviour incidents (negative) and achievements (positive).</summary>
    public class StudentBehaviour
    {
        internal StudentBehaviour(XElement pupil)
        {
            NegativeBehaviours = AbstractCollection.Of<EntityCollection<Behaviour>>(
                pupil.Elements("Behaviour").Where(row => !row.B("Positive")).Select(row => new Behaviour(row)));
            PositiveBehaviours = AbstractCollection.Of<EntityCollection<Behaviour>>(
                pupil.Elements("Behaviour").Where(row => row.B("Positive")).Select(row => new Behaviour(row)));
        }

        public EntityCollection<Behaviour> NegativeBehaviours { get; }
        public EntityCollection<Behaviour> PositiveBehaviours { get; }
    }

    public class SENReview
    {
        internal SENReview(XElement row)
        {
            ReviewID = row.I("Id");
            StartDateTime = row.D("Start");
            ReviewType = new Lookup(null, row.S("Type"));
            ReviewStatus = new Lookup(null, row.S("Status"));
        }

        public int ReviewID { get; }
        public DateTime StartDateTime { get; }
        public Lookup ReviewType { get; }
        public Lookup ReviewStatus { get; }
    }

    public class SENStatement
    {
        internal SENStatement(XElement row)
        {
            StatementID = row.I("Id");
            AssessmentRequestDate = row.D("Requested");
            StatutoryAssessmentAgreed = new Lookup(null, row.S("Agreed"));
        }

        public int StatementID { get; }
        public DateTime AssessmentRequestDate { get; }
        public Lookup StatutoryAssessmentAgreed { get; }
    }

    /// <summary>A record that documents can be linked to: a person, an application, a SEN provision or event.</summary>
    public interface IDocumentLinkedEntity
    {
        int ID { get; }
        Lookup EntityType { get; }
        Documents Documents { get; }
        Document CreateNewDocument();
    }

    public class DocumentLinkedEntity : IDocumentLinkedEntity
    {
        Documents documents;

        public DocumentLinkedEntity(int id, string entityType)
        {
            ID = id;
            EntityType = new Lookup(entityType, entityType);
        }

        public int ID { get; }
        public Lookup EntityType { get; }

        /// <summary>The stored documents whose main or sub entity this is.</summary>
        public Documents Documents
        {
            get
            {
                if (documents == null)
                    documents = AbstractCollection.Of<Documents>(Database.Current.Root.Elements("Document")
                        .Where(row => Is(row.S("Main"), row.I("MainId")) || Is(row.S("Sub"), row.I("SubId")))
                        .Select(row => new Document(row)));
                return documents;
            }
        }

        bool Is(string entityType, int id)
        {
            return entityType == EntityType.Code && id == ID;
        }

        /// <summary>A document of the pupil, linked to this record (SEN provisions and events).</summary>
        public virtual Document CreateNewDocument()
        {
            throw new Error("Documents of " + EntityType.Code + " are made with their person or application");
        }
    }

    public class DocumentLinkedEntitys
    {
        public DocumentLinkedEntity MainEntity { get; set; }
        public DocumentLinkedEntity SubEntity { get; set; }
    }

    /// <summary>A SEN provision of a pupil (a gifted one under SENGIFTPROV).</summary>
    public class SENProvision : DocumentLinkedEntity
    {
        readonly int pupil;

        internal SENProvision(XElement pupil, XElement row) : base(row.I("Id"), row.B("Gifted") ? "SENGIFTPROV" : "SENPROV")
        {
            this.pupil = pupil.I("Id");
            ProvisionType = new Lookup(null, row.S("Type"));
            StartDate = row.D("Start");
        }

        public int ProvisionID
        {
            get { return ID; }
        }

        public Lookup ProvisionType { get; }
        public DateTime StartDate { get; }

        public override Document CreateNewDocument()
        {
            return SENDocument(pupil, this);
        }

        internal static Document SENDocument(int pupil, DocumentLinkedEntity record)
        {
            var links = new DocumentLinkedEntitys { MainEntity = new DocumentLinkedEntity(pupil, "PERSON"), SubEntity = record };
            return new Document(links, InformationDomainEnum.StudentSenOgsMain);
        }
    }

    /// <summary>A SEN event of a pupil (a gifted one under SENGIFTEVENT).</summary>
    public class SENEvent : DocumentLinkedEntity
    {
        readonly int pupil;

        internal SENEvent(XElement pupil, XElement row) : base(row.I("Id"), row.B("Gifted") ? "SENGIFTEVENT" : "SENEVENT")
        {
            this.pupil = pupil.I("Id");
            EventDate = row.D("Date");
            EventType = new Lookup(null, row.S("Type"));
            Comments = row.S("Comments");
        }

        public int EventID
        {
            get { return ID; }
        }

        public DateTime EventDate { get; }
        public Lookup EventType { get; }
        public string Comments { get; }

        public override Document CreateNewDocument()
        {
            return SENProvision.SENDocument(pupil, this);
        }
    }

    /// <summary>A pupil's special educational needs records; the gifted provisions and events stand apart.</summary>
    public class SENStudent
    {
        internal SENStudent(XElement pupil)
        {
            SENReviews = AbstractCollection.Of<EntityCollection<SENReview>>(pupil.Elements("SENReview").Select(row => new SENReview(row)));
            SENStatements = AbstractCollection.Of<EntityCollection<SENStatement>>(pupil.Elements("SENStatement").Select(row => new SENStatement(row)));
            SENProvisions = Of<SENProvision>(pupil, "SENProvision", false, row => new SENProvision(pupil, row));
            SENGiftProvisions = Of<SENProvision>(pupil, "SENProvision", true, row => new SENProvision(pupil, row));
            SENEvents = Of<SENEvent>(pupil, "SENEvent", false, row => new SENEvent(pupil, row));
            SENGiftEvents = Of<SENEvent>(pupil, "SENEvent", true, row => new SENEvent(pupil, row));
        }

        static EntityCollection<T> Of<T>(XElement pupil, string name, bool gifted, Func<XElement, T> make)
        {
            return AbstractCollection.Of<EntityCollection<T>>(
                pupil.Elements(name).Where(row => row.B("Gifted") == gifted).Select(row => (object)make(row)));
        }

        public EntityCollection<SENReview> SENReviews { get; }
        public EntityCollection<SENStatement> SENStatements { get; }
        public EntityCollection<SENProvision> SENProvisions { get; }
        public EntityCollection<SENProvision> SENGiftProvisions { get; }
        public EntityCollection<SENEvent> SENEvents { get; }
        public EntityCollection<SENEvent> SENGiftEvents { get; }
    }

    public enum DocumentState
    {
        Unchanged,
        New,
        Deleted
    }

    /// <summary>A document of a person or record: its description, and the attached file kept in the database.</summary>
    public class Document
    {
        public Document(DocumentLinkedEntitys linkedEntities, InformationDomainEnum domain)
        {
            LinkedEntities = linkedEntities;
            Domain = domain;
        }

        internal Document(XElement row)
        {
            Row = row;
            ID = row.I("Id");
            LinkedEntities = new DocumentLinkedEntitys
            {
                MainEntity = new DocumentLinkedEntity(row.I("MainId"), row.S("Main")),
                SubEntity = new DocumentLinkedEntity(row.I("SubId"), row.S("Sub"))
            };
            Domain = (InformationDomainEnum)Enum.Parse(typeof(InformationDomainEnum), row.S("Domain"));
            DocumentType = (DocumentType)DocManagementCache.DocumentTypes.ItemByCode(row.S("Type"));
            DocumentStatus = (DocumentStatus)DocManagementCache.DocumentStatuss.ItemByCode(row.S("Status"));
            SummaryAttribute.Value = row.S("Summary");
            NoteAttribute.Value = row.S("Note");
            AttachmentNameAttribute.Value = row.S("AttachmentName");
            CreatedByIDAttribute.Value = row.I("CreatedBy");
            LastModificationDate = row.D("Modified");
        }

        internal XElement Row { get; private set; }
        internal DocumentLinkedEntitys LinkedEntities { get; }
        internal InformationDomainEnum Domain { get; }

        public int ID { get; private set; }
        public DocumentState State { get; set; }
        public DocumentType DocumentType { get; set; }
        public DocumentStatus DocumentStatus { get; set; }

        /// <summary>The file to attach when the document is saved.</summary>
        public string LocalFilename { get; set; }

        public ValueAttribute<string> SummaryAttribute { get; } = new ValueAttribute<string>();
        public ValueAttribute<string> NoteAttribute { get; } = new ValueAttribute<string>();
        public ValueAttribute<string> AttachmentNameAttribute { get; } = new ValueAttribute<string>();
        public ValueAttribute<int> CreatedByIDAttribute { get; } = new ValueAttribute<int>();
        public DateTime LastModificationDate { get; private set; }

        public string Summary
        {
            get { return SummaryAttribute.Value; }
        }

        public string Note
        {
            get { return NoteAttribute.Value; }
        }

        public string AttachmentName
        {
            get { return AttachmentNameAttribute.Value; }
        }

        public bool Deleted
        {
            get { return State == DocumentState.Deleted; }
        }

        /// <summary>Marks the document for deletion when its entity's documents are saved.</summary>
        public void Delete()
        {
            State = DocumentState.Deleted;
        }

        /// <summary>Adds the new document and its file to the database.</summary>
        internal void Insert(Database db)
        {
            if (DocumentType == null)
                throw new Error("A document needs a document type");
            byte[] content = File.ReadAllBytes(LocalFilename);
            if (string.IsNullOrEmpty(AttachmentName))
                AttachmentNameAttribute.Value = LocalFilename;
            ID = db.Root.Elements("Document").Select(row => row.I("Id")).DefaultIfEmpty().Max() + 1;
            CreatedByIDAttribute.Value = Cache.CurrentUserId;
            LastModificationDate = DateTime.Now;
            Row = new XElement("Document",
                new XAttribute("Id", ID),
                new XAttribute("Main", LinkedEntities.MainEntity.EntityType.Code), new XAttribute("MainId", LinkedEntities.MainEntity.ID),
                new XAttribute("Sub", LinkedEntities.SubEntity.EntityType.Code), new XAttribute("SubId", LinkedEntities.SubEntity.ID),
                new XAttribute("Domain", Domain), new XAttribute("Type", DocumentType.Code),
                DocumentStatus == null ? null : new XAttribute("Status", DocumentStatus.Code),
                Summary == null ? null : new XAttribute("Summary", Summary),
                Note == null ? null : new XAttribute("Note", Note),
                new XAttribute("AttachmentName", AttachmentName), new XAttribute("CreatedBy", CreatedByIDAttribute.Value),
                new XAttribute("Modified", LastModificationDate),
                Convert.ToBase64String(content));
            db.Root.Add(Row);
            State = DocumentState.Unchanged;
        }
    }

    public class Documents : EntityCollection<Document>
    {
    }

    public class HomeSchool
    {
        public System.Drawing.Image Logo { get; internal set; }
    }
}

namespace SIMS.Entities.Admissions
{
    public class ApplicationStatus
    {
        internal ApplicationStatus(XElement row)
        {
            ID = row.I("Id");
            Description = row.S("Description");
            Active = row.S("Active") != "I";
        }

        public int ID { get; }
        public string Description { get; }
        public bool Active { get; }
    }

    public class IntakeGroup
    {
        internal IntakeGroup(XElement row)
        {
            ID = row.I("Id");
            Name = row.S("Description");
            Active = row.S("Active") != "I";
        }

        public int ID { get; }
        public string Name { get; }
        public bool Active { get; }
    }

    public class AdmissionGroup : IntakeGroup
    {
        internal AdmissionGroup(XElement row) : base(row)
        {
            ActiveAttribute.Value = Active;
        }

        public ValueAttribute<bool> ActiveAttribute { get; } = new ValueAttribute<bool>();
    }

    /// <summary>An application for a place (its Application row), made for an applicant.</summary>
    public class Application
    {
        public Application()
        {
        }

        internal Application(Database db, XElement row)
        {
            ID = row.I("Id");
            Applicant = new StudentSummary(db.Person(row.I("Applicant")));
            AppliedIntakeGroup = new IntakeGroup(db.Group(row.I("Intake")));
            AppliedAdmissionGroup = new AdmissionGroup(db.Group(row.I("Admission")));
            HouseName = db.Group(row.I("House"))?.S("Description");
            Status = new ApplicationStatus(db.Root.Elements("ApplicationStatus").First(s => s.I("Id") == row.I("Status")));
        }

        public int ID { get; }
        public StudentSummary Applicant { get; }
        public IntakeGroup AppliedIntakeGroup { get; }
        public AdmissionGroup AppliedAdmissionGroup { get; }
        public string HouseName { get; }
        public ApplicationStatus Status { get; }
    }
}

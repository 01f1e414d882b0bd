/*
 * Plain data classes describe accounting jobs: an Activity holds a Document and a Billing, and an
 * ActivityList gathers activities together with the server's address. ActivityList.ToXml turns
 * them into one XML string of attributes. ActivityUploader posts that string over HTTP and reports
 * whether the server answered 200. Upload never throws: failures are logged and come back as
 * Status false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;
using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusMFPCommonLib
{
    /// <summary>
    /// The document side of an activity: what was printed, copied or scanned, where and by whom.
    /// Width and Length are in tenths of a millimetre.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// String fields start empty, so ToXml writes empty attributes for anything left unset.
        /// </summary>
        public string Device = string.Empty;
        public string Name = string.Empty;
        public string PrintDate = string.Empty;
        public string Machinename = string.Empty;
        public string UserName = string.Empty;
        /// <summary>
        /// Numeric fields default to 0 and are written with ToString, so an unset count appears as
        /// "0".
        /// </summary>
        public int Color;
        public long Colorsheets;
        public long Copies;
        public long DuplexCount;
        public long Pages;
        public int Width;
        public int Length;
        public string Pagesizeref = string.Empty;
    }

    /// <summary>
    /// What the user billed the activity to.
    /// </summary>
    public class Billing
    {
        public string ProjectNumber = string.Empty;
        public string PhaseNumber = string.Empty;
        public string UnlistedProjectNumber = string.Empty;
        public string UnlistedPhaseNumber = string.Empty;
        public string Notes = string.Empty;
        public string Medianame = string.Empty;
        public string Billcode = string.Empty;
        /// <summary>
        /// Internal and read-only, so callers outside the assembly can only append through
        /// AddCustomFiled; ToXml writes the fields in the order they were added.
        /// </summary>
        internal readonly List<CustomField> CustomFields = new List<CustomField>();

        public void AddCustomFiled(CustomField field)
        {
            CustomFields.Add(field);
        }
    }

    /// <summary>
    /// One accounting record for the SUM server: a print, copy, scan or fax job on a device.
    /// </summary>
    public class Activity
    {
        public string Type = string.Empty;
        public string Source = string.Empty;
        public string Devserial = string.Empty;
        public string JobID = string.Empty;
        public int Flags;
        public string Status = string.Empty;
        /// <summary>
        /// Both parts start as fresh objects, and ToXml still substitutes an empty one if a caller
        /// sets either to null.
        /// </summary>
        public Document document = new Document();
        public Billing billing = new Billing();
    }

    /// <summary>
    /// The activities of one upload and the SUM server (Ip, Port) they go to.
    /// </summary>
    public class ActivityList
    {
        public string Servername = string.Empty;
        public string Name = string.Empty;
        public string Ip = string.Empty;
        /// <summary>
        /// Used with Ip to build the upload URL; it stays 80 unless the caller changes it.
        /// </summary>
        public int Port = 80;
        /// <summary>
        /// Only AddActivity fills this list, and ToXml writes the activities in that order.
        /// </summary>
        private readonly List<Activity> activities = new List<Activity>();

        public void AddActivity(Activity activity)
        {
            activities.Add(activity);
        }

        /// <summary>
        /// The upload body: an activities element with one activity element each, holding its
        /// document and billing.
        /// </summary>
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("activities");
            root.SetAttribute("servername", Servername);
            root.SetAttribute("name", Name);
            doc.AppendChild(root);
            foreach (Activity activity in activities)
            {
                XmlElement item = doc.CreateElement("activity");
                item.SetAttribute("type", activity.Type);
                item.SetAttribute("source", activity.Source);
                item.SetAttribute("devserial", activity.Devserial);
                item.SetAttribute("jobid", activity.JobID);
                item.SetAttribute("flags", activity.Flags.ToString());
                item.SetAttribute("status", activity.Status);
                // A null document yields an element whose attributes are empty strings or "0".
                Document d = activity.document ?? new Document();
                XmlElement document = doc.CreateElement("document");
                document.SetAttribute("device", d.Device);
                document.SetAttribute("name", d.Name);
                document.SetAttribute("printdate", d.PrintDate);
                document.SetAttribute("machinename", d.Machinename);
                document.SetAttribute("username", d.UserName);
                document.SetAttribute("color", d.Color.ToString());
                document.SetAttribute("colorsheets", d.Colorsheets.ToString());
                document.SetAttribute("copies", d.Copies.ToString());
                document.SetAttribute("duplexcount", d.DuplexCount.ToString());
                document.SetAttribute("pages", d.Pages.ToString());
                document.SetAttribute("width", d.Width.ToString());
                document.SetAttribute("length", d.Length.ToString());
                document.SetAttribute("pagesizeref", d.Pagesizeref);
                item.AppendChild(document);
                Billing b = activity.billing ?? new Billing();
                XmlElement billing = doc.CreateElement("billing");
                billing.SetAttribute("projectnumber", b.ProjectNumber);
                billing.SetAttribute("phasenumber", b.PhaseNumber);
                billing.SetAttribute("unlistedprojectnumber", b.UnlistedProjectNumber);
                billing.SetAttribute("unlistedphasenumber", b.UnlistedPhaseNumber);
                billing.SetAttribute("notes", b.Notes);
                billing.SetAttribute("medianame", b.Medianame);
                billing.SetAttribute("billcode", b.Billcode);
                // Each custom field becomes a customfield child of billing with id, key, name and
                // value attributes.
                foreach (CustomField field in b.CustomFields)
                {
                    XmlElement custom = doc.CreateElement("customfield");
                    custom.SetAttribute("id", field.Id);
                    custom.SetAttribute("key", field.Key);
                    custom.SetAttribute("name", field.Name);
                    custom.SetAttribute("value", field.Value);
                    billing.AppendChild(custom);
                }
                item.AppendChild(billing);
                root.AppendChild(item);
            }
            // The document is built without a declaration node, so the string starts at the
            // activities element.
            return doc.OuterXml;
        }
    }

    public class ActivityUploadResult
    {
        /// <summary>True when the SUM server took the activities.</summary>
        public bool Status;
    }

    /// <summary>
    /// Posts an ActivityList to the SUM server at http://Ip:Port/AbacusSUM/UploadActivities.
    /// </summary>
    public class ActivityUploader
    {
        private readonly ActivityList list;

        public ActivityUploader(ActivityList list)
        {
            this.list = list;
        }

        public ActivityUploadResult Upload()
        {
            ActivityUploadResult result = new ActivityUploadResult();
            string url = string.Format("http://{0}:{1}/AbacusSUM/UploadActivities", list.Ip, list.Port);
            try
            {
                MPTHTTPCleint client = new MPTHTTPCleint();
                // ToXml runs inside the try, so a serialization failure is logged the same way as
                // a network one.
                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(url, Encoding.UTF8.GetBytes(list.ToXml()));
                // Only 200 counts as taken; a null response or any other status, such as 201 or
                // 500, leaves Status false and is traced.
                result.Status = response != null && response.HttpStatusCode == HttpStatusCode.OK;
                if (!result.Status)
                    LogManager.Trace("ActivityUploader.Upload", TraceCategoryType.Error, "the SUM server did not take the activities", "url=" + url);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and Status keeps its default of false.
                LogManager.Trace("ActivityUploader.Upload", ex, "url=" + url);
            }
            return result;
        }
    }
}

/*
 * Builds a single XML Message element from the sender fields, flags, document files and
 * recipients. It posts that element without indentation, as UTF-8 text/xml, to the dispatcher URL
 * given at construction, and returns the reply body unchanged. Each document's file is read from
 * disk while the element is built, so the whole message, file contents included, is held in memory
 * before the upload starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace WelsaRix.OpenApi.CommonLib
{
    /// <summary>
    /// Submits a fax message to the fax server's dispatcher: the message is posted as one XML document, with the
    /// documents' content in base64, and the dispatcher answers with the new message ID (or an error text).
    /// </summary>
    public class FxFax
    {
        private readonly string dispatcherUrl;

        public FxFax(string dispatcherUrl)
        {
            this.dispatcherUrl = dispatcherUrl;
        }

        public string Send(string senderUserId, string senderName, string senderCompany, string subject, string notes,
            string billing, int priority, string schedule, bool isOnHold, bool mss, bool msf, bool defaultNotification,
            bool defaultCp, List<AttachDoc> documents, List<FxRecipient> recipients, string tracking)
        {
            // XElement writes a bool as "true" or "false" and the int as its digits, while a null
            // string gives an empty element such as <Subject />. A null documents or recipients
            // list throws in Select before anything is sent.
            XElement message = new XElement("Message",
                new XElement("UserID", senderUserId),
                new XElement("SenderName", senderName),
                new XElement("SenderCompany", senderCompany),
                new XElement("Subject", subject),
                new XElement("Notes", notes),
                new XElement("Billing", billing),
                new XElement("Tracking", tracking),
                new XElement("Priority", priority),
                new XElement("Schedule", schedule),
                new XElement("IsOnHold", isOnHold),
                new XElement("MSS", mss),
                new XElement("MSF", msf),
                new XElement("DefaultNotification", defaultNotification),
                new XElement("DefaultCP", defaultCp),
                new XElement("Documents", documents.Select(d => new XElement("Document",
                    new XElement("Name", d.CoverPageName),
                    new XElement("IsMergeDoc", d.IsMergeDoc),
                    string.IsNullOrEmpty(d.CoverPagePath) ? null : new XElement("Content", Convert.ToBase64String(File.ReadAllBytes(d.CoverPagePath)))))),
                new XElement("Recipients", recipients.Select(r => new XElement("Recp",
                    new XElement("RecipientName", r.RecipientName),
                    new XElement("RecipientCompany", r.RecipientCompany),
                    new XElement("RecipientFax", r.RecipientFax),
                    new XElement("IsRaw", r.IsRaw)))));

            using (WebClient client = new WebClient())
            {
                // This Encoding both encodes the uploaded XML and decodes the reply string, so
                // both are treated as UTF-8.
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                // UploadString sends a POST and returns the response body. An HTTP error status
                // reaches the caller as a WebException, not as returned text.
                return client.UploadString(dispatcherUrl, message.ToString(SaveOptions.DisableFormatting));
            }
        }
    }
}

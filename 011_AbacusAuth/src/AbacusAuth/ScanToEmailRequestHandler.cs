/*
 * Takes a scanned file posted as the raw request body and mails it through a separate email web
 * service. The constructor copies the file, emailto and emailfrom request values into fields.
 * HandleRequest then runs SavePostData, which writes the body under the folder named by the
 * scantoemailpath setting. Only if that succeeds does it run ProcessEmailRequest, which reads the
 * saved file back as base64, wraps it with the addresses in a mail_request XML document and posts
 * it as UTF-8 to the scantoemailweblink setting. Failures are logged and reported as false rather
 * than thrown.
 */
using System;
using System.Web.UI;
using MirrorPlus.FrameWork.LogManagement;
using System.Xml;
using AbacusMFPCommonLib;
using System.IO;
using System.Net;

namespace AbacusAuth
{
    /// <summary>
    /// Handles ScanToEmail Request
    /// </summary>
    public class ScanToEmailRequestHandler : BaseHandler
    {
        /// <summary>
        /// Each field stays empty when its request value is absent. FromEmail may later be filled
        /// from configuration, and ScanFilePath is set only once a target folder is configured.
        /// </summary>
        private string ToEmail = string.Empty;
        private string FromEmail = string.Empty;
        private string ScanFilePath = string.Empty;
        private string ScanFileName = string.Empty;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="device"></param>
        public ScanToEmailRequestHandler(Page page, CMPFDeviceSettings device)
            : base(page, device)
        {
            // The Request indexer searches the query string, form, cookies and server variables,
            // so these values may come from any of them.
            if (CurrentPage.Request["file"] != null)
                ScanFileName = CurrentPage.Request["file"];

            if (CurrentPage.Request["emailto"] != null)
                ToEmail = CurrentPage.Request["emailto"];

            if (CurrentPage.Request["emailfrom"] != null)
                FromEmail = CurrentPage.Request["emailfrom"];
        }

        #region Abstract function implementation
        /// <summary>
        /// Saving must come first because ProcessEmailRequest reads the attachment back from
        /// ScanFilePath. True is returned only when both steps succeed, and an unexpected exception
        /// is logged and turned into false.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                bool _retval = SavePostData();
                if (!_retval)
                {
                    LogManager.Trace("ScantoEmail", TraceCategoryType.WebserviceCall, new string[] { "Failed to save data" });
                    return false;
                }

                _retval = ProcessEmailRequest();

                return _retval;
            }
            catch (Exception e)
            {
                LogManager.Trace("HandleRequest", e);
            }
            return false;
        }
        #endregion
        private bool SavePostData()
        {
            // Without the scantoemailpath setting, ScanFilePath stays empty, the FileStream below
            // rejects the empty path, and the method returns false.
            string _path = string.Empty;
            if (System.Configuration.ConfigurationManager.AppSettings["scantoemailpath"] != null)
                _path = System.Configuration.ConfigurationManager.AppSettings["scantoemailpath"];

            if (_path != string.Empty)
                ScanFilePath = System.IO.Path.Combine(_path, ScanFileName);

            try
            {
                LogManager.Trace("SavePostData", TraceCategoryType.WebserviceCall, new string[] { "FilePath=" + ScanFilePath });

                // The combined path must resolve inside the folder. A file value of ..\other.pdf,
                // or a rooted one that Path.Combine keeps as it is, is refused before anything is
                // read or written.
                if (_path != string.Empty && !IsInsideFolder(_path, ScanFilePath))
                    return false;

                // The whole body is held in memory, read one byte at a time through a 64 KB
                // buffer, before the target file is opened.
                System.Collections.Generic.List<byte> _sByteList = new System.Collections.Generic.List<byte>();
                int _i;
                using (Stream _stream = new BufferedStream(CurrentPage.Request.InputStream, 65536))
                {
                    while ((_i = _stream.ReadByte()) != -1)
                    {
                        _sByteList.Add((byte)_i);
                    }
                }

                // FileMode.Create truncates an existing file of the same name, so a repeated file
                // value overwrites the earlier scan.
                FileStream _fsWriteStream = new FileStream(ScanFilePath, FileMode.Create, FileAccess.ReadWrite);

                BinaryWriter _fMyFileWriter = new BinaryWriter(_fsWriteStream);
                _fMyFileWriter.Write(_sByteList.ToArray());
                // Closing the BinaryWriter also closes the underlying FileStream, releasing the
                // file before ProcessAttachment opens it again.
                _fMyFileWriter.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private static bool IsInsideFolder(string folder, string filePath)
        {
            // The base gets exactly one trailing separator, so a sibling folder sharing the prefix
            // fails. Folder C:\scans gives C:\scans\, which C:\scans2\a.pdf does not start with,
            // while C:\scans\sub\..\a.pdf resolves to C:\scans\a.pdf and passes. The comparison
            // ignores letter case.
            string _base = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string _full = Path.GetFullPath(filePath);
            return _full.StartsWith(_base, StringComparison.OrdinalIgnoreCase);
        }

        private bool ProcessEmailRequest()
        {
            string _emaildata = string.Empty;
            try
            {
                // The attachment is read before any XML is built. A missing or unreadable file
                // throws from ProcessAttachment and ends in the outer catch, returning false.
                string _attachmentfile = ProcessAttachment(ScanFilePath);

                // build mail xml document
                XmlDocument _xmldoc = new XmlDocument();
                _xmldoc.LoadXml("<mail_request></mail_request>");
                // The configured sender is used only when the request gave no emailfrom value.
                if (FromEmail == string.Empty && System.Configuration.ConfigurationManager.AppSettings["scantomailfrommail"] != null)
                    FromEmail = System.Configuration.ConfigurationManager.AppSettings["scantomailfrommail"];

                // from
                XmlNode _fromnode = _xmldoc.CreateNode(XmlNodeType.Element, "from", string.Empty);
                if (_fromnode != null)
                {
                    XmlNode _addrnode = _xmldoc.CreateNode(XmlNodeType.Element, "address", string.Empty);

                    if (_addrnode != null)
                    {
                        XmlAttribute _attr = _xmldoc.CreateAttribute("id");
                        _attr.Value = FromEmail;
                        _addrnode.Attributes.Append(_attr);
                    }
                    _fromnode.AppendChild(_addrnode);
                }
                // _fromnode is reused from here on: it next holds the to element and then the
                // attchments element.
                _xmldoc.DocumentElement.AppendChild(_fromnode);

                // to
                _fromnode = _xmldoc.CreateNode(XmlNodeType.Element, "to", string.Empty);
                if (_fromnode != null)
                {
                    XmlNode _addrnode = _xmldoc.CreateNode(XmlNodeType.Element, "address", string.Empty);

                    if (_addrnode != null)
                    {
                        XmlAttribute _attr = _xmldoc.CreateAttribute("id");
                        _attr.Value = ToEmail;
                        _addrnode.Attributes.Append(_attr);
                    }
                    _fromnode.AppendChild(_addrnode);
                }

                _xmldoc.DocumentElement.AppendChild(_fromnode);

                // attachment count
                _fromnode = _xmldoc.CreateNode(XmlNodeType.Element, "attchments", string.Empty);
                if (_fromnode != null)
                {
                    // The count is fixed at 1 because exactly one attachment element is added,
                    // carrying the file name and its base64 content.
                    XmlAttribute _attr = _xmldoc.CreateAttribute("count");
                    _attr.Value = "1";
                    _fromnode.Attributes.Append(_attr);

                    XmlNode _attachmentnode = _xmldoc.CreateNode(XmlNodeType.Element, "attachment", string.Empty);
                    if (_attachmentnode != null)
                    {
                        _attr = _xmldoc.CreateAttribute("name");
                        _attr.Value = ScanFileName;
                        _attachmentnode.Attributes.Append(_attr);

                        _attr = _xmldoc.CreateAttribute("data");
                        _attr.Value = _attachmentfile;
                        _attachmentnode.Attributes.Append(_attr);
                    }

                    _fromnode.AppendChild(_attachmentnode);
                    _xmldoc.DocumentElement.AppendChild(_fromnode);
                }

                // body
                XmlNode _bodynode = _xmldoc.CreateNode(XmlNodeType.Element, "body", string.Empty);
                if (_bodynode != null)
                {
                    _bodynode.InnerText = "HP Scan to Eamil";
                    _xmldoc.DocumentElement.AppendChild(_bodynode);
                }

                // subject
                XmlNode _subjectnode = _xmldoc.CreateNode(XmlNodeType.Element, "subject", string.Empty);
                if (_subjectnode != null)
                {
                    XmlAttribute _attr = _xmldoc.CreateAttribute("value");
                    if (_attr != null)
                    {
                        _attr.Value = "HP Scan to Email " + ScanFileName;
                        _subjectnode.Attributes.Append(_attr);
                    }
                    _xmldoc.DocumentElement.AppendChild(_subjectnode);
                }

                // Send the data to EmailProcessor Webservice
                try
                {
                    string _webserviceurl = string.Empty;
                    if (System.Configuration.ConfigurationManager.AppSettings["scantoemailweblink"] != null)
                        _webserviceurl = System.Configuration.ConfigurationManager.AppSettings["scantoemailweblink"];

                    // The whole request document is sent as UTF-8 text, and WebClient.UploadData
                    // posts it with the POST method.
                    _emaildata = _xmldoc.InnerXml;
                    WebClient _wc = new WebClient();
                    System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                    byte[] _bytes = encoding.GetBytes(_emaildata);

                    // An HTTP error status raises a WebException, which the inner catch logs,
                    // giving false. Any completed response is only logged and counts as success.
                    byte[] _responsebytes = _wc.UploadData(_webserviceurl, _bytes);

                    if(_responsebytes!= null)
                    {
                        string _response=encoding.GetString(_responsebytes);
                        LogManager.Trace("Scan2emailresponse", TraceCategoryType.WebserviceCall, new string[] { "response=" + _response });

                    }

                    return true;
                }
                catch (Exception e)
                {
                    LogManager.Trace("ProcessEmailRequest", e);
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("ProcessEmailRequest", e);
            }

            return false;
        }

        /// <summary>
        /// Returns the file's entire content as one base64 string. Any failure, including a missing
        /// file, is rethrown as a new Exception whose message carries the original one.
        /// </summary>
        public string ProcessAttachment(string filepath)
        {
            string _retVal = string.Empty;
            try
            {
                FileStream FS = new FileStream(filepath, FileMode.Open);
                //create a byte array of file stream length
                byte[] byteData = new byte[FS.Length];
                //read block of bytes from stream into the byte array
                FS.Read(byteData, 0, (int)FS.Length);
                //close the File Stream
                FS.Close();
                _retVal = Convert.ToBase64String(byteData);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Decode" + ex.Message);
            }

            return _retVal;
        }
    }
}

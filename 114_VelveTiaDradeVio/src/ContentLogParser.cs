/*
 * Reads an XML log file node by node and keeps the text of five elements: job ID, user name, send
 * time, file name and printer serial number. The reader accepts fragments, so the file may hold
 * several top-level elements without a single root. When an element appears more than once, the
 * last one read wins. Parsing runs in the constructor, and errors are caught: Success stays false
 * and Error holds the message.
 */
#region Using Directives

using System;
using System.Xml;

#endregion

namespace VelveTia.DradeVio
{
    public class ContentLogParser
    {
        private string jobID;

        private string userName;

        private string sendTime;

        private string fileName;

        private string printerSerialNumber;

        private bool success;

        private string error;

        #region Public Properties

        public string JobID { get { return jobID; } }
        public string UserName { get { return userName; } }
        public string SendTime { get { return sendTime; } }
        public string FileName { get { return fileName; } }
        public bool Success { get { return success; } }
        public string Error { get { return error; } }
        public string PrinterSerialNumber { get { return printerSerialNumber; } }

        #endregion

        #region Constructor

        /// <summary>
        /// No exception escapes, so callers check Success, and then Error, after construction.
        /// </summary>
        public ContentLogParser(string KMLogFileName)
        {
            Parser(KMLogFileName);
        }

        #endregion

        #region Parser

        private void Parser(string KMLogFileName)
        {
            try
            {
                var settings = new XmlReaderSettings();
                // Fragment conformance lets the file contain several top-level elements or loose
                // text instead of exactly one root.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                // The string is opened as a path or URI. A missing file throws and is caught
                // below.
                using (var documentReader = XmlReader.Create(KMLogFileName, settings))
                {
                    while (documentReader.Read())
                    {
                        if (documentReader.NodeType == XmlNodeType.Element)
                        {
                            // Element names are matched case-insensitively, by converting them to
                            // upper case in the invariant culture.
                            switch (documentReader.Name.ToUpperInvariant())
                            {
                                case "JOBID":
                                    {
                                        // Moves to the node after the start tag, normally its
                                        // text. For an empty element the next node has no text, so
                                        // the field becomes empty.
                                        documentReader.Read();
                                        // Leading and trailing newlines, then tabs, are removed.
                                        // The final Trim clears any whitespace left at either end.
                                        jobID = documentReader.Value.Trim('\n').Trim('\t').Trim();
                                        break;
                                    }
                                case "USERNAME":
                                    {
                                        documentReader.Read();
                                        userName = documentReader.Value.Trim('\n').Trim('\t').Trim();
                                        break;
                                    }
                                case "SENDTIME":
                                    {
                                        documentReader.Read();
                                        sendTime = documentReader.Value.Trim('\n').Trim('\t').Trim();
                                        break;
                                    }
                                case "FILENAME":
                                    {
                                        documentReader.Read();
                                        fileName = documentReader.Value.Trim('\n').Trim('\t').Trim();
                                        break;
                                    }
                                case "PRINTERSERIALNUMBER":
                                    {
                                        documentReader.Read();
                                        printerSerialNumber = documentReader.Value.Trim('\n').Trim('\t').Trim();
                                        break;
                                    }
                            }
                        }
                    }
                    // Set only after the whole file is read. Elements never seen leave their
                    // fields null.
                    success = true;
                    error = string.Empty;
                }
            }
            catch (Exception ex)
            {
                success = false;
                error = ex.Message;
            }
        }

        #endregion
    }
}

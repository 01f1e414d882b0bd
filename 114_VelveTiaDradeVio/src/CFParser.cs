/*
 * Loads an XML document from a stream, a file path or an existing XmlDocument, and copies values
 * from known sections under its root into private fields that read-only properties expose. Each
 * constructor ends in Parser. Parser matches each root child's name against the lookup table in
 * the static KMDictonary.kmDictionary, which is built on the first parse and shared by all
 * instances. Most values are found by child position rather than by name. No exception leaves a
 * constructor: a failure sets Success to false and puts the exception message in Error, so callers
 * should check Success before trusting the other properties.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

#endregion

namespace VelveTia.DradeVio
{
    /// <summary>
    /// All state is set once, during construction, by Parser. The properties only read it, so each
    /// document needs a new instance.
    /// </summary>
    public class CFParser
    {
        #region Constructor

        public CFParser(System.IO.Stream KMCFStream)
        {
            try
            {
                // The buffer is sized from Length, so the stream must report a length (a seekable
                // stream). Otherwise the exception is caught below and Success is false.
                byte[] bytes = new byte[KMCFStream.Length];
                KMCFStream.Read(bytes, 0, bytes.Length);
                // The bytes are decoded as UTF-8 whatever encoding the XML declaration names.
                string jcfString = Encoding.UTF8.GetString(bytes);

                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the text
                // refers to.
                xmlDocument.XmlResolver = null;
                // LoadXml leaves PreserveWhitespace false, so whitespace-only text between
                // elements is dropped. That keeps the positional indexes in Parser pointing at
                // elements.
                xmlDocument.LoadXml(jcfString);

                // Parser catches its own exceptions, so the catch below handles failures in
                // reading or loading the text.
                Parser(xmlDocument);
            }
            catch (Exception ex)
            {
                success = false;
                error = ex.Message;
            }
        }

        public CFParser(string KMCFFileName)
        {
            try
            {
                // A missing or unreadable file throws here, and the catch turns that into Success
                // false with the message in Error.
                string jcfString = System.IO.File.ReadAllText(KMCFFileName);

                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(jcfString);

                Parser(xmlDocument);
            }
            catch (Exception ex)
            {
                success = false;
                error = ex.Message;
            }
        }

        public CFParser(System.Xml.XmlDocument KMCFDocument)
        {
            try
            {
                // The caller's document is used as it was loaded. If it kept whitespace nodes,
                // they shift the positional indexes Parser depends on.
                Parser(KMCFDocument);
            }
            catch (Exception ex)
            {
                success = false;
                error = ex.Message;
            }
        }

        #endregion

        #region Parser

        /// <summary>
        /// Walks the direct children of the root element of the document and fills one group of
        /// fields per known element name. Child elements are read by position rather than by name,
        /// so their order within each element is part of the expected format. Any exception that a
        /// section does not catch itself stops the walk. Sections already read keep their values,
        /// and Success becomes false.
        /// </summary>
        private void Parser(XmlDocument xmlDocument)
        {
            try
            {
                // These objects are recreated before the walk, so the matching properties are
                // non-null even when a later section fails.
                functionVersion = new FV();
                openAPIVersionInfo = new VI();
                customValues = new CV();
                customValues.Values = new Dictionary<string, string>();
                addresses = new List<Address>();

                // DocumentElement is the root element, so an XML declaration or comment before it
                // is skipped.
                foreach (XmlNode xmlNode in xmlDocument.DocumentElement.ChildNodes)
                {
                    string nodeName  = xmlNode.Name;
                    if (nodeName != null)
                    {
                        int switchOnStr;
                        // The table is built lazily on the first parse and then reused by every
                        // later instance.
                        if (KMDictonary.kmDictionary == null)
                        {
                            KMDictonary.kmDictionary = new Dictionary<string, int>(14)
                            {
                                {"FunctionVersion",0},
                                {"Session",1},
                                {"ApplicationRegistration",2},
                                {"User",3},
                                {"DeviceInformation",4},
                                {"VersionInfo",5},
                                {"JobInformation",6},
                                {"CategoryNode",7},
                                {"JobTicket",8},
                                {"FileName",9},
                                {"ScanSetting",10},
                                {"CustomValue",11},
                                {"AdressList",12},
                                {"AddressList",13}
                            };
                        }
                        // Names missing from the table are skipped, and so are comment and text
                        // nodes. The lookup uses the default comparer, so it is case-sensitive.
                        if (KMDictonary.kmDictionary.TryGetValue(nodeName, out switchOnStr))
                        {
                            switch (switchOnStr)
                            {
                                case 0:
                                    {
                                        try
                                        {
                                            // Each value is the text node of the child at that
                                            // position, for example the "3" in
                                            // <FunctionVersion><A>3</A>…</FunctionVersion>. A
                                            // missing or non-numeric value falls back to 0.
                                            functionVersion.ApplicationType = int.Parse(xmlNode.ChildNodes[0].ChildNodes[0].Value);
                                        }
                                        catch
                                        {
                                            functionVersion.ApplicationType = 0;
                                        }
                                        try
                                        {
                                            functionVersion.Major = int.Parse(xmlNode.ChildNodes[1].ChildNodes[0].Value);
                                        }
                                        catch
                                        {
                                            functionVersion.Major = 0;
                                        }
                                        try
                                        {
                                            functionVersion.Minor = int.Parse(xmlNode.ChildNodes[2].ChildNodes[0].Value);
                                        }
                                        catch
                                        {
                                            functionVersion.Minor = 0;
                                        }
                                        // Unlike the three numbers, the fourth child has no
                                        // fallback. If it is absent, the exception ends the whole
                                        // walk.
                                        if (xmlNode.ChildNodes[3].HasChildNodes)
                                        {
                                            functionVersion.Special = xmlNode.ChildNodes[3].ChildNodes[0].Value;
                                        }
                                        else
                                        {
                                            functionVersion.Special = string.Empty;
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        try
                                        {
                                            // If the first child or its text is missing, the
                                            // session ID becomes empty.
                                            sessionID = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                            sessionID = string.Empty;
                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        // Either text may be absent without error. However, the
                                        // second child must exist once the first does, and a
                                        // non-numeric number throws and ends the walk.
                                        if (xmlNode.HasChildNodes)
                                        {
                                            if (xmlNode.ChildNodes[0].HasChildNodes)
                                            {
                                                appNode = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                            }
                                            if (xmlNode.ChildNodes[1].HasChildNodes)
                                            {
                                                appNo = int.Parse(xmlNode.ChildNodes[1].ChildNodes[0].Value);
                                            }
                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        try
                                        {
                                            // A missing user ID leaves the field unchanged (null
                                            // on a new instance), while a missing user name
                                            // becomes empty.
                                            userID = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            userName = xmlNode.ChildNodes[1].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                            userName = string.Empty;
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        try
                                        {
                                            // A missing device name becomes "Unknown". The product
                                            // ID and MAC address below stay null when missing.
                                            deviceName = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                            deviceName = "Unknown";
                                        }
                                        try
                                        {
                                            deviceProductID = xmlNode.ChildNodes[1].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            deviceMACAddress = xmlNode.ChildNodes[2].ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    }
                                case 5:
                                    {
                                        // Neither number has a fallback, so a missing or
                                        // non-numeric value ends the walk.
                                        openAPIVersionInfo.Major = int.Parse(xmlNode.ChildNodes[0].ChildNodes[0].Value);
                                        openAPIVersionInfo.Minor = int.Parse(xmlNode.ChildNodes[1].ChildNodes[0].Value);
                                        break;
                                    }
                                case 6:
                                    {
                                        // The first child wraps two elements: the numeric job ID
                                        // and the string job ID. Each holds its text one level
                                        // down.
                                        jobID = int.Parse(xmlNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value);
                                        jcfJobID = xmlNode.ChildNodes[0].ChildNodes[1].ChildNodes[0].Value;
                                        // Characters 12 to 23 of the string job ID are read as six
                                        // two-digit numbers: year within 2000, month, day, hour,
                                        // minute and second. For example, "24" at index 12 gives
                                        // year 2024. A string shorter than 24 characters, or a
                                        // pair that is not a valid date part, throws and ends the
                                        // walk.
                                        int years = 2000 + int.Parse(jcfJobID.Substring(12, 2));
                                        int month = int.Parse(jcfJobID.Substring(14, 2));
                                        int day = int.Parse(jcfJobID.Substring(16, 2));
                                        int hour = int.Parse(jcfJobID.Substring(18, 2));
                                        int minute = int.Parse(jcfJobID.Substring(20, 2));
                                        int second = int.Parse(jcfJobID.Substring(22, 2));
                                        jobTime = new DateTime(years, month, day, hour, minute, second);
                                        // The scan result sits three levels under the second
                                        // child. Only the text "1" counts as success.
                                        string scanResult = xmlNode.ChildNodes[1].ChildNodes[0].ChildNodes[0].Value;
                                        scanWasSuccessful = scanResult == "1";
                                        break;
                                    }
                                case 7:
                                    {
                                        if (xmlNode.HasChildNodes)
                                        {
                                            // Unlike most sections, the category is the element's
                                            // own text node, one level down.
                                            categoryNode = xmlNode.ChildNodes[0].Value;
                                        }
                                        else
                                        {
                                            categoryNode = string.Empty;
                                        }
                                        break;
                                    }
                                case 8:
                                    {
                                        if (xmlNode.HasChildNodes)
                                        {
                                            // The ticket text is taken from the first child
                                            // element, two levels down.
                                            jobTicket = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                        }
                                        else
                                        {
                                            jobTicket = string.Empty;
                                        }
                                        break;
                                    }
                                case 9:
                                    {
                                        try
                                        {
                                            // The file name is the element's own text. An empty
                                            // element has no first child, so the access throws and
                                            // the catch sets an empty string.
                                            fileName = xmlNode.ChildNodes[0].Value;
                                        }
                                        catch
                                        {
                                            fileName = string.Empty;
                                        }
                                        break;
                                    }
                                case 10:
                                    {
                                        // Each scan setting is three levels deep: setting element,
                                        // inner element, then text.
                                        fileType = int.Parse(xmlNode.ChildNodes[0].ChildNodes[0].ChildNodes[0].Value);
                                        resolution = int.Parse(xmlNode.ChildNodes[1].ChildNodes[0].ChildNodes[0].Value);
                                        colorSetting = int.Parse(xmlNode.ChildNodes[2].ChildNodes[0].ChildNodes[0].Value);
                                        // Paper size and duplex are read only when more than three
                                        // settings exist. They come from indexes 3 and 5, with
                                        // index 4 skipped. Once a fourth child exists, a sixth
                                        // must exist too, or the walk ends.
                                        if (xmlNode.ChildNodes.Count > 3)
                                        {
                                            paperSize = int.Parse(xmlNode.ChildNodes[3].ChildNodes[0].ChildNodes[0].Value);
                                            duplex = int.Parse(xmlNode.ChildNodes[5].ChildNodes[0].ChildNodes[0].Value);
                                        }
                                        break;
                                    }
                                case 11:
                                    {
                                        // The first child holds the ID. The second child's
                                        // ValueList children supply the values.
                                        if (xmlNode.ChildNodes[0].HasChildNodes)
                                        {
                                            customValues.ID = xmlNode.ChildNodes[0].ChildNodes[0].Value;
                                            foreach (XmlNode childNode in xmlNode.ChildNodes[1].ChildNodes)
                                            {
                                                // Only ValueList children are used. Any other child
                                                // of the second element is ignored.
                                                if (childNode.Name == "ValueList")
                                                {
                                                    foreach (XmlNode VariableNode in childNode.ChildNodes)
                                                    {
                                                        // ArraySize holds a count, not a value, so it is
                                                        // left out of the dictionary.
                                                        if (VariableNode.Name == "ArraySize")
                                                        {
                                                            continue;
                                                        }
                                                        if (VariableNode.HasChildNodes)
                                                        {
                                                            // A repeated name joins its values with commas. For
                                                            // example, <A>x</A><A/><A>y</A> first adds "x", then
                                                            // makes "x,", then "x,,y".
                                                            if (customValues.Values.ContainsKey(VariableNode.Name))
                                                            {
                                                                customValues.Values[VariableNode.Name] = customValues.Values[VariableNode.Name] + "," + VariableNode.ChildNodes[0].Value;
                                                            }
                                                            else
                                                            {
                                                                customValues.Values.Add(VariableNode.Name, VariableNode.ChildNodes[0].Value);
                                                            }
                                                        }
                                                        else if (customValues.Values.ContainsKey(VariableNode.Name))
                                                        {
                                                            // An empty element still adds a slot, so positions
                                                            // stay lined up with the other values.
                                                            customValues.Values[VariableNode.Name] = customValues.Values[VariableNode.Name] + ",";
                                                        }
                                                        else
                                                        {
                                                            // An empty first occurrence starts as "". A later
                                                            // "y" then gives ",y".
                                                            customValues.Values.Add(VariableNode.Name, string.Empty);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            customValues.ID = string.Empty;
                                        }
                                        break;
                                    }
                                case 12:
                                    {
                                        // The AdressList and AddressList spellings run the same
                                        // code and append to the same list, so a document with
                                        // both gets both sets of addresses.
                                        if (xmlNode.HasChildNodes)
                                        {
                                            foreach (XmlNode addressNode in xmlNode.ChildNodes)
                                            {
                                                if (addressNode.Name == "Address")
                                                {
                                                    // The type is the text of the first child. The
                                                    // destination is three levels under the second
                                                    // child. Either part missing or non-numeric ends the
                                                    // walk.
                                                    Address newAddress = new Address
                                                    {
                                                        Type = int.Parse(addressNode.ChildNodes[0].ChildNodes[0].Value),
                                                        Destination = addressNode.ChildNodes[1].ChildNodes[0].ChildNodes[0].Value
                                                    };
                                                    // Addresses are kept in document order.
                                                    addresses.Add(newAddress);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case 13:
                                    {
                                        if (xmlNode.HasChildNodes)
                                        {
                                            foreach (XmlNode addressNode2 in xmlNode.ChildNodes)
                                            {
                                                if (addressNode2.Name == "Address")
                                                {
                                                    Address newAddress2 = new Address
                                                    {
                                                        Type = int.Parse(addressNode2.ChildNodes[0].ChildNodes[0].Value),
                                                        Destination = addressNode2.ChildNodes[1].ChildNodes[0].ChildNodes[0].Value
                                                    };
                                                    addresses.Add(newAddress2);
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }

                // This is reached only when every section completed without an uncaught exception.
                success = true;
                error = string.Empty;
            }
            catch (Exception ex)
            {
                // Fields set by sections read before the failure keep their values.
                success = false;
                error = ex.Message;
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// True only when the scan result text is exactly "1".
        /// </summary>
        private bool scanWasSuccessful;

        private bool success;

        private CV customValues;

        /// <summary>
        /// Stays at the default DateTime (MinValue) unless JobInformation parses through its date
        /// characters.
        /// </summary>
        private DateTime jobTime;

        private FV functionVersion;

        private int appNo;

        private int jobID;

        private int fileType;

        private int resolution;

        private int colorSetting;

        /// <summary>
        /// Filled in document order from either address list spelling.
        /// </summary>
        private List<Address> addresses;

        private string sessionID;

        private string appNode;

        private string fileName;

        /// <summary>
        /// Empty after a complete parse. Otherwise it holds the message of the exception that
        /// stopped it.
        /// </summary>
        private string error;

        private string userID;

        private string userName;

        private string deviceName;

        private string deviceMACAddress;

        private string deviceProductID;

        /// <summary>
        /// The raw string whose characters 12 to 23 produce jobTime.
        /// </summary>
        private string jcfJobID;

        private string categoryNode;

        private string jobTicket;

        private VI openAPIVersionInfo;

        /// <summary>
        /// Stays 0 unless ScanSetting has more than three children.
        /// </summary>
        private int duplex;

        private int paperSize;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the list itself rather than a copy, so a caller's changes are seen by this
        /// instance.
        /// </summary>
        public List<Address> Addresses
        {
            get
            {
                return addresses;
            }
        }

        public int AppNo
        {
            get
            {
                return appNo;
            } 
        }

        public string AppNode
        {
            get
            {
                return appNode;
            } 
        }

        public string CategoryNode
        {
            get
            {
                return categoryNode;
            } 
        }

        public int ColorSetting
        { 
            get
            { 
                return colorSetting;
            }
        }

        public CV CustomValues
        {
            get
            {
                return customValues;
            }
        }

        public string DeviceMACAddress
        {
            get
            {
                return deviceMACAddress;
            }
        }
        
        public string DeviceName
        { 
            get
            {
                return deviceName;
            }
        }

        public string DeviceProductID
        {
            get
            {
                return deviceProductID;
            } 
        }
        
        /// <summary>
        /// Empty when Success is true. Otherwise it holds the message of the exception that ended
        /// loading or parsing.
        /// </summary>
        public string Error
        { 
            get
            {
                return error;
            }
        }
        
        public string FileName
        { 
            get
            {
                return fileName;
            }
        }

        public int FileType
        { 
            get
            {
                return fileType;
            }
        }

        public FV FunctionVersion
        {
            get
            {
                return functionVersion;
            }
        }

        public string JcfJobID
        { 
            get
            {
                return jcfJobID;
            }
        }
        
        public int JobID
        { 
            get
            {
                return jobID;
            }
        }
        
        public string JobTicket
        {
            get
            {
                return jobTicket;
            }
        }
        
        /// <summary>
        /// The default DateTime unless JobInformation was parsed through its date characters.
        /// </summary>
        public DateTime JobTime
        { 
            get
            {
                return jobTime;
            }
        }
        
        public VI OpenAPIVersionInfo
        { 
            get
            {
                return openAPIVersionInfo;
            }
        }
        
        public int Resolution
        { 
            get
            {
                return resolution;
            }
        }
        
        public bool ScanWasSuccessful
        {
            get
            {
                return scanWasSuccessful;
            }
        }
        
        public string SessionID
        { 
            get
            {
                return sessionID;
            }
        }

        /// <summary>
        /// False after any uncaught exception, even if some properties already hold values.
        /// </summary>
        public bool Success
        {
            get
            {
                return success;
            }
        }

        public string UserID
        {
            get
            {
                return userID;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
        }

        public int Duplex
        { 
            get
            {
                return duplex;
            }
        }
        
        public int PaperSize
        { 
            get
            {
                return paperSize;
            }
        }

        #endregion

        #region Helper Class

        /// <summary>
        /// Type starts at -1 and Destination at empty, but the parser assigns both for each address
        /// it adds.
        /// </summary>
        public class Address
        {
            public string Destination = string.Empty;

            public int Type = -1;
        }

        /// <summary>
        /// Values maps each ValueList element name to its text, with repeated names joined by
        /// commas.
        /// </summary>
        public class CV
        {
            public string ID = string.Empty;

            public Dictionary<string, string> Values = new Dictionary<string, string>();
        }

        /// <summary>
        /// Every field defaults to 0 or empty, which are also the fallbacks the parser uses for
        /// unreadable values.
        /// </summary>
        public class FV
        {
            public int ApplicationType = 0;

            public int Major = 0;

            public int Minor = 0;

            public string Special = string.Empty;
        }

        public class VI
        {
            public int Major = 0;

            public int Minor = 0;
        }

        #endregion
    }

    /// <summary>
    /// Holds the shared name-to-case table that CFParser fills on its first parse.
    /// </summary>
    internal sealed class KMDictonary
    {
        internal static Dictionary<string, int> kmDictionary;
    }
}

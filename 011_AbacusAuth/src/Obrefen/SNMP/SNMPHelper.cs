/*
 * Reads and writes device settings over SNMP version 1, turning each setting, named by a tab and
 * an item, into an OID before the get or set. GetLocationString does that resolution. When a file
 * named Save sits beside the entry assembly, it first consults a per-device XML file in the XSC
 * application data folder; otherwise it probes the candidate OIDs from the master configuration
 * file live on the device. Every SNMP call takes its endpoint, community strings and timeout from
 * the shared ConnectionInfo.Instance, so that must be set up first. Failures in getOIDDebug,
 * setOIDDebug and getWalkResult are appended to an XML debug log, but only while StartDebugLog has
 * logging enabled.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Reflection;
using System.IO;
using Lextm.SharpSnmpLib;

namespace Obrefen.SNMP
{
    public class SNMPHelper
    {
        
        /// <summary>
        /// Checked by writeDebugEntry; false until StartDebugLog accepts a file name, and false
        /// again after StopDebugLog.
        /// </summary>
        private static bool loggingEnabled = false;
        private static string debugFilename;

        public static string masterConfigFile;
        /// <summary>
        /// Backing field for masterXML; null or empty means the path is derived again from the
        /// entry assembly's folder on the next read.
        /// </summary>
        private static string _masterXML;

        /// <summary>
        /// Logs to Debug.xml in the XSC folder under the roaming application data directory.
        /// </summary>
        public static bool StartDebugLog() 
        {
            return StartDebugLog(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\XSC\Debug.xml");
        }

        /// <summary>
        /// Enables logging to filename and reports whether the name was accepted; the file itself
        /// is not touched here, since the first writeDebugEntry creates it.
        /// </summary>
        public static bool StartDebugLog(string filename)
        {

            // Logging is switched on first and switched back off on either rejection below, so a
            // false return always leaves it disabled.
            loggingEnabled = true;
            debugFilename = filename;

            try
            {
                // Constructing a FileInfo throws for a malformed path, which is the only check
                // made on the path itself.
                FileInfo fi = new FileInfo(filename);
            }
            catch
            {
                loggingEnabled = false;
                return false;
            }

            // Names must contain .xml because rotation in writeDebugEntry builds the archive name
            // by replacing .xml.
            if (!filename.Contains(".xml"))
            {
                loggingEnabled = false;
                return false;
            }

            debugFilename = filename;
            return true;

        }

        public static void StopDebugLog()
        {
            loggingEnabled = false;
        }

        /// <summary>
        /// Appends one element named nodeName under the DebugLog root, with a Timestamp attribute,
        /// an Extra attribute when info is not empty, and the error text as content; the whole file
        /// is loaded and saved again on every call.
        /// </summary>
        private static void writeDebugEntry(Exception ex, string nodeName, string info)
        {

            if (!loggingEnabled)
                return;

            XmlDocument doc = new XmlDocument();

            FileInfo CurrentDebugFile = new FileInfo(debugFilename);

            // Once the log passes 5,000,000 bytes it is renamed with the current day, e.g.
            // Debug.xml becomes Debug25-12-2023.xml. A further rotation on the same day adds a
            // numeric suffix so an existing name is not reused.
            if (CurrentDebugFile != null && CurrentDebugFile.Exists && CurrentDebugFile.Length > 5000000)
            {
                String NewFile = debugFilename.Replace(".xml", DateTime.Now.ToString("dd-MM-yyyy") + ".xml");
                int suffix = 1;
                while (File.Exists(NewFile))
                    NewFile = debugFilename.Replace(".xml", DateTime.Now.ToString("dd-MM-yyyy") + "_" + suffix++ + ".xml");

                File.Move(debugFilename, NewFile);
                CurrentDebugFile.Refresh();
                
            }

            // CurrentDebugFile is refreshed after a rotation, so a fresh root is written before
            // Load.
            if (!CurrentDebugFile.Exists)
            {
                // Load and the DocumentElement append below both need a root element, so a new
                // file gets an empty DebugLog root.
                XmlDocument debugDoc = new XmlDocument();
                XmlNode debugNode = debugDoc.CreateNode(XmlNodeType.Element, "DebugLog", null);
                debugDoc.AppendChild(debugNode);
                debugDoc.Save(debugFilename);
            }

            doc.Load(debugFilename);

            // For a SharpErrorException the Details text is logged instead of Message.
            SharpErrorException snmpEx = ex as SharpErrorException;

            XmlNode node = doc.CreateNode(XmlNodeType.Element, nodeName, null);

            XmlAttribute attribute = doc.CreateAttribute("Timestamp");
            attribute.Value = DateTime.Now.ToString();
                     
            node.Attributes.Append(attribute);

            // Every caller passes a string, empty when there is no context, so Length is read
            // directly.
            if (info.Length > 0)
            {
                XmlAttribute infoAttribute = doc.CreateAttribute("Extra");
                infoAttribute.Value = info;                      
                node.Attributes.Append(infoAttribute);
            }

            if (snmpEx != null)
                node.InnerText = snmpEx.Details;
            else
                node.InnerText = ex.Message;

            doc.DocumentElement.AppendChild(node);

            doc.Save(debugFilename);

        }

        /// <summary>
        /// Path of the master configuration file; when unset it is masterConfig.xml in the entry
        /// assembly's folder, e.g. C:\App\Tool.exe gives C:\App\masterConfig.xml.
        /// </summary>
        public static string masterXML
        {

            get {

                if (_masterXML == null || _masterXML.Length==0)
                {
                    string entryasmlocation = Assembly.GetEntryAssembly().Location;
                    _masterXML = entryasmlocation.Substring(0, entryasmlocation.LastIndexOf('\\')) + @"\masterConfig.xml";
                }
                return _masterXML;
                
            }

            set
            {
                _masterXML = value;
            }
        }

        /// <summary>
        /// Wraps the resolved OID in a Variable with no value, or returns null when resolution
        /// gives an empty string; callers use that null to skip the SNMP call.
        /// </summary>
        public static Variable GetLocation(string tab, string item)
        {

            string result = GetLocationString(tab, item);

            if (result.Length > 0)
                return new Variable(new ObjectIdentifier(result));
            else
                return null;


        }

        /// <summary>
        /// Resolves without the fallback, so when no candidate answers the result is an empty
        /// string.
        /// </summary>
        public static string GetLocationString(string tab, string item)
        {
            return GetLocationString(tab, item, false);
        }

        /// <summary>
        /// Returns the OID text for tab and item with placeholders expanded, or an empty string.
        /// With returnIfNotFound, the first probed candidate is returned whether or not the device
        /// answers it.
        /// </summary>
        public static string GetLocationString(string tab, string item, bool returnIfNotFound)
        {
            // Cache the result of the look up
            XmlDocument doc = new XmlDocument();
            // The per-device cache file is named after ConnectionInfo.Instance.Device.
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\XSC\" + ConnectionInfo.Instance.Device + ".xml";
            bool cache = false;
            
            String entryasmlocation;
            

            try
            {
                // If there is no entry assembly, GetEntryAssembly gives null and the dereference
                // throws; that path falls back to probing the master file with nothing cached.
                entryasmlocation = Assembly.GetEntryAssembly().Location;
            }
            catch (Exception ex)
            {
                return GetNodeFromMaster(tab, item, returnIfNotFound);
            }

            // Caching is on only when a file called Save exists beside the entry assembly;
            // File.Exists is false for a directory of that name.
            entryasmlocation = entryasmlocation.Substring(0, entryasmlocation.LastIndexOf('\\')) + @"\Save";
            if (!File.Exists(entryasmlocation))
            {
                return GetNodeFromMaster(tab, item, returnIfNotFound);
            }
            else
                cache = true;
       

            // A missing cache file is created with an empty Device root so that the load and XPath
            // below have a document element.
            if (!File.Exists(filename))
            {
                Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\XSC\");

                XmlDocument configDoc = new XmlDocument();
                XmlNode configNode = configDoc.CreateNode(XmlNodeType.Element, "Device", null);
                configDoc.AppendChild(configNode);
                configDoc.Save(filename);
            }

            doc.Load(filename);

            // Single-slash path relative to the root: tab A and item B select only a B element
            // that is a direct child of A.
            XmlNode locationNode = doc.DocumentElement.SelectSingleNode(tab + @"/" + item);
            

            if (locationNode == null)
            {
                string result = addNodeToConfig(doc, filename, tab, item, cache, returnIfNotFound);
                return result; 
            }
            else
            {
                // An existing but empty node gives an empty string, and the device is not probed
                // again.
                if (locationNode.InnerText.Length < 1)
                    return "";

                string onid = locationNode.InnerText;

                // Entries saved by addNodeToConfig are already expanded, so this only changes text
                // that still holds P or R.
                onid = replaceVariablesInOID(onid);

                return onid;
            }
        }

        /// <summary>
        /// Probes, in document order, each candidate OID listed under tab//item in the master file
        /// and returns the first one that answers a get or a walk. When cache is set, the winning
        /// OID is written into doc under tab/item and saved to filename.
        /// </summary>
        private static string addNodeToConfig(XmlDocument doc, string filename, string tab, string item, bool cache, bool returnIfNotFound)
        {
            
            XmlDocument master = new XmlDocument();
            master.Load(masterXML);

            //Need to check some master node if the location node is not there already
            XmlNode masterNode = master.DocumentElement.SelectSingleNode(tab + @"//" + item);

            if (masterNode != null)
            {
                for (int x = 0; x < masterNode.ChildNodes.Count; x++)
                {

                    XmlNode location = masterNode.ChildNodes[x];

                    string lookUpOid = location.InnerText;

                    lookUpOid = replaceVariablesInOID(lookUpOid);

                    if (lookUpOid.Contains("X")) {
                        lookUpOid = lookUpOid.Replace("X", location.Attributes["index"].InnerText);
                    }

                    List<Variable> oids = new List<Variable>();
                    oids.Add(new Variable(new ObjectIdentifier(lookUpOid)));

                    // A get is tried first; if it returns null, a walk of the subtree decides,
                    // which also accepts an OID that only has entries below it.
                    Variable result = getOID(oids);
                    
                    if (result != null || getWalkResult(lookUpOid).Count > 0)
                    {
                        // Add a new node to the config
                        if (cache)
                        {
                            // The tab and item elements are created on demand so that the
                            // InnerText assignment below always finds a node.
                            if (doc.DocumentElement.SelectSingleNode(tab) == null)
                            {
                                XmlNode newTabNode = doc.CreateNode(XmlNodeType.Element, tab, null);
                                doc.DocumentElement.AppendChild(newTabNode);
                            }

                            if (doc.DocumentElement.SelectSingleNode(tab + @"//" + item) == null)
                            {
                                XmlNode newItemNode = doc.CreateNode(XmlNodeType.Element, item, null);
                                doc.DocumentElement.SelectSingleNode(tab).AppendChild(newItemNode);
                            }

                            doc.DocumentElement.SelectSingleNode(tab + @"//" + item).InnerText = lookUpOid;
                            doc.Save(filename);
                        }

                        if (result != null)
                        {
                            // On a get hit, the returned text comes from the response variable's
                            // Id rather than from lookUpOid.
                            return result.Id.ToString();
                        }
                        else if (getWalkResult(lookUpOid).Count > 0) {
                            return lookUpOid;
                        }
                   }
                    else if (returnIfNotFound)
                    {
                        // The unanswered candidate is returned without being cached, and later
                        // candidates are not tried.
                        return lookUpOid;
                    }
                }
            }



            // Empty when the master has no tab//item entry or when no candidate answered.
            return "";

        }

        /// <summary>
        /// Same candidate probing as addNodeToConfig, an "X" in the OID replaced with the
        /// location's index attribute as there, but nothing is written to disk.
        /// </summary>
        private static string GetNodeFromMaster(string tab, string item, bool returnIfNotFound)
        {
            XmlDocument master = new XmlDocument();
            master.Load(masterXML);

            //Need to check some master node if the location node is not there already
            XmlNode masterNode = master.DocumentElement.SelectSingleNode(tab + @"//" + item);
            

            if (masterNode != null)
            {
                for (int x = 0; x < masterNode.ChildNodes.Count; x++)
                {

                    XmlNode location = masterNode.ChildNodes[x];

                    string lookUpOid = location.InnerText;

                    lookUpOid = replaceVariablesInOID(lookUpOid);

                    // Override usage for paper feeders
                    if (lookUpOid.Contains("X")) {
                        lookUpOid = lookUpOid.Replace("X", location.Attributes["index"].InnerText);
                    }

                    List<Variable> oids = new List<Variable>();
                    oids.Add(new Variable(new ObjectIdentifier(lookUpOid)));

                    Variable result = getOID(oids);

                    // Unlike addNodeToConfig, the walk runs only when the get returns null.
                    if (result != null)
                    {
                        return result.Id.ToString();
                    }
                    else if (getWalkResult(lookUpOid).Count > 0)
                    {
                        return lookUpOid;
                    }
                    else if (returnIfNotFound)
                    {
                        return lookUpOid;
                    }
                }
            }

            return "";

        }

        /// <summary>
        /// Re-probes every tab/item pair already in filename against the master file and the
        /// device, rewriting the entries that answer. Because returnIfNotFound is true, each pair
        /// stops at its first candidate; if that one does not answer, the pair keeps its old value.
        /// </summary>
        public static void UpdateConfigFile(string filename)
        {
   
            XmlDocument doc = new XmlDocument();
            XmlDocument master = new XmlDocument();

            doc.Load(filename);
            master.Load(masterXML);
                        

            XmlNode locationNode = doc.DocumentElement;

            for (int a = 0; a < locationNode.ChildNodes.Count; a++)
            {

                XmlNode tabNode = locationNode.ChildNodes[a];

                for (int b = 0; b < tabNode.ChildNodes.Count; b++)
                {

                    XmlNode itemNode = tabNode.ChildNodes[b];

                    // The same doc is passed on each call, so every saved answer builds on the
                    // earlier ones.
                    addNodeToConfig(doc, filename, tabNode.Name, itemNode.Name, true, true);
                }

            
            
            }

        }


        /// <summary>
        /// Walks the subtree under oidString and keys each variable by its OID text with the first
        /// character dropped. A walk failure is logged, and the dictionary is then built from
        /// whatever result holds; Add throws if two keys are equal.
        /// </summary>
        public static Dictionary<string, Variable> getWalkResult(string oidString)
        {
            IList<Variable> result = new List<Variable>();
            Dictionary<string, Variable> returnResult = new Dictionary<string, Variable>();

            ObjectIdentifier oid = new ObjectIdentifier(oidString);     

            try
            {
                Manager.Walk(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringRead, oid, result, ConnectionInfo.Instance.Timeout, WalkMode.WithinSubtree);
            }
            catch (Exception ex)
            {
                writeDebugEntry(ex, "WalkException", "");
            }

            for (int x = 0; x < result.Count; x++)
            {
                returnResult.Add(result[x].Id.ToString().Remove(0, 1), result[x]);
            }

            return returnResult;
        }

        /// <summary>
        /// Reads one fixed scalar OID and returns its value as text; a failed get gives false with
        /// res set to empty.
        /// </summary>
        public static bool getDescription(out string res)
        {
            List<Variable> oids = new List<Variable>();

            oids.Add(new Variable(new ObjectIdentifier("1.3.6.1.2.1.1.1.0")));

            Variable result = getOID(oids);

            if (result != null)
            {
                res = result.Data.ToString();
                return true;
            }

            res = "";
            return false;
        }

        public static string getOIDDataString(string tab, string item)
        {
            Variable result = getOID(tab, item);

            if (result != null)
            {
                return result.Data.ToString();
            }

            return "";
        }

        /// <summary>
        /// Returns null both when the location cannot be resolved and when the get fails; only a
        /// get failure is logged, with "tab: item" as context.
        /// </summary>
        public static Variable getOID(string tab, string item)
        {

            List<Variable> list = new List<Variable>();
            Variable oid = GetLocation(tab, item);

            if (oid == null)
                return null;

            list.Add(oid);
            
            return getOIDDebug(list, tab + ": " + item);
        }

        private static Variable getOIDDebug(List<Variable> list, string data)
        {
            try {
                // Only the first variable of the response is returned, so a list of several OIDs
                // yields just the first value.
                Variable returnValue = Manager.Get(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringRead, list, ConnectionInfo.Instance.Timeout)[0];
                return returnValue;
            } catch (Exception ex)
            {
                writeDebugEntry(ex, "GetException",data);
                return null;
            }
        }

        public static Variable getOID(List<Variable> list)
        {
            return getOIDDebug(list, "");
        }

        // Write a string oid
        public static bool setOIDString(string tab, string item, string data)
        {
            // Sends data as an OctetString to the resolved OID; false when resolution gives
            // nothing or the set fails.
            List<Variable> list = new List<Variable>();            
            Variable oid = GetLocation(tab, item);

            if (oid != null)
            {
                list.Add(new Variable(oid.Id, new OctetString(data)));
                return setOIDDebug(list, tab + ": " + item);
            }

            return false;
        }

        /// <summary>
        /// Same as setOIDString but sends an Integer32.
        /// </summary>
        public static bool setOIDInt(string tab, string item, int number)
        {
            List<Variable> list = new List<Variable>();
            Variable oid = GetLocation(tab, item);

            if (oid != null)
            {
                list.Add(new Variable(oid.Id, new Integer32(number)));
                return setOIDDebug(list, tab + ": " + item);
            }

            return false;
        }

        public static bool setOID(List<Variable> list)
        {
            return setOIDDebug(list, "");
        }

        /// <summary>
        /// Uses the write community string; true means only that Set raised no exception.
        /// </summary>
        private static bool setOIDDebug(List<Variable> list, string info)
        {
            try {                
                Manager.Set(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringWrite, list, ConnectionInfo.Instance.Timeout);
            } catch (Exception ex)
            {
                writeDebugEntry(ex, "SetException", info);
                return false;
            }

            return true;
        }

        

        /// <summary>
        /// Reverse lookup in the master file's InternetTypes element: returns the name of the first
        /// child whose text equals oid exactly, or an empty string.
        /// </summary>
        public static string getInternetType(string oid)
        {
            
            XmlDocument master = new XmlDocument();
            master.Load(masterXML);

            //Need to check some master node if the location node is not there already
            XmlNode IPNode = master.DocumentElement.SelectSingleNode("InternetTypes");

            if (IPNode != null)
            {
                for (int x = 0; x < IPNode.ChildNodes.Count; x++)
                {

                    XmlNode location = IPNode.ChildNodes[x];

                    if (location.InnerText == oid)
                    {
                        return location.Name;
                    }

                }

            }

            return "";
        }

        /// <summary>
        /// Forward lookup: returns the text of the first InternetTypes child named type, or an
        /// empty string.
        /// </summary>
        public static string getOIDFromInternetType(string type)
        {

            XmlDocument master = new XmlDocument();
            master.Load(masterXML);

            //Need to check some master node if the location node is not there already
            XmlNode IPNode = master.DocumentElement.SelectSingleNode("InternetTypes");

            if (IPNode != null)
            {
                for (int x = 0; x < IPNode.ChildNodes.Count; x++)
                {

                    XmlNode location = IPNode.ChildNodes[x];

                    if (location.Name == type)
                    {

                        return location.InnerText; ;
                    }

                }

            }

            return "";
        }

        public static string replaceVariablesInOID(string original)
        {

            string returnValue = original;

            // The OID retrieved in is an OID with placeholders, replace them with the processor/printer id
            if (returnValue.Contains("P"))
            {
                returnValue = returnValue.Replace("P", ConnectionInfo.Instance.ProcessorIndex);
            }

            if (returnValue.Contains("R"))
            {
                returnValue = returnValue.Replace("R", ConnectionInfo.Instance.PrinterIndex);
            }


            return returnValue;

        }


        public static int splitIPAndPort(string ipaddress, out string ip)
        {
            string port = "";
            int last;

            if (ipaddress.Length != 0)
            {
                last = ipaddress.LastIndexOf('.');
                port = ipaddress.Substring(last + 1, ipaddress.Length - last - 1);
                ip = ipaddress.Substring(0, last);
            }
            else
                ip = "";


            int portVal = 0;

            Int32.TryParse(port, out portVal);

            return portVal;

        }

        /// <summary>
        /// Builds a local DateTime from bytes 3 to 9 of time; bytes 0 to 2 are not read. A buffer
        /// shorter than 10 bytes, or fields that form no valid date, return default(DateTime).
        /// </summary>
        public static DateTime getDateTime(byte[] time)
        {
            if (time.Length < 10)
                // ABC-593 - return nothing if date is invalid
                return new DateTime();
   

            int year = (2000 + time[3]) - 208; int month = time[4]; int day = time[5]; int hour = time[6]; int minute = time[7]; int second = time[8]; int millisecond = time[9];

            // ABC-593 - return nothing if date is invalid
            try
            {
                DateTime val = new System.DateTime(year, month, day, hour, minute, second, millisecond, DateTimeKind.Local);
                return val;
            }
            catch
            {
                return new DateTime();
            }
        }

        // Getters and Setters

        public static bool getConfigValueString(string tab, string item, out string res)
        {     

            Variable obj = getOID(tab, item);

            if (obj != null)
            {

                res = obj.Data.ToString();
                return true;
            }

            res = "";
            return false;


        }

        /// <summary>
        /// res is -1 when the get fails; int.Parse throws if the value text is not a whole number.
        /// </summary>
        public static bool getConfigValueInt(string tab, string item, out int res)
        {

            Variable obj = getOID(tab, item);

            if (obj != null)
            {

                res = int.Parse(obj.Data.ToString());
                return true;
            }

            res = -1;
            return false;


        }

        /// <summary>
        /// res is null when resolution or the get fails.
        /// </summary>
        public static bool getConfigValueByteArray(string tab, string item, out byte[] res)
        {

            Variable obj = getOID(tab, item);

            if (obj != null)
            {

                res = obj.Data.ToBytes();
                return true;
            }

            res = null;
            return false;

        }

        /// <summary>
        /// Same as setOIDString, except a failure is logged without the "tab: item" context.
        /// </summary>
        public static bool setConfigValueString(string tab, string item, string strVal)
        {
            
            List<Variable> list = new List<Variable>();
            Variable oid = GetLocation(tab, item);

            if (oid != null)
            {
                list.Add(new Variable(oid.Id, new OctetString(strVal)));
                return setOID(list);
            }

            return false;

        }

        /// <summary>
        /// Integer counterpart of setConfigValueString, with the same logging.
        /// </summary>
        public static bool setConfigValueInt(string tab, string item, int intVal)
        {

            List<Variable> list = new List<Variable>();
            Variable oid = GetLocation(tab, item);

            if (oid != null)
            {
                list.Add(new Variable(oid.Id, new Integer32(intVal)));
                return setOID(list);
            }

            return false;

        }

        /// <summary>
        /// returns the value of the oid as a string, if it cannot be read it returns ""
        /// </summary>
        /// <param name="oid">the oid to retrieve the string from</param>
        /// <returns></returns>
        public static string getSNMPStringTableValue(string oid)
        {
           
            var theOid = new Variable(new ObjectIdentifier(oid));

            List<Variable> list = new List<Variable>();

            if (theOid != null)
            {

                list.Add(theOid);

                try
                {
                    // The OID is parsed outside the try, so malformed text throws to the caller;
                    // get failures are swallowed here without a debug entry.
                    Variable obj = Manager.Get(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringRead, list, ConnectionInfo.Instance.Timeout)[0];

                    if (obj != null)
                    {

                        return obj.Data.ToString();

                    }
                }
                catch { }

            }

            return "";


        }

        /// <summary>
        /// Returns the variable for a raw OID string, or null when the text is malformed or the get
        /// fails; nothing is logged.
        /// </summary>
        public static Variable getSNMPResult(string oid)
        {
            
            Variable returnResult = null;

            try {
                var theOid = new Variable(new ObjectIdentifier(oid));
                if (theOid != null)
                {
                    List<Variable> list = new List<Variable>();

                    list.Add(theOid);

                    returnResult = Manager.Get(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringRead, list, ConnectionInfo.Instance.Timeout)[0];
                }
            } catch {

                
            }

         

            return returnResult;
            
        }

        /// <summary>
        /// Asks the device through HasNext for the variable that follows oid in walk order; null
        /// when there is none or the request fails.
        /// </summary>
        public static Variable getNextSNMPResult(string oid)
        {

            Variable returnResult;           

            try
            {
                var theOid = new Variable(new ObjectIdentifier(oid));
                if (theOid != null)
                {
                    if (Manager.HasNext(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringRead, theOid, ConnectionInfo.Instance.Timeout, out returnResult))
                    {
                        return returnResult;
                    }
                }
            }
            catch
            {
                return null;

            }

             return null;
        }

        // Returns true if it can set stuff
        public static bool setSNMPResult(string oid, string value, string type) {

            Variable returnResult = null;

            try {
                
                var theOid = new ObjectIdentifier(oid);
                // type selects the value encoding: ObjectIdentifier, Integer32 or OctetString, and
                // any other string is sent as OctetString. A non-numeric Integer32 value leaves
                // returnResult null, so nothing is sent and false is returned.
                switch(type) {
                    case "ObjectIdentifier":
                        returnResult = new Variable(theOid, new ObjectIdentifier(value));
                        break;
                    case "Integer32":
                        int res;
                        if (!Int32.TryParse(value, out res))
                            break;

                        returnResult = new Variable(new ObjectIdentifier(oid), new Integer32(res));
                        break;

                    case "OctetString":
                    default:
                        returnResult = new Variable(theOid, new OctetString(value));
                        break;
                }
                

                if (returnResult != null) {
                    List<Variable> list = new List<Variable>();
                
                    list.Add(returnResult);
                    
                    Manager.Set(VersionCode.V1, ConnectionInfo.Instance.IPEndPoint, ConnectionInfo.Instance.CommunityStringWrite, list, ConnectionInfo.Instance.Timeout);

                    return true;
                }
                
            } catch {
                
                return false;
            }
            return false;
        }

    }

    /// <summary>
    /// Plain value bundle of convenience-authentication settings; none of the methods above use it.
    /// </summary>
    public struct ConvenienceAuthData
    {
        public string filename;  // name of data file
        public bool isEnabled;   // is convenience authentication enabled?
        public string ip;        // ip address of primary or secondary
        public string hostname;  // hostname of primary or secondary
        public int port;         // port number to use for communication
        public string serverpath;// file path to X_EIP.DLL
        public string title;     // title for window when in convenience authentication mode
        public string prompt;    // prompt for window when in convenience authentication mode
        public bool isHost;      // is this a primary or secondary?
    }

}

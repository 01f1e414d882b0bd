/*
 * Holds one shared set of device connection settings and reads basic device information over SNMP
 * v1. SetConnectionInfo stores the address, HTTP credentials, community strings and timeout. It
 * then calls SetType, which fetches the device type value, and SetDeviceData, which walks the
 * device table to record the processor, scanner and printer indexes and a list of finisher values.
 * Both reads catch every exception, so a failure shows only as a null Device or a false result.
 * Callers are expected to go through Instance, because the SNMP calls take their timeout from the
 * shared object rather than from the one they run on.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using Lextm.SharpSnmpLib;
using System.Web;

namespace Obrefen.SNMP
{
    // Contains the connection infomation for communicating with devices via SNMP and HTTP.
    public class ConnectionInfo
    {
        /// <summary>
        /// Scalar OID read by SetType with a single GET; its result becomes Device.
        /// </summary>
        static string TYPEOID = "1.3.6.1.2.1.1.2.0";
        /// <summary>
        /// Root of the table walked by SetDeviceData; each row's second column is compared with the
        /// four type strings below.
        /// </summary>
        static string DEVICETABLEOID = "1.3.6.1.2.1.25.3.2";
        /// <summary>
        /// These strings are matched verbatim against the text of the row's second column as
        /// returned by ToString, so any difference in formatting, such as a leading dot, means no
        /// match.
        /// </summary>
        static string PROCESSOROID = ".1.3.6.1.2.1.25.3.1.3";
        static string SCANNEROID = ".1.3.6.1.4.1.253.8.52.2.102";
        static string PRINTEROID = ".1.3.6.1.4.1.253.8.52.2.55";
        static string FINISHEROID = ".1.3.6.1.4.1.253.8.52.2.106";

        // Set connection information 
        public bool SetConnectionInfo(IPAddress ip, string user, string password, string publicStr, string privateStr, int timeout)
        {
   // Setting IP builds the endpoint on port 161, the standard SNMP port; a null address leaves the
   // endpoint null.
   IP = ip;
            Username = user;
            Password = password;
            Timeout = timeout;
            // Community strings are converted to OctetString here, before the reads that use
            // CommunityStringRead.
            this.GetString = publicStr;
            SetString = privateStr;
            // Both calls swallow SNMP failures; the result reports whether both reads succeeded.
            SetType();   

                SetDeviceData();
             
            // True only when the type GET returned a value and the table walk finished. For
            // example, a reachable device with an empty table still yields true if its type was
            // read.
            return m_device != null && m_deviceDataRead;
        }
        // Set Type

        public void SetType()
        {
            try
            {
                // Builds a one-element request list because Manager.Get takes a list of variables.
                Variable _getVar = new Variable(new ObjectIdentifier(TYPEOID));
                List<Variable> _getVarList = new List<Variable>();
                _getVarList.Add(_getVar);

                // SNMP v1 GET of a single variable; [0] is its only binding. A timeout or error
                // throws and leaves m_device null.
                Variable _getVarBinding = Lextm.SharpSnmpLib.Manager.Get(VersionCode.V1, IPEndPoint, CommunityStringRead, _getVarList, Instance.Timeout)[0];
                // Keeps the text form of the returned value; any earlier value is overwritten.
                m_device = _getVarBinding.Data.ToString();
  }
            catch { m_device = null; }

        }
        // get device data (indexes)
        public void SetDeviceData()
        {
            // Clears all results first, so a failed read never leaves indexes from a previous
            // device in place.
            m_processorIndex = null;
            m_scannerIndex = null;
            m_printerIndex = null;
            m_finisherIndexes = null;
            m_deviceDataRead = false;
            try
            {
                // Number of table columns requested; the loop reads columns 0, 1 and 2 of each
                // row.
                int requestColumn = 3;
                Variable[,] _getVarL = Lextm.SharpSnmpLib.Manager.GetTable(VersionCode.V1, IPEndPoint, CommunityStringRead, new ObjectIdentifier(DEVICETABLEOID), Instance.Timeout, requestColumn, new Lextm.SharpSnmpLib.Manager().Objects);
                // An empty table skips the loop but still counts as a successful read, leaving
                // every index null.
                if (_getVarL.Length > 0)
                {
                    for(int n = 0;n < _getVarL.GetLength(0);n++)
                    {
                      // Instance specific returned
                        if(_getVarL[n,1].Data.ToString() == PROCESSOROID)
                  {
                              // Column 0 holds the row's index. A later matching row overwrites an
                              // earlier one, so only the last processor, scanner or printer row is
                              // kept.
                              m_processorIndex = _getVarL[n, 0].Data.ToString();
                		  }else if(_getVarL[n,1].Data.ToString() == SCANNEROID)
                          {
                              m_scannerIndex = _getVarL[n, 0].Data.ToString();
                          }else if(_getVarL[n,1].Data.ToString() == PRINTEROID)
                          {
                              m_printerIndex = _getVarL[n, 0].Data.ToString();
                		  }else if(_getVarL[n,1].Data.ToString() == FINISHEROID)
                  {
                              // Finisher rows accumulate in a list rather than overwriting each
                              // other, and unlike the other types they store column 2 rather than
                              // column 0.
                              if (m_finisherIndexes == null) { m_finisherIndexes = new List<string>(); }
                              m_finisherIndexes.Add(_getVarL[n, 2].Data.ToString());
                		  }
                    }
                }
                // Reached only if the table call and the loop complete. An exception partway
                // through leaves this false, while any indexes set from earlier rows stay set.
                m_deviceDataRead = true;
            }catch { }
        }



        #region Instance stuff
        // Sington instance stuff
        private static ConnectionInfo _instance = null;
        public static ConnectionInfo Instance
        {
            get
            {
                // Creation happens inside the lock on the type object, so concurrent first reads
                // get one instance; each later read still takes the lock.
                lock (typeof(ConnectionInfo))
                {
                    if (_instance == null)
                    {
                        _instance = new ConnectionInfo();
                    }
                }

                return _instance;
            }
        }
        #endregion

        // get string -> property required for snmp dll
        public string GetString
        {
            set
            {
                // Write-only: the text is kept only as an OctetString, which is exposed through
                // CommunityStringRead.
                m_communityRead = new OctetString(value);
            }
        }
        // timeout value for connection -> property required for snmp dll
        private int m_timeout;
        public int Timeout
        {
            get
            {
                return m_timeout;
            }
            set
            {
                m_timeout = value;
            }
        }
        // set string -> property required for snmp dll
        public string SetString
        {
            set
            {
                m_communitywrite = new OctetString(value);
            }
        }

        // ip address of device -> property required for snmp dll
        System.Net.IPEndPoint m_ipendpoint;
        public IPAddress IP
        {
            set
            {
                if (value == null) { m_ipendpoint = null; }
                else
                {
                    m_ipendpoint = new IPEndPoint(value, 161);
                }
  }
        }
        public IPEndPoint IPEndPoint{get{return m_ipendpoint;}}

        // device
        private string m_device;
        public string Device { get { return m_device; } set { m_device = value; } }

        // username -> property required for http dll
        private string m_Username;
        public string Username { get { return m_Username; } set { m_Username = value; } }

        // password -> property required for http dll
        private string m_Password;
        public string Password { get { return m_Password; } set { m_Password = value; } }

        // device data
        private string m_processorIndex;
        public string ProcessorIndex
        {
            get 
            {
                return m_processorIndex;
            }
        }
        private string m_scannerIndex;
        public string ScannerIndex
        {
            get
            {
                return m_scannerIndex;
            }
        }
        private string m_printerIndex;
        public string PrinterIndex
        {
            get
            {
                return m_printerIndex;
            }
        }
        private bool m_deviceDataRead;
        private List<string> m_finisherIndexes;
        public List<string> FinisherIndexes
        {
            get
            {
                // Returns an empty list instead of null when no finisher rows were found or no
                // read has run. The list is created and stored here, so the caller receives the
                // backing list itself.
                if(m_finisherIndexes == null){
                    m_finisherIndexes = new List<string>();
    }
                return m_finisherIndexes;
            }
        }

        // community stings -> properties required for snmp dll
        OctetString m_communityRead;
        public OctetString CommunityStringRead
        {
            get
            {
                return m_communityRead;
            }
        }

 

        OctetString m_communitywrite;
        public OctetString CommunityStringWrite
        {
            get
            {
                return m_communitywrite;
            }
        }
    }
}

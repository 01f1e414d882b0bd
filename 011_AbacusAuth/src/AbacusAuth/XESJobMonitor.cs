/*
 * Walks a printer's job table over SNMPv1 with the "public" community and turns each row into an
 * XesJob. GetActiveJobList steps through the table with GetNext from a fixed root OID and derives
 * further OIDs for each row with GetNthNum and ReplaceNthKey. It fetches those OIDs with Get calls
 * whose values fill the job's name, user and two status numbers. XesJob.IsJobHeld then classifies
 * a job from the two numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using SnmpSharpNet;

namespace AbacusAuth
{
    public class XesJobMonitor
    {
        string _strHost = string.Empty;
        string _strErrorMsg = string.Empty;
        public XesJobMonitor(string host)
        {
            _strHost = host;
        }

        /// <summary>
        /// Returns the dot-separated component at zero-based index n, or an empty string when the
        /// OID has n or fewer components. Keys are passed here without the leading dot the walk
        /// adds for comparison, so index 13 is the first component after the 13-part job root.
        /// </summary>
        string GetNthNum(string oid, int n)
        {
            string[] parts = oid.Split('.');
            if (parts != null && parts.Length > n)
            {
                return parts[n];
            }
            return "";
        }

        /// <summary>
        /// Returns the OID with the component at zero-based index n replaced and the parts rejoined
        /// with dots; an OID too short to have that index comes back unchanged. Example: replacing
        /// index 12 of 1.3.6.1.4.1.253.8.59.6.1.1.5.1.7 with "6" gives
        /// 1.3.6.1.4.1.253.8.59.6.1.1.6.1.7, the same suffix under a neighbouring prefix.
        /// </summary>
        string ReplaceNthKey(string oid, int n, string repl)
        {
            string[] parts = oid.Split('.');
            if (parts != null && parts.Length > n)
            {
                parts[n] = repl;
            }

            return string.Join(".", parts);
        }

        /// <summary>
        /// Returns null when the SNMP agent cannot be set up. Otherwise it returns a list that may
        /// be empty, or cut short when a request gets no answer. The walk ends when GetNext leaves
        /// the root subtree, when a job's first status equals 17, or once more than 25 jobs are
        /// held, so at most 26 are returned. The job that triggers a stop is not added.
        /// </summary>
        public ArrayList GetActiveJobList()
        {
            ArrayList jobList = new ArrayList();

            String community = "public";

            // Construct SNMP Agent using IP address
            SimpleSnmp snmp = new SimpleSnmp(_strHost, community);
            if (!snmp.Valid)
            {
                // Snmp agent has failed to initialize for some reason
                _strErrorMsg = "SNMP agent host name/ip address is invalid.";
                return null;
            }

            string jobIdRoot = ".1.3.6.1.4.1.253.8.59.6.1.1.5";
            string keyGetJobId = jobIdRoot;

            // Loop wile there are records.
            while (true)
            {
                // GetNext returns the OID following the key, so starting from the root yields the
                // first row and each later call continues from the last row found.
                Dictionary<Oid, AsnType> result = snmp.GetNext(SnmpVersion.Ver1, new string[] { keyGetJobId });
                if (result == null)
                {
                    // No result was received.
                    _strErrorMsg = "No results received.";
                    break;
                }

                if (result.Count > 0)
                {
                    var kvp = new KeyValuePair<Oid, AsnType>();
                    // Only the first entry matters because a single OID was requested.
                    foreach (KeyValuePair<Oid, AsnType> entry in result)
                    {
                        kvp = entry;
                        break;
                    }

                    // Stop when the walk leaves the job table.
                    if (!("." + kvp.Key.ToString()).StartsWith(jobIdRoot + ".", StringComparison.Ordinal))
                    {
                        break;
                    }

                    // Advancing the key to the returned OID is what moves the walk forward;
                    // without it the same row would be fetched forever.
                    keyGetJobId = "." + kvp.Key.ToString();

                    // The job-name OID is built from a different fixed prefix, the row's component
                    // at index 13, the value just read from the job-ID entry, and a trailing .3.
                    string keyGetJobName = ".1.3.6.1.4.1.253.8.51.5.1.1.4." + GetNthNum(kvp.Key.ToString(), 13) + "." + kvp.Value.ToString() + ".3";
                    string keyGetUserName = "." + ReplaceNthKey(kvp.Key.ToString(), 12, "6");
                    string keyGetStatus1 = "." + ReplaceNthKey(kvp.Key.ToString(), 12, "4");

                    result.Clear();

                    result = snmp.Get(SnmpVersion.Ver1, new string[] { keyGetJobName, keyGetUserName, keyGetStatus1 });
                    if (result == null)
                    {
                        // No result was received.
                        _strErrorMsg = "No results received.";
                        break;
                    }

                    XesJob job = new XesJob();

                    // Response received

                    foreach (KeyValuePair<Oid, AsnType> entry in result)
                    {
                        kvp = entry;
                        if (("." + kvp.Key.ToString()) == keyGetJobName)
                        {
                            job.JobName = kvp.Value.ToString();
                        }
                        else if (("." + kvp.Key.ToString()) == keyGetUserName)
                        {
                            // A second lookup is keyed the same way but on the value read from the
                            // user-name entry. The value at keyGetJobName2 is stored as UserName,
                            // and the value at keyGetUserName2 as JobStatus2.
                            string keyGetJobName2 = ".1.3.6.1.4.1.253.8.51.5.1.1.4." + GetNthNum(kvp.Key.ToString(), 13) + "." + kvp.Value.ToString() + ".3";
                            string keyGetStatus1_2 = "." + ReplaceNthKey(kvp.Key.ToString(), 12, "9");
                            string keyGetStatus2_2 = ReplaceNthKey(kvp.Key.ToString(), 12, "7");

                            keyGetStatus2_2 = ReplaceNthKey(keyGetStatus2_2, 9, "16");
                            string keyGetUserName2 = "." + ReplaceNthKey(kvp.Key.ToString(), 12, "10");

                            Dictionary<Oid, AsnType> result2 = snmp.Get(SnmpVersion.Ver1, new string[] { keyGetJobName2, keyGetStatus1_2, keyGetStatus2_2, keyGetUserName2 });

                            if (result2 != null && result2.Count > 0)
                            {
                                foreach (KeyValuePair<Oid, AsnType> entry2 in result2)
                                {
                                    kvp = entry2;
                                    if (("." + kvp.Key.ToString()) == keyGetJobName2)
                                    {
                                        job.UserName = kvp.Value.ToString();
                                    }
                                    else if (("." + kvp.Key.ToString()) == keyGetStatus1_2)
                                    {    
                                        // Convert.ToInt32 throws on a non-numeric value, and
                                        // nothing in this method catches it, so the exception
                                        // reaches the caller.
                                        job.JobStatus1 = Convert.ToInt32(kvp.Value.ToString());
                                    }
                                    else if (("." + kvp.Key.ToString()) == keyGetUserName2)
                                    {
                                        job.JobStatus2 = Convert.ToInt32(kvp.Value.ToString());
                                    }
                                }

                                result2.Clear();
                            }
                        }
                    }

                    result.Clear();

                    // A status still at -1 means its lookup returned nothing.
                    if (job.JobStatus1 == 17 || jobList.Count > 25)
                    {
                        break;
                    }

                    jobList.Add(job);
                }
                else
                {
                    // result will be 0 if value type is not supported by Snmp.NET or
                    // if wrong community is set for the particular OID.
                    _strErrorMsg = "Failed to process the request. result count = 0";
                    break;
                }
            }

            return jobList;
        }
    }

    /// <summary>
    /// Fields default to empty strings and -1, so a value no SNMP lookup filled can be told apart.
    /// </summary>
    public class XesJob
    {
        public string JobName = string.Empty;
        public string UserName = string.Empty;

        public int JobStatus1 = -1;
        public int JobStatus2 = -1;

        /// <summary>
        /// True only when JobStatus1 is 12 and JobStatus2 is 8 or 0; with the -1 defaults it is
        /// false.
        /// </summary>
        public bool IsJobHeld()
        {
            if ((JobStatus1 == 12 && JobStatus2 == 8) || (JobStatus1 == 12 && JobStatus2 == 0))
            {
                return true;
            }
            return false;
        }
    }
}

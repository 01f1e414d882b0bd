/*
 * Writes and reads trap records in an Access/Jet database whose folder comes from the
 * local-machine registry. Callers fill string slots 1 to 124 through the indexer, then call
 * InsertTrapLog to store them as one TrapInfo row. GetTrapLog returns OID1 and OID2 for rows
 * matching a given value of OID1. The slot array is per-instance state, so one helper builds one
 * pending row at a time, and the values stay after an insert until they are overwritten.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using log4net;
using VelveTia.Common;

namespace VelveTia.MinoTix
{
    public class TrapLogHelper
    {
        private readonly string _connString;

        /// <summary>
        /// The array has 125 slots so that indices 1 to 124 match columns OID1 to OID124;
        /// InsertTrapLog never reads slot 0.
        /// </summary>
        private readonly string[] _oids=new string[125];

        public string this[int index]
        {
            // An unset slot reads as an empty string, so an insert stores '' rather than a
            // database null for any slot the caller skipped. An index outside 0 to 124 throws
            // IndexOutOfRangeException.
            get { return _oids[index] ?? string.Empty; }
            set { _oids[index] = value; }           
        }
        public TrapLogHelper()
        {
            // The database is expected at InstallPath\Log\TrapLog.mdb, where InstallPath is a
            // value read from the local-machine registry key.
            string installPath = RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(RegConfigHelper.PathMode.LocalMachine), "InstallPath");
            _connString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\Log\\TrapLog.mdb;Persist Security Info=False", installPath);        
        }


        public void InsertTrapLog()
        {          
            using (OleDbConnection conn = new OleDbConnection(_connString))
            {
                conn.Open();               
                // Parameter i carries slot i+1: pars[0] is @OID1 from this[1], and pars[123] is
                // @OID124 from this[124]. OLE DB binds parameters by position, not by name, so
                // this order must follow the VALUES list.
                OleDbParameter[] pars = new OleDbParameter[124];
                int i;
                OleDbParameter par;
                for (i = 0; i < 124; i++)
                {
                    par = new OleDbParameter(string.Format("@OID{0}", i + 1), this[i + 1]);
                    pars[i] = par;
                }
                OleDbCommand comm = new OleDbCommand("INSERT INTO TrapInfo(OID1,OID2,OID3,OID4,OID5,OID6,OID7,OID8,OID9,OID10,OID11,OID12,OID13,OID14,OID15,OID16,OID17,OID18,OID19,OID20,OID21,OID22,OID23,OID24,OID25,OID26,OID27,OID28,OID29,OID30,OID31,OID32,OID33,OID34,OID35,OID36,OID37,OID38,OID39,OID40,OID41,OID42,OID43,OID44,OID45,OID46,OID47,OID48,OID49,OID50,OID51,OID52,OID53,OID54,OID55,OID56,OID57,OID58,OID59,OID60,OID61,OID62,OID63,OID64,OID65,OID66,OID67,OID68,OID69,OID70,OID71,OID72,OID73,OID74,OID75,OID76,OID77,OID78,OID79,OID80,OID81,OID82,OID83,OID84,OID85,OID86,OID87,OID88,OID89,OID90,OID91,OID92,OID93,OID94,OID95,OID96,OID97,OID98,OID99,OID100,OID101,OID102,OID103,OID104,OID105,OID106,OID107,OID108,OID109,OID110,OID111,OID112,OID113,OID114,OID115,OID116,OID117,OID118,OID119,OID120,OID121,OID122,OID123,OID124) VALUES(@OID1,@OID2,@OID3,@OID4,@OID5,@OID6,@OID7,@OID8,@OID9,@OID10,@OID11,@OID12,@OID13,@OID14,@OID15,@OID16,@OID17,@OID18,@OID19,@OID20,@OID21,@OID22,@OID23,@OID24,@OID25,@OID26,@OID27,@OID28,@OID29,@OID30,@OID31,@OID32,@OID33,@OID34,@OID35,@OID36,@OID37,@OID38,@OID39,@OID40,@OID41,@OID42,@OID43,@OID44,@OID45,@OID46,@OID47,@OID48,@OID49,@OID50,@OID51,@OID52,@OID53,@OID54,@OID55,@OID56,@OID57,@OID58,@OID59,@OID60,@OID61,@OID62,@OID63,@OID64,@OID65,@OID66,@OID67,@OID68,@OID69,@OID70,@OID71,@OID72,@OID73,@OID74,@OID75,@OID76,@OID77,@OID78,@OID79,@OID80,@OID81,@OID82,@OID83,@OID84,@OID85,@OID86,@OID87,@OID88,@OID89,@OID90,@OID91,@OID92,@OID93,@OID94,@OID95,@OID96,@OID97,@OID98,@OID99,@OID100,@OID101,@OID102,@OID103,@OID104,@OID105,@OID106,@OID107,@OID108,@OID109,@OID110,@OID111,@OID112,@OID113,@OID114,@OID115,@OID116,@OID117,@OID118,@OID119,@OID120,@OID121,@OID122,@OID123,@OID124)", conn);           
                comm.Parameters.AddRange(pars);
                // Each call adds exactly one row, and the slots are not cleared afterwards.
                comm.ExecuteNonQuery();               
                conn.Close();
            }           
        }      

        public DataTable GetTrapLog(string printerName)
        {
            using (OleDbConnection conn = new OleDbConnection(_connString))
            {
                DataTable dt = new DataTable();
                conn.Open();               
                OleDbParameter[] pars = new OleDbParameter[1];
                // Because OLE DB binds by position, this single parameter fills the only
                // placeholder in the WHERE clause.
                OleDbParameter par = new OleDbParameter("@QID1", printerName);
                pars[0] = par;               
                // Rows whose OID2 is the string '0' are left out. If nothing matches, the returned
                // table has no rows but still has the OID1 and OID2 columns.
                OleDbCommand comm = new OleDbCommand("select OID1,OID2 from TrapInfo where OID1=@OID1 and OID2<>'0'", conn);
                comm.Parameters.AddRange(pars);
                OleDbDataAdapter adapter = new OleDbDataAdapter(comm);
                adapter.Fill(dt);    
                conn.Close();
                return dt;
            }
        }
    }

}

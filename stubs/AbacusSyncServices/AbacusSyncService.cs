// Stand-in for the central Abacus server's sync service (/AbacusPCR/SyncServices/AbacusSyncServices.asmx),
// which is not in the repo. It answers the operations the satellite server calls: a satellite registers
// itself (kept in a file under DataPath), reports what became of a follow-me job (recorded there too), and
// downloads the users and devices of the central database as a SatelliteCache packed by AbacusDataObjects'
// SatelliteCacheSerilazer. The central database is the one the main server's registry settings name
// (AbacusHelper.GetCS).
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web.Services;
using System.Xml.Serialization;
using Abacus.Data.Objects;

namespace AbacusSyncServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AbacusSyncService : WebService
    {
        private static readonly object registryLock = new object();

        private static string DataPath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["DataPath"];
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Path.GetTempPath(), "AbacusSyncServices");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        [WebMethod]
        public SyncResult RegisterSatelliteServer(SatelliteServerInfo info)
        {
            SyncResult result = new SyncResult();
            if (info == null || string.IsNullOrEmpty(info.name))
            {
                result.ErrorMessage = "satellite server name is missing";
                return result;
            }
            lock (registryLock)
            {
                string file = Path.Combine(DataPath, "satellites.txt");
                File.AppendAllText(file, string.Join("\t", info.name, info.ipaddress, info.port, info.version) + Environment.NewLine);
            }
            result.Success = true;
            return result;
        }

        // A satellite reports what became of a follow-me job (release, delete, ...): recorded in documents.txt.
        [WebMethod]
        public SyncResult ChangeDocumentStatus(string storeid, string action)
        {
            SyncResult result = new SyncResult();
            if (string.IsNullOrEmpty(storeid))
            {
                result.ErrorMessage = "store id is missing";
                return result;
            }
            lock (registryLock)
            {
                File.AppendAllText(Path.Combine(DataPath, "documents.txt"), storeid + "\t" + action + Environment.NewLine);
            }
            result.Success = true;
            return result;
        }

        [WebMethod]
        public byte[] GetDataForSatelliteServer(string servername)
        {
            SatelliteCache cache = new SatelliteCache();
            string cs = AbacusMFPCommonLib.AbacusHelper.GetCS();
            cache.Users = Query(cs, "select * from TR_Users");
            cache.IsUsersDataChanged = true;
            cache.Devices = Query(cs, "select * from TR_Devices");
            cache.IsDeviceCacheChanged = true;

            byte[] data = null;
            string temp = Path.Combine(DataPath, "temp");
            Directory.CreateDirectory(temp);
            if (!new SatelliteCacheSerilazer().Serilaze(cache, ref data, temp))
                throw new InvalidOperationException("the cache for " + servername + " could not be packed");
            return data;
        }

        private static DataSet Query(string cs, string sql)
        {
            DataSet ds = new DataSet();
            using (SqlConnection connection = new SqlConnection(cs))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
            {
                adapter.Fill(ds);
            }
            return ds;
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SatelliteServerInfo
    {
        public string name;
        public string ipaddress;
        public string port;
        public string version;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SyncResult
    {
        public bool Success;
        public string ErrorMessage;
    }
}

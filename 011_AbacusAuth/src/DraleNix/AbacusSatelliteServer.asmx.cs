/*
 * Exposes an ASMX SOAP endpoint whose web methods each create a fresh AbacusSatelliteServerWSImpl
 * and pass the call straight to its matching Process_ method. They return that method's
 * SatelliteWSResponse, or a bool for UpdateCache. The service keeps no state of its own between
 * calls, because every request builds its own implementation instance. Only UpdateCache traces the
 * request and catches exceptions, turning a failure into false; exceptions from the other methods
 * propagate to the SOAP layer.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.Data.Objects;

namespace AbacusAuth
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AbacusSatelliteServer : System.Web.Services.WebService
    {
        public AbacusSatelliteServer()
        {
        }

        #region T4U Services

        /// <summary>
        /// Traces the incoming pull, then returns the implementation's result; an exception from
        /// construction or processing is traced and reported to the caller as false rather than as
        /// a SOAP fault.
        /// </summary>
        [WebMethod]
        public bool UpdateCache()
        {
            try
            {

                LogManager.Trace("UpdateCache pull", TraceCategoryType.GENERAL, "-- newrequest received");

                AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

                return impl.Process_UpdateCache();
            }
            catch (System.Exception)
            {

                LogManager.Trace("UpdateCache", TraceCategoryType.GENERAL, "--new request received--");
            }

            return false;
        }

        /// <summary>
        /// Passes the JobStore argument to Process_SaveDocument exactly as received; nothing here
        /// checks it for null.
        /// </summary>
        [WebMethod]
        public SatelliteWSResponse SaveDocument(JobStore documentinfo)
        {
            string requestCategory = string.Empty;

            {
                AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

                return impl.Process_SaveDocument(documentinfo);

                
            }
        }

       

        [WebMethod]
        public SatelliteWSResponse SaveCache(byte[] data)
        {
            
            {
                AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

                return impl.Process_SaveCache(data);


               
            }
        }

       

        [WebMethod]
        public SatelliteWSResponse CheckStatus(string strdata)
        {
            AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

            return impl.Process_CheckStatus(strdata);
        }

        [WebMethod]
        public SatelliteWSResponse Register()
        {
            AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

            return impl.Process_Register();
        }


        [WebMethod]
        public SatelliteWSResponse DeleteDocument(string id)
        {
                AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();

                return impl.Process_DeleteDocument(id);

        }


        /// <summary>
        /// Forwards the whole id array in a single call rather than looping over DeleteDocument.
        /// </summary>
        [WebMethod]
        public SatelliteWSResponse DeleteDocuments(string[] id)
        {





            {
                 AbacusSatelliteServerWSImpl impl = new AbacusSatelliteServerWSImpl();
                 return impl.Process_DeleteDocuments(id);
            }
        }

        [WebMethod]
        public SatelliteWSResponse LookupData(LookupDataRequest oRequest)
        {
            AbacusSatelliteServerWSImpl oImpl =
                new AbacusSatelliteServerWSImpl();

            return oImpl.Process_LookupDataRequest(oRequest);
        }

        #endregion


        /// <summary>
        /// Forwards the module name and the hour threshold unchanged; what they select and how they
        /// are checked is decided in Process_CleanupJobStore.
        /// </summary>
        [WebMethod]
        public SatelliteWSResponse CleanupJobStore(string trackModule,int cleanupBeforeHours)
        {
            AbacusSatelliteServerWSImpl oImpl =
                new AbacusSatelliteServerWSImpl();

            return oImpl.Process_CleanupJobStore(trackModule,cleanupBeforeHours);
        }
    }//class 
}//namespace

/*
 * Holds page counters for one activity record, split into black-and-white and colour, standard and
 * large, for copies, scans, prints and faxes, plus a duplex count. HasActivity reports whether any
 * of these counters is non-zero.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Exceptions;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.Utility;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppResults;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;

namespace AbacusMFPAgent
{
    public class KonicaCounters
    {
        public long bwcopies;
        public long bwlargecopies;

        public long clrcopies;
        public long clrlargecopies;

        public long bwscans;
        public long bwlargescans;

        public long bwprints;
        public long bwlargeprints;

        public long clrprints;
        public long clrlargeprints;

        public long duplexcount;

        public long bwfaxes;

        /// <summary>
        /// Returns false only when every counter except duplexcount is zero. A record whose only
        /// non-zero value is duplexcount therefore reports no activity, and any non-zero value
        /// elsewhere, including a negative one, counts as activity.
        /// </summary>
        public bool HasActivity()
        {
            if (bwcopies == 0 && bwlargecopies == 0 && clrcopies == 0 && clrlargecopies == 0
                && bwscans == 0 && bwlargescans == 0 && bwprints == 0 && bwlargeprints == 0 && clrprints == 0 && clrlargeprints == 0
                && bwfaxes == 0)
                return false;
            return true;


        }
    }
}

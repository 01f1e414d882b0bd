using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.LoginUserNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptAuthenticationStatusNS;

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests
{
    // ----------------------------------------------------------------------------
    /// <summary>
    /// Biometric authentication data waiting state notification
    /// </summary>
    // ----------------------------------------------------------------------------
    public class BioMetricDataWaitNotifyReport : AuthenticationStatusNotifyReport
    {
        // --------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="report">Notification report</param>
        // --------------------------------------------------
        public BioMetricDataWaitNotifyReport(RptAuthenticationStatus report)
            : base(report)
        {
            // Parse is hidden with "new", not overridden, so this call binds to this class's
            // Parse. The base constructor has already been given the same report, so base.Parse
            // may run twice on one instance and must tolerate that.
            Parse(report);
        }

        // --------------------------------------------------
        /// <summary>
        /// Converts to a notification report.
        /// * For SDK internal processing.
        /// </summary>
        /// <returns>Notification report</returns>
        // --------------------------------------------------
        public new RptAuthenticationStatus ToRptAuthenticationStatus()
        {
            // This adds nothing beyond the base conversion. Because the method hides rather than
            // overrides, a caller holding the base type gets the base version directly.
            RptAuthenticationStatus ret = base.ToRptAuthenticationStatus();

            return ret;
        }

        /// <summary>
        /// Biometric authentication data waiting state notification input conversion.
        /// </summary>
        /// <param name="source">Notification report</param>
        public new void Parse(RptAuthenticationStatus source)
        {
            // Only the shared authentication-status fields are read; this notification carries no
            // extra data of its own.
            base.Parse(source);
        }
    }
}

using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.LoginUserNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptAuthenticationStatusNS;

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    // --------------------------------------------------
    /// <summary>
    /// EventArg for biometric authentication data waiting state notification event handler
    /// </summary>
    // --------------------------------------------------
    public class BioMetricDataWaitNotifyEventArgs : AuthDevReportEventArgs
    {
        #region Private members

        /// <summary>
        /// Biometric authentication data waiting state notification.
        /// </summary>
        private BioMetricDataWaitNotifyReport m_Report;

        #endregion

        #region Constructor
        // --------------------------------------------------
        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="macAddress">Mac address</param>
        /// <param name="functionVersion">Discovered function version</param>
        /// <param name="report">Notification data</param>
        /// <param name="applicationSettingInfo">Cooperative application information</param>
        // --------------------------------------------------
        public BioMetricDataWaitNotifyEventArgs(string ipAddress, string macAddress, FunctionVersion functionVersion, RptAuthenticationStatus report, AuthApplicationSettingInfo applicationSettingInfo)
            : base(ipAddress, macAddress, functionVersion, applicationSettingInfo)
        {
            // The raw report is wrapped once here and the same wrapper is returned on every read
            // of Report. Handlers therefore share one instance, so a change made by one handler is
            // seen by the others. Parsing runs at construction, so a report the base parse cannot
            // handle fails when the event arguments are created, before any handler is called.
            m_Report = new BioMetricDataWaitNotifyReport(report);
        }
        #endregion

        #region Public members
        /// <summary>
        /// Biometric authentication data waiting state notification.
        /// </summary>
        public BioMetricDataWaitNotifyReport Report
        {
            // The field is only set in the constructor, so this never changes after construction.
            get { return m_Report; }
        }
        #endregion
    }
}

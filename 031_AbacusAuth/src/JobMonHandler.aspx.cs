/*
 * Reports held print jobs on the session's device as a small XML reply. The device IP comes from
 * the session, and XesJobMonitor fetches that device's active jobs. Each held job adds to a count,
 * which picks either a paper warning or "failed" as the response body.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace AbacusAuth
{
    public class JobMonHandler : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast yields null when the "DeviceSession" key is absent. A value of another type
            // throws InvalidCastException.
            AbacusSessionManager.AbacusSharpSession abacussession = (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];
            string devip = string.Empty;

            if (abacussession != null)
                if (abacussession.Device != null)
                    devip = abacussession.Device.IPAddress;

            // devip stays empty when the session or its device is null. In that case nothing is
            // written here and the page renders normally.
            if (devip.Length > 0)
            {
                // XES 컨트롤을 초기화 한다.
                XesJobMonitor XesJobMonitorCtrl = new XesJobMonitor(devip);

                // 프린트 잡 정보를 구한다.
                ArrayList XesJobList = XesJobMonitorCtrl.GetActiveJobList();

                int JobHeldCount = 0;
                string resData = string.Empty;
                string tmpStr = string.Empty;

                if (XesJobList != null)
                {
                    if (XesJobList.Count > 0)
                    {
                        foreach (XesJob aJob in XesJobList)
                        {
                            // pc0006: FW: 11!=TEST:OnHold
                            string jobData = string.Format("{0}: {1} / {2} : {3}<br/>", aJob.JobName, aJob.JobStatus1.ToString(), aJob.JobStatus2.ToString(), aJob.UserName);
                            tmpStr += jobData;

                            // Only jobs that IsJobHeld reports are counted. Other jobs are listed
                            // in the loop but do not affect the reply.
                            if (aJob.IsJobHeld())
                                JobHeldCount += 1;
                        }

                        XesJobList.Clear();
                        XesJobList = null;
                    }
                }

                // Example: two held jobs give "<response><font color=red>warning(2) check
                // paper</font></response>". An empty or null list gives "failed".
                if (JobHeldCount > 0)
                {
                    tmpStr = "<font color=red>warning(" + JobHeldCount.ToString() + ") check paper</font>";
                    resData = "<response>" + tmpStr + "</response>";
                }
                else
                    resData = "<response>failed</response>";

                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(resData);
                // CompleteRequest skips the remaining pipeline events, so the page's own markup is
                // not appended after the XML.
                System.Web.HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
        }
    }
}

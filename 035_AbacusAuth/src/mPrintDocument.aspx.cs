/*
 * Handles a device page request that names one or more documents by comma-separated id for a print
 * or job operation. Page_Load copies the posted id and operation into public fields, along with
 * the user ID and device serial number from the "DeviceSession" session entry.
 * HandleJobControlRequest reads the id, operation, copies, duplex, staple and colour values
 * through AbacusSharpHelper. It then runs one JobControlProcessor per listed document against the
 * session device's serial number and IP address.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AbacusMFPCommonLib;
using AbacusSessionManager;
using Abacus.FollowmeJobProcessor;

namespace AbacusAuth
{
    public class mPrintDocument : System.Web.UI.Page
    {
        /// <summary>
        /// These public fields start empty and are filled only by Page_Load, and only when a
        /// non-empty id was posted.
        /// </summary>
        public string strMsg = string.Empty;
        public string strSelectedItems = string.Empty;
        public string strUserName = string.Empty;
        public string strSerialNumber = string.Empty;
        public string strOperation = string.Empty;
        
        public mPrintDocument()
        {
            
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            // With a missing or empty id nothing is filled, not even the operation.
            if (Request.Form["id"] != null && Request.Form["id"].ToString()!="")
            {
                if (Request.Form["operation"] != null)
                {
                    strOperation = Request.Form["operation"].ToString();
                }
                
                     strSelectedItems = Request.Form["id"].ToString();

                // A missing session entry gives null, which leaves the user name and serial number
                // empty.
                AbacusSharpSession myDevSession = (AbacusSharpSession)Session["DeviceSession"];
                if (myDevSession != null)
                {
                    if (myDevSession.User != null)
                    {
                        strUserName = myDevSession.User.ID;
                    }
                    if (myDevSession.Device != null)
                    {
                        strSerialNumber = myDevSession.Device.SerialNumber;
                    }
                }
            }
            
        }

        private bool HandleJobControlRequest()
        {
            bool bolRet = false;
            CMPFDeviceSettings currentDevice = null;

            AbacusSharpSession myDevSession = (AbacusSharpSession)Session["DeviceSession"];

            if (myDevSession != null)
            {
                currentDevice = myDevSession.GetDevice();
            }

            // These locals hide the fields of the same name, so the fields keep their Page_Load
            // values; strOperation is not hidden.
            string strSerialNumber = string.Empty;
            string strIP = string.Empty;

            if (currentDevice != null)
            {
                strSerialNumber = currentDevice.SerialNumber;
                strIP = currentDevice.IPAddress;
            }

            string strSelectedItems = string.Empty, strTotalCopyNum = string.Empty, strDuplex = string.Empty, strStaple = string.Empty, strColor = string.Empty; ;
            // This writes the field and replaces any value Page_Load stored.
            strOperation = "none";
            AbacusSharpHelper.GetValuesFromQueryString(Request, "id", out strSelectedItems);
            AbacusSharpHelper.GetValuesFromQueryString(Request, "operation", out strOperation);
            AbacusSharpHelper.GetValuesFromQueryString(Request, "qty", out strTotalCopyNum);
            AbacusSharpHelper.GetValuesFromQueryString(Request, "duplex", out strDuplex);
            AbacusSharpHelper.GetValuesFromQueryString(Request, "staple", out strStaple);
            AbacusSharpHelper.GetValuesFromQueryString(Request, "color", out strColor);


            // For example, id "a,b" gives two processors, for "a" and "b"; an empty id still gives
            // one empty name.
            string[] arrSelDocNames = strSelectedItems.Split(',');
            if (arrSelDocNames != null && arrSelDocNames.Length > 0)
            {
                foreach (string docName in arrSelDocNames)
                {
                    JobControlProcessor jcp = new JobControlProcessor(docName, strOperation, strSerialNumber, strIP, AbacusSharpHelper.GetCS(), false);
                    jcp.AddAttribute("copies", strTotalCopyNum);
                    jcp.AddAttribute("duplex", strDuplex);
                    jcp.AddAttribute("staple", strStaple);
                    jcp.AddAttribute("color", strColor);

                    // bolRet is overwritten on each pass, so the method returns the outcome of the
                    // last document handled.
                    bolRet = jcp.HandleRequest();
                }
            }

            return bolRet;
        }
    
    }
}

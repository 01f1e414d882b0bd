/*
 * Base for handlers that answer asynchronous page requests. A subclass is built with the request
 * type, the hosting page and the raw request data, and implements HandleRequest. It replies
 * through SendResponse, which discards any output already buffered on the page, writes the given
 * text as XML and ends the request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
	public abstract class BaseAjaxHandler
	{
		protected string RequestType = string.Empty;
		protected string RequestData = string.Empty;
		protected Page CurrentPage;

		public BaseAjaxHandler(string Type, Page page, string Data)
		{
			this.RequestType = Type;
			this.RequestData = Data;
			this.CurrentPage = page;
		}

		/// <summary>
		/// Handles asynchrous request from user
		/// </summary>
		/// <returns></returns>
		public abstract bool HandleRequest();

		/// <summary>
		/// Sends asynchrous response to user
		/// </summary>
		/// <param name="strData">Response data</param>
		protected void SendResponse(string strData)
		{
			try
			{
				CurrentPage.Response.Clear();
				// Specify content type with CURRENT PAGE, do not use HttpContext.Current.Response
				// otherwise the content type would NOT be set at page level!
				CurrentPage.Response.ContentType = "text/xml";
				CurrentPage.Response.Write(strData);
				// CompleteRequest skips the remaining application pipeline events. Any exception
				// from clearing or writing is only traced and never reaches the caller.
				HttpContext.Current.ApplicationInstance.CompleteRequest();
			}
			catch (Exception e)
			{
				LogManager.Trace("BaseAjaxHandler.SendResponse", e);
			}
		}

        /// <summary>
        /// Gives an empty string when there is no page or request, otherwise the host address the
        /// request reports.
        /// </summary>
        protected string GetClientIpAddress()
        {
            string ip = string.Empty;

            if (CurrentPage != null && CurrentPage.Request != null)
            {
                ip = CurrentPage.Request.UserHostAddress;
            }
            return ip;
        }
	}
}

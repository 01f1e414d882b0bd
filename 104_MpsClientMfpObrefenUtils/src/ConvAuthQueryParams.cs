/*
 * Converts between a query string and three values: an asset Guid, a workflow and an HTTPS port.
 * Parse reads back text in the shape CreateString writes, and it returns null instead of throwing
 * when any value is missing, blank or malformed.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Web;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Utils
{
	public class ConvAuthQueryParams
	{
		private const string ASSETID_PARAM = "assetId";
		private const string WORKFLOW_PARAM = "wf";
		private const string HTTPS_PORT = "port";


		public Guid							AssetId				{ get; private set; }
		public IAuthenticationWorkflows		Workflow			{ get; private set; }
		public int							HttpsPort			{ get; private set; }


		/// <summary>
		/// Example: "assetId=&lt;guid&gt;&amp;wf=abc&amp;port=443" yields HttpsPort 443, while
		/// "port=abc" or a missing wf yields null. A null queryString makes ParseQueryString throw,
		/// and the catch turns that into the same null.
		/// </summary>
		public static ConvAuthQueryParams Parse (string queryString)
		{
			try
			{
				NameValueCollection queryParams = HttpUtility.ParseQueryString(queryString);
				if (queryParams != null)
				{
					string assetIdStr = queryParams[ASSETID_PARAM];

					if (string.IsNullOrWhiteSpace(assetIdStr))
						return null;

					Guid assetId;
					if (!Guid.TryParse(assetIdStr, out assetId))
						return null;

					string workflow = queryParams[WORKFLOW_PARAM];

					if (string.IsNullOrWhiteSpace(workflow))
						return null;

					AuthenticationWorkflows authWorkflow = new AuthenticationWorkflows(workflow);

					string httpsPortStr = queryParams[HTTPS_PORT];
					
					if (string.IsNullOrWhiteSpace(httpsPortStr))
						return null;

					int httpsPort;
					if (!int.TryParse(httpsPortStr, out httpsPort))
						return null;

					return new ConvAuthQueryParams { AssetId = assetId, Workflow = authWorkflow, HttpsPort = httpsPort };
				}

			}
			catch (Exception exn)
			{
			}
			return null;
		}


		/// <summary>
		/// Each value is URL-encoded so that characters such as &amp; or = inside a workflow value
		/// cannot split the query. Parse looks values up by name, so the order of the parameters
		/// does not matter to it.
		/// </summary>
		public static string CreateString (string assetId, string workflow, int httpsPort)
		{
			string assetIdStr = WebUtility.UrlEncode(assetId);
			string workflowStr = WebUtility.UrlEncode(workflow);
			string httpsPortStr = WebUtility.UrlEncode(httpsPort.ToString());

			return $"{ASSETID_PARAM}={assetIdStr}&{WORKFLOW_PARAM}={workflowStr}&{HTTPS_PORT}={httpsPortStr}";
		}
	}
}

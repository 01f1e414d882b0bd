/*
 * Authenticates users at a networked device through SOAP callbacks. The device first posts card
 * data to InitAuthenticationSession, which parses it into a card ID, builds the device's callback
 * URL and reads the device's settings. It then, on a worker thread or inline, calls the device
 * either to start a login or to force a logout when a session is already stored. The device then
 * drives a field-by-field dialog through ValidateAndContinue, which looks the user up by card ID
 * or PIN, asks for user name and password to register a card, or grants access; CloseSession
 * clears the stored state. State that must outlive one request is kept in a SharedState built from
 * the caller's host address on each call, and the flow relies on it returning values stored by
 * earlier calls from the same address.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.Configuration;
using System.IO;
using System.Threading;
using Abacus.DataAccess;
using xrxDevice;
using xrxServer;
using ServerSimulator;	//.SharedState and basic server stuff
using Obrefen;

namespace Abacus.BEEB
{
  /// <summary>
  /// Document/literal with bare parameters and RequestElement routing, so the ASMX runtime picks
  /// the web method from the name of the body's request element rather than from the SOAPAction
  /// header.
  /// </summary>
  [SoapDocumentService(Use=SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
  public class ObrefenAuthService:xrxServer.SmartAuthServerService
	{
		const int iInxAbortAfterEntry = 10;
		const int iInxAbortMessageFlags = 11;
		const int iInxOptionalResultFlags2 = 11;
		const int iInxBadResponseFlags1 = 12;
		const int iInxBadResponseFlags2 = 13;
    /// <summary>
    /// Shared by all instances: -1 means the MultiUseThread setting has not been read yet, 1 means
    /// it was exactly "true", and 0 means any other value or a missing setting.
    /// </summary>
    public static int g_MultiUseThread = -1;
    const string csSANamespace = "http://www.obrefen.com/webservices/office/smart_auth/1";
    const string csSAExtNamespace = "http://www.obrefen.com/webservices/office/smart_auth_ext/1";
		const int iInxCardIDValidity = 0;
		const int iInxInitiateTest = 1;
		const int iInxResponseText = 2;
		const int iInxPCATest = 3;
		const int iInxNFields = 5;
		const int iInxNameIndex = 6;
		const int iInxOptionalResultFlags = 7;
		const int iInxOmitBlankFields = 8;

		/// <summary>
		/// Tab, newline and space are trimmed from both ends of every card value before it is
		/// stored as the card ID.
		/// </summary>
		private static readonly char[] s_cardDataTrimChars = new char[] { '\t', '\n', ' ' };

		/// <summary>
		/// Reassigned at the start of each web method and again in HandleLogin, so it always
		/// reflects the address of the current caller.
		/// </summary>
		private SharedState sharedState;
		/// <summary>
		/// Created only when g_MultiUseThread is 1; otherwise it stays null and the finalizer and
		/// Dispose have nothing to stop.
		/// </summary>
		private Thread m_spawnedThread;
		/// <summary>
		/// Set by the finalizer or Dispose before they interrupt the worker; the worker clears it
		/// as it exits, which tells the finalizer that no Abort is needed.
		/// </summary>
		private bool m_bStopThread;
		/// <summary>
		/// Set by InitAuthenticationSession to reject a second session on this instance, and
		/// cleared by AsyncStartwork each time it goes back to waiting.
		/// </summary>
		private bool m_bCurSpawned;
		/// <summary>
		/// Once set, Dispose no longer interrupts the worker, so a login handed to it keeps running
		/// after the request that started it has ended.
		/// </summary>
		private bool m_bLoginHandedOff;
		private ObrefenLog log;
		/// <summary>
		/// Chooses between handing the login to a thread and running HandleLogin inline;
		/// AsyncStartwork sets it false when it finishes.
		/// </summary>
		private bool m_bAsyncStart = true;
		private string logPath = "";
		/// <summary>
		/// Copied from the request so HandleLogin can rebuild SharedState on a background thread,
		/// where the request's Context is not available.
		/// </summary>
		private string m_clientAddress = "";

		[XmlType(Namespace = csSAExtNamespace)]
		public class PingRequest
		{
			public string CardID;
			public string DeviceURL;

			public PingRequest()
			{ }
		}

		[XmlType(Namespace = csSAExtNamespace)]
		public class SetDeviceConfigRequest
		{
			public bool bIsSecure;
			public int iPortNum;

			public SetDeviceConfigRequest()
			{ }
		}


		/// <summary>
    /// constructor. 
		/// </summary>
    public ObrefenAuthService()
		{
			// Every setup failure is swallowed; if it happens before the log is created, log stays
			// null and DebugLog then writes nothing.
			try
			{
				string dbg = ConfigurationManager.AppSettings["DebugLog"];
				// CompareTo is an exact comparison here, so only the lower-case value "true" turns
				// debug logging on.
				global::Obrefen.ObrefenLog.DebugFlag = (dbg != null && dbg.CompareTo("true") == 0);

				if (-1 == g_MultiUseThread)
				{
					string multi = ConfigurationManager.AppSettings["MultiUseThread"];
					g_MultiUseThread = (multi != null && multi.CompareTo("true") == 0) ? 1 : 0;
        }
        
				string csClientIpAddress = string.Empty;
				if (null != System.Web.HttpContext.Current && null != System.Web.HttpContext.Current.Request && null != System.Web.HttpContext.Current.Request.UserHostAddress)
				{
					csClientIpAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
				}

				// Log files go into a Log folder under the directory that Server.MapPath("")
				// resolves for the current request.
				logPath = Server.MapPath("") + "\\Log";
				log = new ObrefenLog(logPath);
				log.DebugLevel = 2;
				log.Date = false;
				// Each client address gets its own log; a caller at address A writes to
				// "A_DebugLog.log", and without an HTTP context the file is "DebugLog.log".
				if (csClientIpAddress.Length == 0)
				{
					log.FileName = "DebugLog.log";
				}
				else
				{
					log.FileName = csClientIpAddress + "_DebugLog.log";
				}

				String soap = ConfigurationManager.AppSettings["SoapLog"];
				TraceSoapMessage.TraceExtensionHelper.Enabled = (soap != null && soap.CompareTo("true") == 0);
				// The SOAP trace sits beside the debug log with a "Soap_" prefix, for example
				// "Soap_A_DebugLog.log" in the same Log folder.
				TraceSoapMessage.TraceExtensionHelper.FileName = logPath + "\\Soap_" + log.FileName;
				DebugLog("logPath(v1) : " + logPath + "\\" + log.FileName);
			}
			catch (Exception e)
			{ }

			// In multi-use mode a worker is started now and parks until InitAuthenticationSession
			// interrupts it; otherwise m_bAsyncStart stays true and each session starts a new
			// one-shot thread.
			if (1 == g_MultiUseThread)
			{
				m_spawnedThread = new Thread(new ThreadStart(AsyncStartwork));
				m_spawnedThread.Start();
			}
			else
			{
				m_bAsyncStart = true;
      }

		}

		/// <summary>
		/// Raises the stop flag, wakes the worker out of its sleep, waits up to one second, and
		/// aborts the worker only if it has not cleared the flag by exiting.
		/// </summary>
		~ObrefenAuthService()
		{
			if (m_spawnedThread != null)
			{
				m_bStopThread = true;
				m_spawnedThread.Interrupt();
				m_spawnedThread.Join(1000);
				if (m_bStopThread)
				{
					m_spawnedThread.Abort();
				}
			}
			m_spawnedThread = null;
		}

		protected override void Dispose(bool disposing)
		{
			// A worker that already holds a handed-off login is left running; one that is still
			// parked is woken with the stop flag set so it exits without logging in.
			if (disposing && m_spawnedThread != null && !m_bLoginHandedOff)
			{
				m_bStopThread = true;
				m_spawnedThread.Interrupt();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// One-shot thread body used when g_MultiUseThread is 0: it pauses 200 ms and then runs
		/// HandleCardData, logging and never rethrowing any exception because no caller waits on
		/// this thread.
		/// </summary>
		public void AsyncStartworkNew()
		{
			DebugLog("[Async thread new start]");
			try
			{
				Thread.Sleep(200);
			}
			catch (Exception)
			{
				DebugLog("[Async awakened unexpectedly]");
			}

			try
			{
				DebugLog("[Async handlelogin]");
				HandleCardData();
			}
			catch (Exception ex)
			{
				DebugLog("[Async exception during HandleLogin: " + ex.ToString() + "]");
			}
			DebugLog("[Async thread new complete]");
		}

		/// <summary>
		/// The loop body runs at most once: the thread sleeps until interrupted and then either
		/// exits on the stop flag or runs HandleCardData once and breaks.
		/// </summary>
		public void AsyncStartwork()
		{
			m_bAsyncStart = true;
			while (true)
			{
				m_bCurSpawned = false;
				try
				{
					// Thread.Interrupt makes this sleep throw ThreadInterruptedException, which is
					// caught here so the flag checks below run.
					Thread.Sleep(Timeout.Infinite);
				}
				catch (Exception)
				{ }

				// The finalizer and Dispose set the stop flag before interrupting, so a wake-up
				// caused by them ends the thread without any login.
				if (m_bStopThread)
					break;

				try
				{
					Thread.Sleep(200);
				}
				catch (Exception)
				{
					DebugLog("[Async awakened unexpectedly]");
				}

				if (m_bStopThread)
					break;

				try
				{
					DebugLog("[Async handlelogin]");
					HandleCardData();
				}
				catch (Exception ex)
				{
					DebugLog("[Async exception during HandleLogin: " + ex.ToString() + "]");
				}
				break;
			}
			// Clearing the stop flag here is what lets the finalizer's Join succeed without
			// calling Abort.
			m_bStopThread = false;
			m_bAsyncStart = false;
			DebugLog("[Async thread complete]");
		}

		/// <summary>
		/// Stores the scheme and port that InitAuthenticationSession later uses to build the
		/// callback URL for this caller's address.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("SetDeviceConfiguration", Namespace = csSAExtNamespace)]
		public void SetDeviceConfiguration([XmlElement(Namespace = csSAExtNamespace)] ObrefenAuthService.SetDeviceConfigRequest request)
		{
			DebugLog("SetDeviceConfiguration() request received");
			sharedState = new SharedState(Context.Request.UserHostAddress);
			sharedState.setSecure(request.bIsSecure);
			sharedState.setPort(request.iPortNum);
		}

		/// <summary>
		/// A card presented while a non-empty session ID is stored logs that session out; otherwise
		/// a new login is started, so alternate card taps toggle between login and logout.
		/// </summary>
		private void HandleCardData()
		{
			DebugLog("[In HandleCardData]");
			string sessionID = sharedState.getSessionID();
			if (sessionID != null && sessionID.CompareTo("") != 0)
			{
				DebugLog("sessionID : " + sessionID);
				HandleLogout();
				return;
			}
			HandleLogin();
		}

		/// <summary>
		/// SOAP faults from ForceLogout are only logged, and the stored session ID is cleared
		/// either way; any other exception type reaches the calling thread, which logs it.
		/// </summary>
		private void HandleLogout()
		{
			DebugLog("[In HandleLogout]");
			xrxDevice.SmartAuthDeviceService deviceService = new xrxDevice.SmartAuthDeviceService();
			deviceService.Url = sharedState.getDeviceID();

			xrxDevice.ForceLogoutRequest logoutRequest = new xrxDevice.ForceLogoutRequest();
			logoutRequest.SessionID = sharedState.getSessionID();
			logoutRequest.LoggedReason = "";
			logoutRequest.MessageToUser = "";
			logoutRequest.ResidualText = "";
			logoutRequest.AllowCurrentJobToComplete = true;
			// The Specified flag must be true or the XML serializer omits
			// AllowCurrentJobToComplete from the request.
			logoutRequest.AllowCurrentJobToCompleteSpecified = true;
			try
			{
				deviceService.ForceLogout(logoutRequest);
			}
			catch (SoapException ex)
			{
				DebugLog("ForceLogout exception " + ex.Message);
			}
			sharedState.setSessionID(string.Empty);
		}

		[SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[WebMethod]
		[return: XmlElement("VoidResponse", Namespace = csSANamespace)]
		public override xrxServer.VoidResponse InitAuthenticationSession([XmlArrayItem("AuthDetailXml", Namespace = csSANamespace, IsNullable = false)] [XmlArray(Namespace = csSANamespace)] string[] InitAuthenticationSessionRequest)
		{
			string clientAddress = Context.Request.UserHostAddress;
			m_clientAddress = clientAddress;
			// A fresh state object with media type None, so nothing from an earlier session's
			// media type decision carries over into this one.
			sharedState = new SharedState(clientAddress);
			sharedState.SetAuthMediaType(AuthenticateMediaType.None);
			DebugLog("[InitAuthenticationSession request received...]");

			if (InitAuthenticationSessionRequest == null)
			{
				DebugLog("InitAuthenticationSessionRequest null");
				sharedState.setCardID("");
			}
			else
			{
				DebugLog("InitAuthenticationSessionRequest length : " + InitAuthenticationSessionRequest.Length);
				// Only a first element longer than 16 characters is parsed as card XML; a shorter
				// value or an empty array falls to the Alternate path with no card ID.
				if (InitAuthenticationSessionRequest.Length >= 1 && InitAuthenticationSessionRequest[0].Length > 16)
				{
					DebugLog("xml string length : " + InitAuthenticationSessionRequest[0].Length);
					try
					{
						// The cardDataPayload schema is tried first; any exception while parsing
						// or casting falls through to the login-schema attempt below.
						XmlSerializer payloadSerializer = new XmlSerializer(typeof(cardDataPayload));
						StringReader payloadReader = new StringReader(InitAuthenticationSessionRequest[0]);
						cardDataPayload payload = (cardDataPayload)payloadSerializer.Deserialize(payloadReader);
						DebugLog("schemaVersion : " + payload.schemaVersion.MajorVersion + "." + payload.schemaVersion.MinorVersion + "." + payload.schemaVersion.Revision);

						switch (payload.cardReaderType)
						{
							case cardReaderType.MagneticStripe:
								DebugLog("card type : MagneticStripe");
								tracks cardTracks = (tracks)payload.cardData.Item;
								for (int i = 0; i < cardTracks.track.Length; i++)
								{
									DebugLog("track " + cardTracks.track[i].trackNumber);
								}
								// Takes the first track whose data is not blank and trims it; for
								// tracks "" and " 1234\n" the card ID becomes "1234", and with no
								// usable track it becomes "".
								sharedState.setCardID((cardTracks.track.Select(track => track.trackData).FirstOrDefault(data => !string.IsNullOrWhiteSpace(data)) ?? "").Trim(s_cardDataTrimChars));
								break;

							case cardReaderType.Proximity:
								{
									DebugLog("card type : Proximity");
									proxCardData proxData = (proxCardData)payload.cardData.Item;
									proxData.data = proxData.data.TrimStart(s_cardDataTrimChars);
									proxData.data = proxData.data.TrimEnd(s_cardDataTrimChars);
									sharedState.setCardID(proxData.data);
									DebugLog("proxData size : " + proxData.dataSize);
									break;
								}

							// An unknown reader type logs and leaves the card ID and media type as
							// they are, so the session still proceeds.
							default:
								DebugLog("Unknown card type");
								break;
						}
					}
					catch (Exception)
					{
						// Second attempt: the string is HTML-decoded first and read with the login
						// schema, and card data longer than 32 characters is cut to its first 32.
						try
						{
							DebugLog("[Trying other way to read xml card data]");
							XmlSerializer loginSerializer = new XmlSerializer(typeof(login));
							StringReader loginReader = new StringReader(HttpUtility.HtmlDecode(InitAuthenticationSessionRequest[0]));
							login loginData = (login)loginSerializer.Deserialize(loginReader);
							string cardData = loginData.item0.code.extendedcarddata.carddata.TrimStart(s_cardDataTrimChars).TrimEnd(s_cardDataTrimChars);
							if (cardData.Length > 32)
							{
								sharedState.setCardID(cardData.Substring(0, 32));
							}
							else
							{
								sharedState.setCardID(cardData);
							}
						}
						catch (Exception)
						{
							// When neither schema parses, the session continues as Alternate with
							// an empty card ID, which ValidateAndContinue turns into a PIN or
							// user-name prompt.
							DebugLog("[aborted, Failed to process card data]");
							sharedState.setCardID("");
							sharedState.SetAuthMediaType(AuthenticateMediaType.Alternate);
						}
					}
				}
				else
				{
					sharedState.setCardID("");
					sharedState.SetAuthMediaType(AuthenticateMediaType.Alternate);
				}
			}

			// Guards against a second session on the same instance while one is marked as in
			// progress; the caller gets an AbortException SOAP fault.
			if (m_bCurSpawned)
			{
				DebugLog("[aborted, another session in process]");
				throwAbort("", "Another session is in process", "", "");
				return null;
			}
			m_bCurSpawned = true;

			// With secure set and port 8443 the URL is https, the caller's host address, ":8443"
			// and the fixed service path; a port of 0 or less adds no port part.
			string portPart = sharedState.getPort() > 0 ? ":" + sharedState.getPort() : "";
			string deviceUrl = string.Format("{0}://{1}{2}/webservices/office/smart_auth/1", sharedState.getSecure() ? "https" : "http", Context.Request.UserHostAddress, portPart);
			sharedState.setDeviceID(deviceUrl);

			// Device settings decide CardID, PIN or None only when card data was read; Alternate
			// sessions keep their media type.
			if (sharedState.GetAuthMediaType() != AuthenticateMediaType.Alternate)
			{
				GetDeviceInfo(Context.Request.UserHostAddress);
			}
			// The auth mode is always refreshed because the Alternate and password branches of
			// DoValidateAndContinue compare it with "user".
			GetDeviceAuthMode(Context.Request.UserHostAddress);

			if (m_bAsyncStart)
			{
				DebugLog("[async start]");
				if (1 == g_MultiUseThread)
				{
					// The hand-off flag is set before the interrupt so that Dispose, when this
					// request ends, will not interrupt the worker again and cancel the login.
					m_bLoginHandedOff = true;
					m_spawnedThread.Interrupt();
				}
				else
				{
					new Thread(new ThreadStart(AsyncStartworkNew)).Start();
				}
			}
			else
			{
				// The inline path calls HandleLogin rather than HandleCardData, so it never logs
				// out an existing session, and its errors are logged and otherwise ignored.
				try
				{
					DebugLog("[synchronous handling login]");
					HandleLogin();
				}
				catch (Exception ex)
				{
					DebugLog("[Error caught during HandleLogin -- ignored otherwise: " + ex.ToString() + "]");
				}
			}
			// The empty response only acknowledges the request; the login itself reaches the
			// device through the InitiateLogin callback.
			return new xrxServer.VoidResponse();
		}

		[SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[WebMethod]
		[return: XmlElement("ValidateAndContinueResponse", Namespace = csSANamespace)]
		public override xrxServer.ValidateAndContinueResponse ValidateAndContinue([XmlElement(Namespace = csSANamespace)] xrxServer.ValidateAndContinueRequest ValidateAndContinueRequest)
		{
			DebugLog("ValidateAndContinue() request received:\r\n </br>\tLastFieldID:    " + ValidateAndContinueRequest.LastFieldID + "\r\n\tSessionID:      " + ValidateAndContinueRequest.SessionID);
			sharedState = new SharedState(Context.Request.UserHostAddress);
			// Only a request carrying the session ID most recently stored for this address
			// proceeds; anything else gets a NoSuchSessionException fault.
			if (ValidateAndContinueRequest.SessionID != sharedState.getSessionID())
			{
				DebugLog("[No such session]");
				throwNoSuchSession();
				return null;
			}
			return DoValidateAndContinue(ValidateAndContinueRequest);
		}

		[SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[WebMethod]
		[return: XmlElement("VoidResponse", Namespace = csSANamespace)]
		public override xrxServer.VoidResponse CloseSession([XmlElement(Namespace = csSANamespace)] xrxServer.CloseSessionRequest CloseSessionRequest)
		{
			DebugLog("CloseSession() called.");
			DebugLog("[Received CloseSession: " + CloseSessionRequest.SessionID + "]");
			switch (CloseSessionRequest.Reason)
			{
				case xrxServer.CloseSessionReasonType.xeFailedNetworkLogin:
					DebugLog("  reason: xeFailedNetworkLogin");
					break;
				case xrxServer.CloseSessionReasonType.xeOther:
					DebugLog("  reason: xeOther");
					break;
				case xrxServer.CloseSessionReasonType.xePowerOn:
					DebugLog("  reason: xePowerOn");
					break;
				case xrxServer.CloseSessionReasonType.xeUnusableInformation:
					DebugLog("  reason: xeUnusableInformation");
					break;
				case xrxServer.CloseSessionReasonType.xeUserInitiated:
					DebugLog("  reason: xeUserInitiated");
					break;
				default:
					DebugLog("  unknown reason");
					break;
			}

			sharedState = new SharedState(Context.Request.UserHostAddress);
			DebugLog("Disabling card id");
			// A mismatched session ID is only logged, and power-on closes are not compared at all;
			// in every case the card ID, field index and session ID are reset.
			if (CloseSessionRequest.Reason != xrxServer.CloseSessionReasonType.xePowerOn && CloseSessionRequest.SessionID != sharedState.getSessionID())
			{
				DebugLog("[Error: NoSuchSession]");
			}
			sharedState.setCardID("");
			sharedState.setFieldIndex(-1);
			sharedState.setSessionID("");
			DebugLog("[CloseSession accepted]");
			return new xrxServer.VoidResponse();
		}

		[WebMethod]
		[SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
		[return: XmlElement("InitiateLoginRequest", Namespace = csSANamespace)]
		public xrxDevice.InitiateLoginRequest PingFromCardReader([XmlElement(Namespace = csSAExtNamespace)] ObrefenAuthService.PingRequest prURLandCardID)
		{
			return null;
		}

    /// <summary>
    /// Each line gets an HTML break appended, and write failures are swallowed so logging can never
    /// fail a request.
    /// </summary>
    private void DebugLog(string s)
    {
      if (log == null || s == null)
        return;
      try
      {
        log.WriteLine(s + " <br/>", 1);
      }
      catch (Exception e)
      { }
    }

		/// <summary>
		/// Always throws a server SOAP fault whose detail holds an AbortException with optional
		/// ResidualText and LoggedReason children; a null argument omits its child while an empty
		/// string still emits it, and sCardID only goes to the log.
		/// </summary>
		private void throwAbort(string sCardID, string sMessage, string sResidual, string sReason)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode detail = doc.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
			XmlNode abortNode = doc.CreateNode(XmlNodeType.Element, "AbortException", csSANamespace);

			DebugLog("Throwing abort exception:\r\n\tCardID:    " + sCardID
				+ "\r\n\tResidualText: " + (sResidual == null ? "null" : sResidual)
				+ "\r\n\tLoggedReason:      " + (sReason == null ? "null" : sReason));

			if (sResidual != null)
			{
				XmlNode residualNode = doc.CreateNode(XmlNodeType.Element, "ResidualText", csSANamespace);
				abortNode.AppendChild(residualNode);
				residualNode.InnerText = sResidual;
			}
			if (sReason != null)
			{
				XmlNode reasonNode = doc.CreateNode(XmlNodeType.Element, "LoggedReason", csSANamespace);
				abortNode.AppendChild(reasonNode);
				reasonNode.InnerText = sReason;
			}
			detail.AppendChild(abortNode);

			throw new SoapException(sMessage, SoapException.ServerFaultCode, Context.Request.Url.AbsoluteUri, detail);
		}

		/// <summary>
		/// The new GUID session ID is stored before calling the device, so a ValidateAndContinue
		/// carrying that ID already matches even if it arrives before InitiateLogin returns.
		/// </summary>
		private xrxDevice.InitiateLoginRequest HandleLogin()
		{
			DebugLog("[In HandleLogin]");
			string sessionID = Guid.NewGuid().ToString();
			string clientAddress = m_clientAddress;
			sharedState = new SharedState(clientAddress);
			sharedState.setSessionID(sessionID);

			xrxDevice.InitiateLoginRequest loginRequest = new xrxDevice.InitiateLoginRequest();
			loginRequest.SessionID = sessionID;
			DebugLog("SessionID : " + sessionID);

			xrxDevice.SmartAuthDeviceService deviceService = new xrxDevice.SmartAuthDeviceService();
			deviceService.Url = sharedState.getDeviceID();
			try
			{
				DebugLog("[Calling device's initiatelogin]");
				deviceService.InitiateLogin(loginRequest);
				DebugLog("Returning from initiatelogin");
				sharedState.setSessionID(sessionID);
				sharedState.setFieldIndex(-1);
			}
			catch (SoapException ex)
			{
				// Known device faults are turned into plain exceptions carrying the reason and
				// current session from the fault detail; any other SOAP fault is rethrown
				// unchanged, and the calling thread logs either.
				XmlNode fault = ex.Detail.FirstChild;
				if (fault.LocalName.Equals("NotAllowedException"))
				{
					string reason = null;
					string currentSession = null;
					for (XmlNode child = fault.FirstChild; child != null; child = child.NextSibling)
					{
						if (child.LocalName.Equals("CurrentSession"))
						{
							currentSession = child.InnerText;
						}
						else if (child.LocalName.Equals("Reason"))
						{
							reason = child.InnerText;
						}
					}
					throw new Exception("(expectable) NotAllowedException: reason=" + reason + " session=" + currentSession);
				}
				if (fault.LocalName.Equals("UnauthorizedException"))
				{
					throw new Exception("(expectable) Unauthorized");
				}
				throw;
			}
			return loginRequest;
		}

		/// <summary>
		/// Client-side SOAP fault whose detail holds only a NoSuchSessionException element; it
		/// always throws.
		/// </summary>
		private void throwNoSuchSession()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode detail = doc.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
			XmlNode faultNode = doc.CreateNode(XmlNodeType.Element, "NoSuchSessionException", csSANamespace);
			detail.AppendChild(faultNode);
			DebugLog("Throwing NoSuchSession");
			throw new SoapException("Invalid session ID", SoapException.ClientFaultCode, Context.Request.Url.AbsoluteUri, detail);
		}

		/// <summary>
		/// Client-side fault with an UnrecognizedFieldException detail element; it always throws.
		/// </summary>
		private void throwUnrecognizedField()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode detail = doc.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
			XmlNode faultNode = doc.CreateNode(XmlNodeType.Element, "UnrecognizedFieldException", csSANamespace);
			detail.AppendChild(faultNode);
			DebugLog("Throwing Unrecognized field");
			throw new SoapException("Unrecognized field", SoapException.ClientFaultCode, Context.Request.Url.AbsoluteUri, detail);
		}

		/// <summary>
		/// Client-side fault with a CardIDUpdateFailedException detail element, raised when storing
		/// a PIN for a user fails.
		/// </summary>
		private void throwCardIDUpdateFailed()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode detail = doc.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
			XmlNode faultNode = doc.CreateNode(XmlNodeType.Element, "CardIDUpdateFailedException", csSANamespace);
			detail.AppendChild(faultNode);
			DebugLog("Throwing CardIDUpdateFailed");
			throw new SoapException("Unable to update CardID", SoapException.ClientFaultCode, Context.Request.Url.AbsoluteUri, detail);
		}

		private static string DescribeDevice(AbacusMFPCommonLib.CMPFDeviceSettings settings)
		{
			return "Ser: " + settings.SerialNumber
				+ " Prox: " + (settings.EnableProxCard ? "yes" : "no")
				+ " ByCard: " + (settings.AuthenticateByCardID ? "yes" : "no")
				+ " SelfReg: " + (settings.AllowCardSelfRegistration ? "yes" : "no");
		}

		/// <summary>
		/// Maps device settings to a media type: proximity cards off gives None, on with
		/// AuthenticateByCardID gives CardID, and on without it gives PIN; an unknown device gives
		/// None and turns self-registration off.
		/// </summary>
		private void GetDeviceInfo(string deviceIP)
		{
			DebugLog("Getting device info for : " + deviceIP);
			sharedState.SetAuthMediaType(AuthenticateMediaType.None);

			AbacusDataAccessManager dataAccess = AbacusDataAccessManager.Instance;
			AbacusMFPCommonLib.CMPFDeviceSettings settings = dataAccess.GetDeviceByIP(deviceIP);
			if (settings != null)
			{
				DebugLog(DescribeDevice(settings));
				sharedState.SetAuthMode(settings.Mode);
				if (settings.EnableProxCard)
				{
					if (settings.AuthenticateByCardID)
					{
						sharedState.SetAuthMediaType(AuthenticateMediaType.CardID);
					}
					else
					{
						sharedState.SetAuthMediaType(AuthenticateMediaType.PIN);
					}
					sharedState.SetAllowSelfRegistration(settings.AllowCardSelfRegistration);
				}
			}
			else
			{
				sharedState.SetAuthMediaType(AuthenticateMediaType.None);
				sharedState.SetAllowSelfRegistration(false);
				DebugLog("failed to get device info for: " + deviceIP);
			}
		}

		/// <summary>
		/// Refreshes only the auth mode and leaves the media type untouched, so Alternate sessions
		/// keep their state.
		/// </summary>
		private void GetDeviceAuthMode(string deviceIP)
		{
			AbacusDataAccessManager dataAccess = AbacusDataAccessManager.Instance;
			AbacusMFPCommonLib.CMPFDeviceSettings settings = dataAccess.GetDeviceByIP(deviceIP);
			if (settings != null)
			{
				DebugLog(DescribeDevice(settings));
				sharedState.SetAuthMode(settings.Mode);
				return;
			}
			DebugLog("failed to get device info for: " + deviceIP);
		}

		/// <summary>
		/// The user's ID serves as both network user name and account user ID, the account ID is
		/// the constant "1", and the ID is also stored as the session's user name.
		/// </summary>
		private void GrantAccess(xrxServer.ValidateAndContinueResponse response, AbacusSessionManager.LoggedonUser user)
		{
			response.AccessAllowed = new xrxServer.AccessAllowedType();
			response.AccessAllowed.EmailAddress = user.Email;
			response.AccessAllowed.NetworkUserName = user.ID;
			response.AccessAllowed.AcctAcctID = "1";
			response.AccessAllowed.AcctUserID = user.ID;
			sharedState.setUserName(user.ID);
		}

		/// <summary>
		/// The "UserName" field ID comes back lowercased as LastFieldID, which sends the next call
		/// into the "username" branch.
		/// </summary>
		private void PromptForUserName(xrxServer.ValidateAndContinueResponse response)
		{
			response.Prompt = new xrxServer.PromptType();
			response.Prompt.FieldID = "UserName";
			response.Prompt.FieldName = Resources.LanguageStrings.Get("TxtEnterUser");
			response.Prompt.WindowTitle = Resources.LanguageStrings.Get("TxtValidateUser");
			response.Prompt.DefaultValue = string.Empty;
		}

		/// <summary>
		/// Runs one step of the prompt dialog, keyed by the lowercased LastFieldID: an empty ID or
		/// "cardid" looks the card up; "alternate" asks for a PIN or user name; "alternatepin"
		/// checks a typed PIN; "username" asks for a password; and "password" logs in or registers
		/// the card.
		/// </summary>
		private xrxServer.ValidateAndContinueResponse DoValidateAndContinue(xrxServer.ValidateAndContinueRequest ValidateAndContinueRequest)
		{
			xrxServer.ValidateAndContinueResponse response = null;
			AuthenticateMediaType mediaType = sharedState.GetAuthMediaType();

			// Devices without card or PIN login get only a message and no field ID, so the dialog
			// goes no further.
			if (mediaType == AuthenticateMediaType.None)
			{
				DebugLog("Login by Card/PIN is restricted for the device");
				response = new xrxServer.ValidateAndContinueResponse();
				response.Prompt = new xrxServer.PromptType();
				response.Prompt.ShortMessage = Resources.LanguageStrings.Get("ErrMsgCard");
				return response;
			}

			if (ValidateAndContinueRequest == null)
				return response;

			AbacusDataAccessManager dataAccess = null;
			AbacusSessionManager.LoggedonUser user = null;
			response = new xrxServer.ValidateAndContinueResponse();

			string fieldID = ValidateAndContinueRequest.LastFieldID.ToLower();
			// Alternate sessions start with an empty field ID, which is rerouted here so the first
			// step asks for input instead of looking up an empty card ID.
			if (mediaType == AuthenticateMediaType.Alternate && fieldID.Length == 0)
			{
				fieldID = "alternate";
			}

			switch (fieldID)
			{
				case "":
				case "cardid":
					dataAccess = AbacusDataAccessManager.Instance;
					// In PIN mode the value read from the card is looked up as a PIN; any other
					// media type does no lookup and so leaves user null.
					if (mediaType == AuthenticateMediaType.CardID)
					{
						user = dataAccess.GetUserInfoByCardID(sharedState.getCardID());
					}
					else if (mediaType == AuthenticateMediaType.PIN)
					{
						user = dataAccess.GetUserInfoByPIN(sharedState.getCardID());
					}

					if (user != null)
					{
						GrantAccess(response, user);
						DebugLog("logged on user: " + user.ID);
					}
					else if (sharedState.GetAllowSelfRegistration())
					{
						PromptForUserName(response);
					}
					else
					{
						// The session state is cleared before throwAbort, so the device must start
						// a new session after a rejected card.
						DebugLog("Login by Card/PIN failed (" + mediaType + ")");
						response = new xrxServer.ValidateAndContinueResponse();
						response.Confirm = new xrxServer.ConfirmType();
						response.Confirm.FieldID = "";
						response.Confirm.WindowTitle = Resources.LanguageStrings.Get("ErrAuthFailed");
						response.Confirm.ShortMessage = Resources.LanguageStrings.Get("ErrInvalidCard");
						response.Confirm.Text = Resources.LanguageStrings.Get("ErrInvalidCard");
						sharedState.setCardID("");
						sharedState.setFieldIndex(-1);
						sharedState.setSessionID("");
						throwAbort("", Resources.LanguageStrings.Get("ErrInvalidCard"), "Failed", "Failed");
					}
					break;

				case "alternate":
					// The user-name prompt is used only when ADServiceProxy.UseADAuth is on and
					// the auth mode equals "user" in any letter case; otherwise a masked PIN
					// prompt is shown.
					if (AbacusMFPCommonLib.ADServiceProxy.UseADAuth && string.Compare(sharedState.GetAuthMode(), "user", true) == 0)
					{
						PromptForUserName(response);
					}
					else
					{
						response.Prompt = new xrxServer.PromptType();
						response.Prompt.FieldID = "AlternatePIN";
						response.Prompt.FieldName = Resources.LanguageStrings.Get("TxtEnterPin");
						response.Prompt.WindowTitle = Resources.LanguageStrings.Get("TxtAbTitle");
						response.Prompt.DefaultValue = string.Empty;
						response.Prompt.MaskInput = true;
					}
					break;

				case "alternatepin":
					dataAccess = AbacusDataAccessManager.Instance;
					// An empty PIN skips the lookup, so it ends in the same failure prompt as an
					// unknown PIN.
					if (!string.IsNullOrEmpty(ValidateAndContinueRequest.LastFieldValue))
					{
						user = dataAccess.GetUserInfoByPIN(ValidateAndContinueRequest.LastFieldValue);
					}

					if (user != null)
					{
						GrantAccess(response, user);
						DebugLog("logged on user: " + user.ID);
					}
					else
					{
						response = new xrxServer.ValidateAndContinueResponse();
						response.Prompt = new xrxServer.PromptType();
						response.Prompt.ShortMessage = Resources.LanguageStrings.Get("ErrAuthFailed");
					}
					break;

				case "username":
					// An empty user name returns the empty response without storing anything, and
					// the next call carries the same field again.
					if (string.IsNullOrEmpty(ValidateAndContinueRequest.LastFieldValue))
						break;

					response.Prompt = new xrxServer.PromptType();
					response.Prompt.FieldID = "Password";
					// The label says PIN for card media and password for PIN media, and
					// ADServiceProxy.UseADAuth always switches it to password.
					if (mediaType == AuthenticateMediaType.CardID)
					{
						response.Prompt.FieldName = Resources.LanguageStrings.Get("TxtEnterPin");
					}
					else if (mediaType == AuthenticateMediaType.PIN)
					{
						response.Prompt.FieldName = Resources.LanguageStrings.Get("TxtEnterPwd");
					}
					if (AbacusMFPCommonLib.ADServiceProxy.UseADAuth)
					{
						response.Prompt.FieldName = Resources.LanguageStrings.Get("TxtEnterPwd");
					}
					response.Prompt.WindowTitle = Resources.LanguageStrings.Get("TxtValidateUser");
					response.Prompt.DefaultValue = string.Empty;
					response.Prompt.MaskInputSpecified = true;
					response.Prompt.MaskInput = true;
					sharedState.setUserName(ValidateAndContinueRequest.LastFieldValue);
					break;

				case "password":
					{
						if (string.IsNullOrEmpty(ValidateAndContinueRequest.LastFieldValue))
							break;

						string userName = sharedState.getUserName();
						string password = ValidateAndContinueRequest.LastFieldValue;
						string cardID = sharedState.getCardID();
						bool success = false;
						dataAccess = AbacusDataAccessManager.Instance;

						// ADServiceProxy login without a card applies only in "user" mode;
						// otherwise a CardID session binds the card to the named user, and a PIN
						// session stores the card value as that user's PIN, each followed by a
						// lookup with the new value.
						if (AbacusMFPCommonLib.ADServiceProxy.UseADAuth && string.IsNullOrEmpty(sharedState.getCardID()) && string.Compare(sharedState.GetAuthMode(), "user", true) == 0)
						{
							success = HandleADLogin(sharedState.getUserName(), ValidateAndContinueRequest.LastFieldValue, out user);
							if (success)
							{
								GrantAccess(response, user);
							}
							else
							{
								throwAbort("", Resources.LanguageStrings.Get("ERROR_INVALID_USER_OR_PASSWORD"), "Failed", "Failed");
							}
						}
						else if (mediaType == AuthenticateMediaType.CardID)
						{
							if (AbacusMFPCommonLib.ADServiceProxy.UseADAuth)
							{
								success = HandleADRegistrationWorkflow(userName, password, cardID);
							}
							else
							{
								success = dataAccess.UpdateUserCardID(userName, password, cardID);
							}

							if (success)
							{
								user = dataAccess.GetUserInfoByCardID(cardID);
								if (user != null)
								{
									GrantAccess(response, user);
									DebugLog("first time logged on user: " + user.ID);
								}
								else
								{
									DebugLog("Get user info by cardID failed.");
								}
							}
							else
							{
								DebugLog("Unable to update cardID of user: UserName=" + userName);
								throwAbort("", Resources.LanguageStrings.Get("ERROR_INVALID_USER_OR_PASSWORD"), "Failed", "Failed");
								response = null;
							}
						}
						else if (mediaType == AuthenticateMediaType.PIN)
						{
							// UpdateUserPIN receives the card value as the PIN to store, which is
							// why the lookup below goes by PIN using cardID.
							success = dataAccess.UpdateUserPIN(userName, password, cardID);
							if (success)
							{
								user = dataAccess.GetUserInfoByPIN(cardID);
								if (user != null)
								{
									GrantAccess(response, user);
									DebugLog("first update logged on user: " + user.ID);
								}
								else
								{
									DebugLog("Get user info by PIN failed.");
								}
							}
							else
							{
								DebugLog("Unable to update PIN of user: UserName=" + userName);
								response = null;
								throwCardIDUpdateFailed();
							}
						}
						break;
					}

				default:
					break;
			}
			return response;
		}

		/// <summary>
		/// Returns true only after ADServiceProxy accepts the credentials and ProcessUserLogin
		/// finds the user; the card is then stored using the user's own PIN, and any exception
		/// yields false.
		/// </summary>
		private bool HandleADRegistrationWorkflow(string userName, string password, string cardID)
		{
			bool result = false;
			try
			{
				if (!AbacusMFPCommonLib.ADServiceProxy.AuthenticateUser(userName, password))
				{
					DebugLog("HandleADWorkflow Failed :Failed to validate user:" + userName);
					return result;
				}

				AbacusDataAccessManager dataAccess = AbacusDataAccessManager.Instance;
				string loginMessage = string.Empty;
				AbacusSessionManager.LoggedonUser user = dataAccess.ProcessUserLogin("user_pin", userName, "", "", out loginMessage);
				if (user == null)
				{
					DebugLog("HandleADWorkflow Failed :User does not exists in abacus:" + userName);
					return result;
				}

				dataAccess.UpdateUserCardID(user.ID, user.PIN, cardID);
				result = true;
			}
			catch (Exception ex)
			{
				DebugLog("HandleADWorkflow Failed :" + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Same credential and user checks without touching the card; userInfo is non-null exactly
		/// when the method returns true.
		/// </summary>
		private bool HandleADLogin(string userName, string password, out AbacusSessionManager.LoggedonUser userInfo)
		{
			bool result = false;
			userInfo = null;
			try
			{
				if (!AbacusMFPCommonLib.ADServiceProxy.AuthenticateUser(userName, password))
				{
					DebugLog("HandleADWorkflow Failed :Failed to validate user:" + userName);
					return result;
				}

				AbacusDataAccessManager dataAccess = AbacusDataAccessManager.Instance;
				string loginMessage = string.Empty;
				userInfo = dataAccess.ProcessUserLogin("user_pin", userName, "", "", out loginMessage);
				if (userInfo == null)
				{
					DebugLog("HandleADWorkflow Failed :User does not exists in abacus:" + userName);
					return result;
				}
				result = true;
			}
			catch (Exception ex)
			{
				DebugLog("HandleADWorkflow Failed :" + ex.Message);
			}
			return result;
		}
	}// public class ObrefenAuthService : SmartAuthServerService

}	//namespace Abacus.BEEB

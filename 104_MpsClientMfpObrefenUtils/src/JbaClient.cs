/*
 * Talks to a device's accounting service over HTTPS, with one request per call to a "purge" or
 * "get_acct" path under the base URL built from the device address and port. Connect proves the
 * device is reachable by sending a purge request, and IsConnected records the outcome. GetJobs
 * holds a lock while it fetches the account data, parses it into job events and then sends a
 * purge. All requests read the trimmed response body as text, and a failure is logged and reported
 * as a false or empty result rather than thrown. JbaJob is an immutable job record that can only
 * be built through its two factory methods.
 */
namespace Mps.Client.Mfp.Obrefen.Utils
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using System.Net.Security;
	using ElteLix.Mps.Client.Mfp.Constants;
	using Implementation;
	using Interface;
	using ElteLix.Mps.Client.Mfp.Interfaces;

	public class JbaClient : IJbaClient
	{
		private const string					BASE_URL			= "https://{0}:{1}/acct/";

		private			string					_endpointURL		= "";
		private			string					_deviceAddress;
		private			int						_port;
		private			ILogProvider			_logger;
		/// <summary>
		/// Only GetJobs takes this lock, so two GetJobs calls cannot interleave their fetch and
		/// purge steps. Direct calls to Purge or GetAcct do not wait for it.
		/// </summary>
		private			object					_accountGateKeeper	= new object();

		public JbaClient(ILogProvider logger, string deviceAddress, int port)
		{
			_logger = logger;
			_endpointURL = string.Format(BASE_URL, deviceAddress, port);
			_deviceAddress = deviceAddress;
			_port = port;
		}
	
		/// <summary>
		/// Only Connect sets this, so it stays false until Connect has run once.
		/// </summary>
		public bool IsConnected { get; private set; }

		/// <summary>
		/// A successful purge request counts as connected. Any failure leaves IsConnected false and
		/// returns false; nothing is thrown.
		/// </summary>
		public bool Connect()
		{
			try
			{
				_logger.Deployment.LogVerbose(Vendor.Obrefen, "[JbaClient.Connect] Trying to connect JBA client");

				// Rebuilds the same URL the constructor made from the stored address and port.
				this._endpointURL = string.Format(BASE_URL, _deviceAddress, _port);

				string purgeResult;
				IsConnected = Purge(out purgeResult);
			}
			catch (Exception e)
			{
				IsConnected = false;
				_logger.Deployment.LogError(Vendor.Obrefen, e, $"[JbaClient.Connect] Could not connect to JBA on device {_deviceAddress}");
			}

			if (IsConnected)
			{
				_logger.Deployment.Log(Vendor.Obrefen, $"[JbaClient.Connect] Device JBA server connected at {_endpointURL}");
			
			}

			return IsConnected;
		}


		/// <summary>
		/// Returns the trimmed body, or "" on any failure, so a caller cannot tell a failed request
		/// from an empty reply. No Timeout is set, so the HttpWebRequest default applies.
		/// </summary>
		public string Purge()
		{
			_logger.Deployment.LogVerbose(Vendor.Obrefen, "+[JbaClient.Purge]");

			string purgeResult = "";
			try
			{
				HttpWebRequest request = (HttpWebRequest) WebRequest.Create(_endpointURL + "purge");

				// OBREFEN SDK:
				// On this return, the device will return the HTTPS default and will not validate the hostname.  
				//	It is incumbent on the application to validate the hostname before accepting the return.

				request.ServerCertificateValidationCallback += delegate { return true; };
				request.ContentType = "application/xrx-acct-data";

				using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream()))
				{
					purgeResult = sr.ReadToEnd().Trim();
				}

				_logger.Deployment.Log(Vendor.Obrefen, $"[JbaClient.Purge] Success: purged JBA records on {_endpointURL}");
			}
			catch (Exception e)
			{
				_logger.Deployment.LogError(Vendor.Obrefen, e, $"[JbaClient.Purge] Failure: could not purge JBA records on device {_deviceAddress} using endpoint {_endpointURL}");
			}
	
			_logger.Deployment.LogVerbose(Vendor.Obrefen, $"-[JbaClient.Purge]");

			return purgeResult;
		}


		/// <summary>
		/// Same request as the public Purge but with a 30-second timeout, and it reports success
		/// separately from the body text.
		/// </summary>
		bool Purge(out string purgeResult)
		{
			_logger.Deployment.LogVerbose(Vendor.Obrefen, $"+[JbaClient.Purge]");

			bool success = false;
			purgeResult = "";

			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_endpointURL + "purge");

				// OBREFEN SDK:
				// On this return, the device will return the HTTPS default and will not validate the hostname.  
				//	It is incumbent on the application to validate the hostname before accepting the return.

				request.ServerCertificateValidationCallback += delegate { return true; };
				request.ContentType = "application/xrx-acct-data";
				request.Timeout = 30000;

				using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream()))
				{
					purgeResult = sr.ReadToEnd().Trim();
				}
				success = true;
			}
			catch (WebException e)
			{
				// Only a WebException adds the endpoint and message to the log text.
				_logger.Deployment.LogError(Vendor.Obrefen, e, $"[JbaClient.Purge] Failure: Could not purge JBA records device {_deviceAddress} using endpoint {_endpointURL}: {e.Message}");
			}
			catch (Exception e)
			{
				_logger.Deployment.LogError(Vendor.Obrefen, e, $"[JbaClient.Purge] Failure: Error purging JBA data");
			}

			_logger.Deployment.LogVerbose(Vendor.Obrefen, $"-[{nameof(JbaClient)}.{nameof(Purge)}] Success: {success}");

			return success;
		}


		public bool HasUnhandledJobs()
		{
			string data;
			// The && short-circuits, so data is checked only after a successful request. The match
			// is exact on the trimmed body: " 1\n" counts, "01" does not.
			bool success = Purge(out data) && data == "1";
			_logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(JbaClient)}.{nameof(HasUnhandledJobs)}] Unhandled jobs detected: {success}");
			return success;
		}


		public List<Implementation.ObrefenJobEvent> GetJobs()
		{
			_logger.Runtime.Log(Vendor.Obrefen, "[JbaClient.GetJobs] Waiting for gatekeeper lock");
			lock (_accountGateKeeper)
			{
				_logger.Runtime.Log(Vendor.Obrefen, "[JbaClient.GetJobs] Acquired gatekeeper lock");

				List<Implementation.ObrefenJobEvent> jobs = new List<ObrefenJobEvent>();
				string jbaRecord;
				// If the fetch fails, the list comes back empty and no purge is sent.
				if (GetAcct(out jbaRecord))
				{
					JbaParser parser = new JbaParser(_logger);
					// If parsing throws, the purge below is skipped and the lock statement still
					// releases the lock.
					jobs.AddRange(parser.ParseJbaRecord(jbaRecord));

					// The purge result is ignored. If this purge fails, the same records can come
					// back on the next GetJobs.
					Purge();
				}

				_logger.Runtime.Log(Vendor.Obrefen, "[JbaClient.GetJobs] Released gatekeeper lock");

				return jobs;
			}
		}
	
		public bool GetAcct(out string jbaData)
		{
			_logger.Runtime.LogVerbose(Vendor.Obrefen, "+[JbaClient.GetAcct]");

			jbaData = "";
			bool success = false;

			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_endpointURL + "get_acct");

				// OBREFEN SDK:
				// On this return, the device will return the HTTPS default and will not validate the hostname.  
				//	It is incumbent on the application to validate the hostname before accepting the return.

				request.ServerCertificateValidationCallback += delegate { return true; };
				request.ContentType = "application/xrx-acct-data";
				// Headers.Add with one string splits it at the colon into the header name
				// "Request-encoding" and the value "chunked".
				request.Headers.Add("Request-encoding:chunked");
				request.Timeout = 30000;

				using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream()))
				{
					jbaData = sr.ReadToEnd().Trim();
				}
				success = true;
			}
			catch (WebException e)
			{
				// Only the message is logged here; the exception object itself is not passed on.
				_logger.Runtime.LogError(Vendor.Obrefen, $"[JbaClient.GetAcct] Could not getting JBA Account data using endpoint {_endpointURL}: {e.Message}");
			}
			catch (Exception e)
			{
				_logger.Runtime.LogError(Vendor.Obrefen, "[JbaClient.GetAcct]  Error getting JBA Account data", e);
			}

			_logger.Runtime.LogVerbose(Vendor.Obrefen, $"-[{nameof(JbaClient)}.{nameof(GetAcct)}] Success: {success}");

			return success;
		}
	}

	/// <summary>
	/// Every property is get-only and the constructor is private, so instances come only from the
	/// factories below and never change.
	/// </summary>
	public class JbaJob
	{
		public enum RecordState { RequiresRecording, Ignored }


		public string			SystemJobID		{ get; } = "";
		public string			SystemJobType	{ get; } = "";
		public string			AccountId		{ get; } = "";


		private JbaJob(string systemJobID, string systemJobType, RecordState state, string accountId, int colorCount, int monoCount, bool isDuplex)
		{
			SystemJobID = systemJobID;
			SystemJobType = systemJobType;
			TrackState = state;
			AccountId = accountId;
			ColorCount = colorCount;
			MonoCount = monoCount;
			IsDuplex = isDuplex;
		}

		public RecordState		TrackState		{ get; }
		public int				ColorCount		{ get; }
		public int				MonoCount		{ get; }
		public bool				IsDuplex		{ get; }

		public static JbaJob CreateRecordJob (string systemJobID, string systemJobType, string accountId, int colorCount, int monoCount, bool duplex)
		{
			return new JbaJob(systemJobID, systemJobType, RecordState.RequiresRecording, accountId, colorCount, monoCount, duplex);
		}

		/// <summary>
		/// Ignored jobs always carry zero color and mono counts and duplex false, whatever the
		/// device reported.
		/// </summary>
		public static JbaJob CreateIgnoredJob (string systemJobID, string systemJobType, string accountId)
		{
			return new JbaJob(systemJobID, systemJobType, RecordState.Ignored, accountId, 0, 0, false);
		}
	}
}

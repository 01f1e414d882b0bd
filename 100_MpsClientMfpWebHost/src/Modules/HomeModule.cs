/*
 * Serves the device UI entry page. The root route parses the token query value as an asset id,
 * loads that asset's session and renders the "index" view from a HomeModel. Inside a customer
 * context, Index sets the log level, language and cache-busting version. It then binds localized
 * strings with theme overrides, the script path, theme images and CSS, and a client state holding
 * session credentials, the authentication mode and per-customer print settings. Language must be
 * set before strings are bound, and the version before script URLs are built. Helpers log and
 * rethrow, and Index turns any failure into the error view.
 */
using MPSResourceResolver;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Helpers;
using Mps.Client.Mfp.Service.Commons.Implementation;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mps.Client.Mfp.WebHost.Implementation;
using Mps.Client.Mfp.WebHost.Interfaces;
using Mps.Client.Mfp.WebHost.Model;
using Mps.Client.Mfp.WebHost.Resources;
using Nancy;
using Nancy.Responses.Negotiation;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Types;
using HomeModel = Mps.Client.Mfp.WebHost.Model.HomeModel;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.WebHost.Enums;

namespace Mps.Client.Mfp.WebHost.Modules
{
	public class HomeModule : NancyModule
	{
		/// <summary>
		/// Returned both when the asset id cannot be parsed and when anything in Index throws.
		/// </summary>
		private const string errorViewName = "error";

		private readonly ISessionService _sessionService;
		private readonly ILogProvider _logger;
		private readonly ISecurePullPrintEnvironment _sppEnvironment;
		private readonly ISppSettingsService _sppSettingsService;
		private readonly IWebEnvironment _webEnvironment;
		private readonly ILoggingEnvironment _loggingEnvironment;
		private readonly IExecutionEnvironment _executionEnvironment;
		private readonly IResourceResolver _resourceResolver;
		private readonly IRootPathProvider _rootPath;
		private readonly IThemeResolver _themeResolver;
		private readonly ICustomerIdResolver _customerIdResolver;
		private readonly ICustomerContextHelper _customerContextHelper;
		private readonly IGatewayEnvironment _gatewayEnvironment;
		private readonly IDateTimeHelper _dateTimeHelper;

		/// <summary>
		/// Appended to both the generic and the vendor prefix in BindStringsToModel, so "generic_"
		/// becomes "generic_dynamic_" and those keys go to ClientState.DynamicStrings.
		/// </summary>
		private const string dynamicResxPrefix = "dynamic_";
		private const string resxSeparator = "_";
		private bool _showTestUI;

		public HomeModule(ISessionService sessionService,
			ILogProvider logger,
			IResourceResolver resourceResolver,
			ISecurePullPrintEnvironment sppEnvironment,
			ISppSettingsService sppSettingsService,
			IRootPathProvider rootPath,
			IWebEnvironment webEnvironment,
			ILoggingEnvironment loggingEnvironment,
			IExecutionEnvironment executionEnvironment,
			IThemeResolver themeResolver,
			ICustomerIdResolver customerIdResolver,
			ICustomerContextHelper customerContextHelper,
			IGatewayEnvironment gatewayEnvironment,
			IDateTimeHelper dateTimeHelper)
		{
			// Only some dependencies are null-checked here; the others are stored as given and are
			// first touched when Index runs.
			_sessionService = sessionService;
			_logger = logger ?? throw new ArgumentNullException(nameof(logger));
			_resourceResolver = resourceResolver ?? throw new ArgumentNullException(nameof(resourceResolver));
			_sppEnvironment = sppEnvironment ?? throw new ArgumentNullException(nameof(sppEnvironment));
			_sppSettingsService = sppSettingsService ?? throw new ArgumentNullException(nameof(sppSettingsService));
			_rootPath = rootPath ?? throw new ArgumentNullException(nameof(rootPath));
			_webEnvironment = webEnvironment ?? throw new ArgumentNullException(nameof(webEnvironment));
			_loggingEnvironment = loggingEnvironment ?? throw new ArgumentNullException(nameof(loggingEnvironment));
			_executionEnvironment = executionEnvironment ?? throw new ArgumentNullException(nameof(executionEnvironment));
			_themeResolver = themeResolver;
			_customerIdResolver = customerIdResolver;
			_customerContextHelper = customerContextHelper;
			_gatewayEnvironment = gatewayEnvironment;
			_dateTimeHelper = dateTimeHelper;

			// The token query value is treated as the asset id and Other as a comma-separated
			// list; the synchronous route waits on Index through Result.
			this.Get["/"] = parameters => Index(Request.Query.vendor, Request.Query.token, Request.Query.Other).Result;
		}

        public async Task<Negotiator> Index(string vendor, string assetIdString, string otherParams = null)
		{
			var methodName = "HomeModule.Index";

			_logger.Runtime.LogVerbose(Constants.Vendor.Hp, "[Index] Vendor: '" + vendor + "' sessionId: '" + assetIdString + "'");

			// A missing or non-GUID token ends here with the error view, before any session or
			// customer lookup.
			if (!Guid.TryParse(assetIdString, out Guid assetId))
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, $"[{methodName}] Unable to parse asset Id string {assetIdString}");
				return View[errorViewName];
			}

			// Empty entries are kept, so "a,,b" yields three items: "a", "" and "b".
			var otherParamsList = new List<string>();
			if (!string.IsNullOrEmpty(otherParams))
				otherParamsList = otherParams.Split(',').ToList();

			try
			{
				// Throws when the lookup fails or no session exists, and the catch below turns
				// that into the error view.
				var session = await GetSessionAsync(assetId);

				var customerId = session.CustomerId;

				// The context spans every theme, settings and resource lookup below and is
				// disposed when the view is returned or an exception leaves the block.
				using (_customerContextHelper.BeginCustomerContext(customerId))
				{
					var model = new HomeModel();
					model.ClientState.Vendor = vendor;
					model.ClientState.LogLevel = GetLogLevel(assetIdString);
					// Must come before BindStringsToModel, which reads this value to pick the
					// resource culture.
					model.ClientState.Language = SetClientLanguage();
					// Must come before SetScriptPathAsync, which appends this value as the v query
					// parameter on script URLs.
					model.CacheInvalidatorQueryString = GetCacheInvalidatorQueryString();

					var theme = await GetThemeForCustomer(customerId);

					BindStringsToModel(model, vendor, theme.StringOverrides);

					await SetScriptPathAsync(model, vendor, customerId);

					PopulateThemeValues(model, theme, vendor);

					await PopulateClientStateAsync(model.ClientState, session, theme, customerId, otherParamsList);

					return View["index", model];
				}
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"[{methodName}] Error logged. Returning error view.");
				return View[errorViewName];
			}
		}

		/// <summary>
		/// Uses the assembly version as the cache-busting token, so script URLs change only when
		/// the version does.
		/// </summary>
		private string GetCacheInvalidatorQueryString()
		{
			return _executionEnvironment.AssemblyVersion;
		}

		/// <summary>
		/// Turns both a failed lookup and a null session into an exception, so callers get either a
		/// session or a throw, never null.
		/// </summary>
		private async Task<ISession> GetSessionAsync(Guid assetId)
		{
			var methodName = "HomeModule.GetSessionAsync";
			ISession session = null;

			try
			{
				session = await _sessionService.GetSessionAsync(assetId);
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"[{methodName}] Error retrieving session for asset id {assetId}");
				throw;
			}

			if (session == null)
			{
				var error = $"Session for asset {assetId} doesnt exist.";

				_logger.Runtime.LogError(Constants.Vendor.Hp, $"[{methodName}] {error}");
				throw new ApplicationException(error);
			}

			return session;
		}

		private async Task<Implementation.Theme> GetThemeForCustomer(Guid customerId)
		{
			try
			{
				return await _themeResolver.GetThemeAsync(customerId);
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"[HomeModel.GetThemeForCustomer] " + $"Error retrieving theme for customer {customerId}");
				throw;
			}
		}

		private void PopulateThemeValues(HomeModel model, Implementation.Theme theme,  string vendor)
		{
			model.ImageSourceValues = theme.ImageSourceValues;
			model.ImageSourceLogo = theme.GetVendorOrDefaultLogoImage(vendor);
			model.ThemeCss = theme.Css;
		}

		/// <summary>
		/// Copies device, user and customer settings into the client state; any failure is logged
		/// and rethrown so Index shows the error view.
		/// </summary>
		private async Task PopulateClientStateAsync(ClientState clientState,
												ISession session,
												Implementation.Theme theme,
												Guid customerId,
												List<string> otherParamsList)
		{
			var methodName = "[HomeModel.PopulateClientStateAsync]";

			try
			{
				clientState.ApplicationVersion = _executionEnvironment.AssemblyVersion;
				clientState.AssetId = session.Device.AssetId;
				clientState.AttestationToken = session.Device.AttestationToken;
				clientState.CustomerId = customerId;
				clientState.AccessToken = session.User.AccessToken;

				clientState.Credentials = new SppCredentials
				{
					CardId = session.User.CardId,
					Username = session.User.Username,
					Password = session.User.Password,
					PinCode = session.User.PinCode,
					FirstName = session.User.FirstName,
					LastName = session.User.LastName,
					EmailAddress = session.User.EmailAddress,
					HomeFolder = session.User.HomeFolder,
				};

                // With null workflows the card and keyboard flags keep their defaults, and the
                // check below decides whether that leaves a usable login.
                if (session.Device.AuthWorkflows != null )
                {
                        clientState.UseCardAuthentication = session.Device.AuthWorkflows.IsProximityCardEnabled;

                        clientState.UseKeyboardAuthentication = session.Device.AuthWorkflows.IsUserPasswordEnabled;
                        clientState.KeyboardAuthenticationType = await SetKeyboardAuthenticationType(session, customerId, clientState.Vendor);
                }

                // Throws unless card auth is true, or keyboard auth is true with a type other than
                // None; anything but true counts as off. Example: card off, keyboard on, PIN
                // enabled but not for this vendor gives None and throws.
                if (clientState.UseCardAuthentication != true && (clientState.UseKeyboardAuthentication != true || clientState.KeyboardAuthenticationType == KeyboardAuthenticationType.None))
				{
						throw new Exception(string.Format("No usable authentication workflow provided for asset {0}.", clientState.AssetId));
				}

				clientState.BaseUrl = !string.IsNullOrEmpty(this._gatewayEnvironment.Gatewayurl) ? this._gatewayEnvironment.Gatewayurl : this.Request.Url.SiteBase + "/";
				clientState.NetworkTimeoutMs = await _sppSettingsService.GetNetworkTimeoutAsync(customerId);
				clientState.PrinterSupportedFinishingOptions = await GetFinishingOptions(customerId, session.Device.AssetId);
                // At most one vendor-specific state is built, by exact case-sensitive vendor
                // match; any other vendor leaves both null.
                clientState.HpClientState = clientState.Vendor == "hp" ? new HpClientState().Update(session, Request.Headers, otherParamsList) : null;
                clientState.KmClientState = clientState.Vendor == "km" ? new KmClientState().Update(session) : null;

                clientState.EnableCardRegistration = await SetEnableCardRegistration(session, customerId, clientState.Vendor);

                clientState.FinishingOptionImages = theme.FinishingOptionsImageSourceValues;
				clientState.DisplayJobOwner = await _sppSettingsService.GetDisplayJobOwnerAsync(customerId);
				clientState.TouchlessPrintSettings.TouchlessPrintEnabled = await _sppSettingsService.GetTouchlessPrintEnabledAsync(customerId);
				clientState.TouchlessPrintSettings.TouchlessPrintUIDelaySeconds = await _sppSettingsService.GetTouchlessPrintUIDelaySecondsAsync(customerId);
				clientState.TouchlessPrintSettings.TouchlessPrintUserOptOut = session.User.UserFeatureSettings.TouchlessPrintUserOptOut;
				clientState.SecurePrintFailoverAllowed = await _sppSettingsService.GetSecurePrintFailoverAllowedAsync(customerId);
				clientState.SecurePrintFailoverForced = await _sppSettingsService.GetSecurePrintFailoverForcedAsync(customerId);
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"{methodName} Error occurred while populating model data.");
				throw;
			}
		}

		/// <summary>
		/// Gives Debug only when the configured debug asset equals this asset string exactly and
		/// the configured expiration parses and is not yet past. Otherwise it gives Error when
		/// verbose logging is off, else Info. An unparsable expiration falls through to the verbose
		/// check.
		/// </summary>
		private LogLevel GetLogLevel(string assetIdString)
		{
			var methodName = "[HomeModel.GetLogLevel]";

			if (_loggingEnvironment.DebugMFPAssetId == assetIdString
				&& DateTime.TryParse(_loggingEnvironment.DebugMFPExpiration, out DateTime debugMfpExpiration)
				&& debugMfpExpiration >= _dateTimeHelper.GetDateTimeNow())
			{
				_logger.Runtime.Log(Constants.Vendor.Hp, $"{methodName} Setting UI logging to 'Debug' for asset {assetIdString}." );
				return LogLevel.Debug;
			}
			else if (!_loggingEnvironment.IncludeVerbose)
			{
				return LogLevel.Error;
			}

			return LogLevel.Info;
		}

		/// <summary>
		/// Has three outcomes: the feature switched off gives all options false, and device
		/// settings with options give the device's own options. A failed lookup or missing options
		/// gives copies only.
		/// </summary>
		private async Task<PrinterSupportedFinishingOptions> GetFinishingOptions(Guid customerId, Guid assetId)
		{
			if (!_sppEnvironment.EnableCommonClientFinishingUI)
			{
				return new PrinterSupportedFinishingOptions
				{
					Copies = false,
					Duplex = false,
					Mono = false,
				};
			}

			Evritro.Mps.SecurePullPrint.iMFP.DataService.Models.SecurePrinterSettingsResponse deviceSettings = null;
			try
			{
				deviceSettings = await _sppSettingsService.GetDeviceSettingsAsync(customerId, assetId, CancellationToken.None);
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, "[HomeModule.Index] Device ID is not a valid Asset Id.");
			}

			if (deviceSettings != null && deviceSettings.SupportedFinishingOptions != null)
			{
				return new PrinterSupportedFinishingOptions(deviceSettings.SupportedFinishingOptions);
			}
			else
			{
				return new PrinterSupportedFinishingOptions
				{
					Copies = true,
					Duplex = false,
					Mono = false,
				};
			}
		}

		/// <summary>
		/// Static strings are resource keys selected by the generic_ and vendor prefixes, after
		/// which theme overrides replace or add entries by key. Dynamic strings use the same
		/// prefixes with dynamic_ appended and go to client state without overrides.
		/// </summary>
		private void BindStringsToModel(HomeModel model, string vendor, Dictionary<string, string> stringOverrides)
		{
			try
			{
				var language = _resourceResolver.SanitizeCulture(model.ClientState.Language);
				var main = Main.ResourceManager;
				// With createIfNotExists and tryParents both true, a culture without its own
				// resources falls back through its parent cultures.
				var resourceSet = main.GetResourceSet(language, true, true);
				var generalResxPrefix = "generic_";
				var vendorResxPrefix = vendor + resxSeparator;
				model.StaticStrings = new Dictionary<string, object>();

				foreach (var r in _resourceResolver.GetResourcesAsDictionary(resourceSet, generalResxPrefix, vendorResxPrefix))
				{
					// Add throws on a repeated key, which is logged and rethrown as a page error.
					model.StaticStrings.Add(r.Key, r.Value);
				}

				foreach (var overridenString in stringOverrides)
				{
					// Indexer assignment lets an override replace an existing resource string or
					// add a new key.
					model.StaticStrings[overridenString.Key] = overridenString.Value;
				}

				generalResxPrefix += dynamicResxPrefix;
				vendorResxPrefix += dynamicResxPrefix;

				model.ClientState.DynamicStrings = _resourceResolver.GetResourcesAsDictionary(resourceSet, generalResxPrefix, vendorResxPrefix);
			}
			catch (Exception e)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, e, "[HomeModel.BindStringsToModel] Unable to read resources.");
				throw;
			}
		}

		private string SetClientLanguage()
		{
			// Takes the language tag of the first Accept-Language entry and ignores its quality
			// weight. Without the header it uses the server's current culture name.
			return this.Request.Headers.AcceptLanguage.FirstOrDefault()?.Item1 ?? CultureInfo.CurrentCulture.Name.ToString();
		}

		/// <summary>
		/// Chooses js/app.{vendor}.js, or js/app.{vendor}.pull.js when pull print is enabled, if
		/// that file exists under the root path; otherwise it logs and uses js/app.js. Example:
		/// vendor x with pull print checks root\js\app.x.pull.js.
		/// </summary>
		private async Task SetScriptPathAsync(HomeModel model, string vendor, Guid customerId)
		{
			var methodName = "HomeModule.SetScriptPathAsync";

			try
			{
				var isPullPrintEnabled = await _sppSettingsService.GetPullPrintEnabledAsync(customerId, vendor);
				var rootPath = _rootPath.GetRootPath();
				var jsFolder = "js";
				var baseFileName = "app";
				var vendorString = isPullPrintEnabled ? ".pull" : string.Empty;
				var jsExtension = "js";

				var fileName = $"{jsFolder}/{baseFileName}.{jsExtension}";
				var vendorSpecificFileName = $"{jsFolder}/{baseFileName}.{vendor}{vendorString}.{jsExtension}";
				var jsSourceFile = fileName;
				// Slashes become backslashes only for the file-system check; the URL keeps forward
				// slashes.
				var vendorSpecificFileFullPath = Path.Combine(rootPath, vendorSpecificFileName.Replace('/', '\\'));
				if (File.Exists(vendorSpecificFileFullPath))
				{
					jsSourceFile = vendorSpecificFileName;
				}
				else
				{
					_logger.Runtime.LogError(Constants.Vendor.Hp, $"[{methodName}] Unable to locate vendor specific JS file: {vendorSpecificFileFullPath}");
				}

				// Relative URL such as js/app.js?v= followed by the assembly version.
				model.ScriptAddress = new Uri(jsSourceFile + "?v=" + model.CacheInvalidatorQueryString, UriKind.Relative);

				bool signalREnabled = VendorFeatureSupportHelper.GetSignalRAvailableForMFP(vendor);

				// Emits the SignalR hubs script tag only for vendors that support it; otherwise an
				// empty string, so the view adds nothing.
				model.SignalRScriptInclude = signalREnabled ? "<script src='signalr/signalr/hubs?v=" + model.CacheInvalidatorQueryString + "'></script>" : "";
			}
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"[{methodName}] Unable to determine proper script path.");
                throw;
            }
		}

		/// <summary>
		/// Email authentication takes precedence and gives EmailPin whatever the PIN settings.
		/// Otherwise an enabled PIN gives PinOnly, or None when PIN is off for this vendor's
		/// device. With neither enabled the result is UsernamePassword.
		/// </summary>
		private async Task<KeyboardAuthenticationType> SetKeyboardAuthenticationType(ISession session, Guid customerId, string vendor)
		{
			if (await _sppSettingsService.GetEmailAuthenticationEnabledAsync(customerId))
			{
				return KeyboardAuthenticationType.EmailPin;
			}
			else if (await _sppSettingsService.GetPinCodeEnabledAsync(customerId))
			{
				if (!await _sppSettingsService.GetPinCodeEnabledForMFPAsync(customerId, vendor))
				{
					return KeyboardAuthenticationType.None;
				}
				return KeyboardAuthenticationType.PinOnly;
			}

			return KeyboardAuthenticationType.UsernamePassword;
		}

		/// <summary>
		/// Returns false when workflows exist with card auth off, or when the customer disabled
		/// card registration; null workflows do not block. Otherwise it returns true when PIN is
		/// off customer-wide or on for this vendor. Example: PIN on but off for this vendor gives
		/// false.
		/// </summary>
		private async Task<bool> SetEnableCardRegistration(ISession session, Guid customerId, string vendor)
		{
			if ((session.Device.AuthWorkflows != null) && (session.Device.AuthWorkflows.IsProximityCardEnabled == false))
			{
				return false;
			}

            if (await _sppSettingsService.GetCardRegistrationEnabledAsync(customerId) == false)
            {
				return false;
            }
			else
            {
				if (await _sppSettingsService.GetPinCodeEnabledAsync(customerId) == false || await _sppSettingsService.GetPinCodeEnabledForMFPAsync(customerId, vendor) == true)
				{
					return true;
				}
				else
                {
					return false;
				}
            }
		}
	}
}

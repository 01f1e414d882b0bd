/*
 * Holds per-client state, including vendor-specific sub-states and option settings, which
 * HomeModel serializes to JSON. HpClientState and KmClientState refresh themselves from a session
 * via Update, which converts the generic ISession into the vendor session type and copies its
 * unlock and related fields. The HpClientState refresh also reads a UI context header and flags
 * from a parameter list. Default initializers keep the finishing-option and touchless sub-objects
 * non-null until a caller replaces them.
 */
using Newtonsoft.Json;
using Mps.Client.Mfp.WebHost.Enums;
using Mps.Client.Mfp.WebHost.Implementation;
using Evritro.Mfp.Services.Lib.Session;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Rest;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mps.Client.Mfp.WebHost.Model
{
    public class ClientState
    {
        public AccessToken AccessToken { get; set; }

        public string BaseUrl { get; set; }

        public SppCredentials Credentials { get; set; }

        public Guid AssetId { get; set; }

        public string AttestationToken { get; set; }

        public Guid CustomerId { get; set; }

        public HpClientState HpClientState { get; set; }

        public KmClientState KmClientState { get; set; }

        public int NetworkTimeoutMs { get; set; }

        public Dictionary<string, string> DynamicStrings { get; set; }

        public Dictionary<string, string> FinishingOptionImages { get; set; }

        public bool UseCardAuthentication { get; set; }

        public bool EnableCardRegistration { get; set; }

        public string Vendor { get; set; }

        public LogLevel LogLevel { get; set; }

        public bool UseKeyboardAuthentication { get; set; }

        /// <summary>
        /// Starts as an empty instance whose three options are null, so the object serializes with
        /// null members rather than as a missing object.
        /// </summary>
        public PrinterSupportedFinishingOptions PrinterSupportedFinishingOptions { get; set; } = new PrinterSupportedFinishingOptions();

        /// <summary>
        /// Defaults to true, while every other bool here defaults to false.
        /// </summary>
        public bool DisplayJobOwner { get; set; } = true;

        public KeyboardAuthenticationType KeyboardAuthenticationType { get; set; }

        public String Language { get; set; }

        public String ApplicationVersion { get; set; }

        public bool SecurePrintFailoverAllowed { get; set; }

        public bool SecurePrintFailoverForced { get; set; }

        public TouchlessPrintSettings TouchlessPrintSettings { get; set; } = new TouchlessPrintSettings();
    }

    public class HpClientState
    {
        public string AuthenticationAgentId { get; set; }

        public string AuthenticationContextId { get; set; }

        public string UIContextId { get; set; }

        public bool IsUnlocked { get; set; }

        public bool IsAuthMode { get; set; }

        public bool IsButtonMode { get; set; }

        public string CardReaderAttachedMessageId { get; set; }

        public string CardReaderAttachedEvent { get; set; }

        /// <summary>
        /// Mutates this instance and returns it so the call can be chained; requestHeaders and
        /// otherParamsList are dereferenced without null checks.
        /// </summary>
        public HpClientState Update(ISession session, Nancy.RequestHeaders requestHeaders, List<string> otherParamsList)
        {
            var hpSession = HpSession.Convert(session);

            this.AuthenticationContextId = hpSession.AuthenticationContextId;
            this.IsUnlocked = hpSession.IsUnlocked;
            this.CardReaderAttachedEvent = hpSession.CardReaderAttachedEvent;
            this.CardReaderAttachedMessageId = hpSession.CardReaderAttachedMessageId;

            // Always the same for known devices
            this.AuthenticationAgentId = "e3e11a81-1c4b-47f1-87f5-4195382694f8";

            this.UIContextId = this.GetUIContextIdHeader(requestHeaders);
            // Exact, case-sensitive list match: an entry spelled hp:isauthmode would leave the
            // flag false.
            this.IsAuthMode = otherParamsList.Contains("hp:IsAuthMode");
            this.IsButtonMode = otherParamsList.Contains("hp:IsButtonMode");

            return this;
        }

        private string GetUIContextIdHeader(Nancy.RequestHeaders requestHeaders)
        {
            // The header name is matched ignoring case; with no match, FirstOrDefault yields a
            // default KeyValuePair whose Value is null, which the check below turns into a null
            // result.
            var uiContextIdhHeader = requestHeaders.FirstOrDefault(h =>
                string.Equals(h.Key, "OXPd.UIContextId", StringComparison.OrdinalIgnoreCase)).Value;

            if (uiContextIdhHeader == null)
            {
                return null;
            }

            // Only the first value is used when the header carries several.
            return uiContextIdhHeader.FirstOrDefault();
        }
    }

    /// <summary>
    /// DradeVio-specific panel state; only the unlock flag is carried.
    /// </summary>
    public class KmClientState
    {
        public bool IsUnlocked { get; set; }

        public KmClientState Update(ISession session)
        {
            // Only IsUnlocked is copied from the converted session; the method returns this for
            // chaining.
            var kmSession = KmSession.Convert(session);

            this.IsUnlocked = kmSession.IsUnlocked;

            return this;
        }
    }

    public class PrintJobsSummaryModel
    {
        public int DocumentCount { get; set; }

        public int TotalPageCount { get; set; }
    }

    public class PrinterSupportedFinishingOptions
    {
        /// <summary>
        /// Leaves all three options null.
        /// </summary>
        public PrinterSupportedFinishingOptions()
        {
        }

        /// <summary>
        /// Copies the three nullable flags unchanged, so a null on the source stays null here; a
        /// null argument throws ArgumentNullException.
        /// </summary>
        public PrinterSupportedFinishingOptions(SecurePrinterSupportedFinishingOptions finishingOptions)
        {
            if (finishingOptions == null)
            {
                throw new ArgumentNullException(nameof(finishingOptions));
            }

            this.Copies = finishingOptions.Copies;
            this.Duplex = finishingOptions.Duplex;
            this.Mono = finishingOptions.Mono;
        }

        public bool? Copies { get; set; }

        public bool? Duplex { get; set; }

        public bool? Mono { get; set; }
    }

    public class TouchlessPrintSettings
    {
        public bool TouchlessPrintEnabled { get; set; }

        public int TouchlessPrintUIDelaySeconds { get; set; }
        public bool TouchlessPrintUserOptOut { get; set; }
    }
}

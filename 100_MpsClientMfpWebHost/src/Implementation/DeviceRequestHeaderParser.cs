/*
 * Resolves asset, customer, device and session identifiers for an incoming device request, either
 * from System.Net.Http request headers or from a header-name dictionary. The HttpRequestHeaders
 * entry points for device and session ids copy the headers into a dictionary and then share the
 * dictionary logic. Device and session ids are looked up in a fixed priority order across the
 * Authorization token, the Referrer query string and the X-Evritro headers, and a sentinel string
 * comes back when nothing is found. Asset and customer ids must parse as Guids or an
 * ApplicationException is thrown.
 */
using Nancy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Mps.Client.Mfp.Service.Commons.Extensions;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace Mps.Client.Mfp.WebHost.Implementation
{
    public class DeviceRequestHeaderParser : IDeviceRequestHeaderParser
    {
        /// <summary>
        /// Reads the token from the Authorization header; its ApplicationException for a missing
        /// header is absorbed in ExtractSessionIdFromAuthHeader.
        /// </summary>
        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;

        /// <summary>
        /// Sentinel returned for both device and session ids when the header dictionary is null or
        /// empty.
        /// </summary>
        private const string UnknownValue = "Unknown";
        private readonly Regex MacRegex = new Regex("^[a-fA-F0-9]{12}$");

        /// <summary>
        /// These names are matched ignoring case in ExtractIdFromXEvritroHeader; the asset and
        /// customer keys are also passed straight to HttpRequestHeaders.TryGetValues.
        /// </summary>
        private readonly string SessionIdHeader = "X-Evritro-SessionId";
        private readonly string DeviceIdHeader = "X-Evritro-DeviceId";
        private readonly string AssetIdHeaderKey = "X-Evritro-AssetId";
        private readonly string CustomerIdHeaderKey = "X-Evritro-CustomerId";

        public DeviceRequestHeaderParser(IAuthorizationHeaderParser authHeaderParser)
        {
            _authorizationHeaderParser = authHeaderParser;
        }

        /// <summary>
        /// Uses the X-Evritro-AssetId header if present and falls back to device id resolution
        /// otherwise. Throws ApplicationException when the result is not a Guid, and that includes
        /// the "Unknown" fallback.
        /// </summary>
        public Guid GetAssetIdFromRequestHeaders(HttpRequestHeaders headers)
        {
            var assetId = string.Empty;

            // A present but unparsable asset header does not fall back to the device id; it
            // reaches the throw below.
            if (!headers.TryGetValues(AssetIdHeaderKey, out var assetIdValues))
            {
                assetId = GetDeviceIdFromRequestHeaders(headers);
            }
            else
            {
                // Only the first value counts if the header repeats; FirstOrDefault gives null for
                // an empty list, which TryParse rejects.
                assetId = assetIdValues.FirstOrDefault();
            }

            if (Guid.TryParse(assetId, out var result))
            {
                return result;
            }

            throw new ApplicationException("Invalid asset Id in request.");
        }

        public Guid GetCustomerIdFromRequestHeaders(HttpRequestHeaders headers)
        {
            // There is no fallback source: a missing header leaves the empty string, which fails
            // TryParse and throws.
            var customerId = string.Empty;

            if (headers.TryGetValues(CustomerIdHeaderKey, out var customerIdValues))
            {
                customerId = customerIdValues.FirstOrDefault();
            }

            if (Guid.TryParse(customerId, out var result))
            {
                return result;
            }

            throw new ApplicationException("Invalid customer Id in request.");
        }

        /// <summary>
        /// The dictionary must be non-null because ExtractIdFromXEvritroHeader reads its Keys; a
        /// missing or blank header yields null and so the exception.
        /// </summary>
        public Guid GetAssetIdFromDictionary(IDictionary<string, IEnumerable<string>> headers)
        {
            if (Guid.TryParse(ExtractIdFromXEvritroHeader(headers, AssetIdHeaderKey), out var result))
            {
                return result;
            }

            throw new ApplicationException("Invalid asset Id in request.");
        }

        public string GetDeviceIdFromRequestHeaders(HttpRequestHeaders headers)
        {
            // A null headers object becomes a null dictionary, which the internal lookup answers
            // with the Unknown sentinel.
            return GetDeviceIdFromDictionary(ExtractHeaders(headers));
        }

        public string GetDeviceIdFromDictionary(IDictionary<string, IEnumerable<string>> headerDict)
        {
            return InternalGetDeviceIdFromDictionary(headerDict);
        }

        public string GetSessionIdFromRequestHeaders(HttpRequestHeaders headers)
        {
            return GetSessionIdFromDictionary(ExtractHeaders(headers));
        }

        public string GetSessionIdFromDictionary(IDictionary<string, IEnumerable<string>> headerDict)
        {
            return InternalGetSessionIdFromDictionary(headerDict);
        }

        private IDictionary<string, IEnumerable<string>> ExtractHeaders(HttpRequestHeaders headers)
        {
            IDictionary<string, IEnumerable<string>> extractedHeaders = null;

            if (headers != null)
            {
                // HttpHeaders yields each header name once, so ToDictionary meets no duplicate
                // keys; the new dictionary uses the default case-sensitive comparer.
                extractedHeaders = headers.ToDictionary(k => k.Key, v => v.Value);
            }

            return extractedHeaders;
        }

        /// <summary>
        /// Returns null both when the parser throws ApplicationException and when it returns a
        /// blank token; exceptions of other types propagate to the caller.
        /// </summary>
        private string ExtractSessionIdFromAuthHeader(IDictionary<string, IEnumerable<string>> headers)
        {
            string sessionId = null;

            try
            {
                string retrievedToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headers);

                if (!string.IsNullOrWhiteSpace(retrievedToken))
                {
                    sessionId = retrievedToken;
                }
            }
            catch (ApplicationException)
            {
                // Expected if there is no Authorization header
            }

            return sessionId;
        }

        /// <summary>
        /// Reads a query parameter from the first "Referrer" header value. The key is matched
        /// without regard to case.
        /// </summary>
        private string ExtractIdFromReferrerQuery(IDictionary<string, IEnumerable<string>> headers, string id)
        {
            string extracted = null;

            // Looked up with the dictionary's own comparer, so with a case-sensitive dictionary
            // only the exact key Referrer is found.
            if (headers.TryGetValue("Referrer", out var referrerHeaders))
            {
                if (referrerHeaders != null && referrerHeaders.Count() > 0)
                {
                    string[] referrerParts = referrerHeaders.First().Split('?');

                    if (referrerParts.Count() > 1)
                    {
                        var queryString = Nancy.Helpers.HttpUtility.ParseQueryString(referrerParts[1], true);

                        if (queryString != null)
                        {
                            var matchedKey = queryString.AllKeys.FirstOrDefault(k => string.Equals(k, id, StringComparison.OrdinalIgnoreCase));
                            if (matchedKey != null)
                            {
                                extracted = queryString[matchedKey];
                            }
                        }
                    }
                }
            }

            return extracted;
        }

        /// <summary>
        /// Returns the first value as it is, untrimmed, or null when the key is absent, the value
        /// list is null or empty, or the first value is blank; headers itself must be non-null.
        /// </summary>
        public string ExtractIdFromXEvritroHeader(IDictionary<string, IEnumerable<string>> headers, string XEvritroHeader)
        {
            string result = null;

            // Because of the way Nancy stores header names, we have to find
            // our header in a non-case-sensitive way.
            var headerKey = headers.Keys.FirstOrDefault(k =>
                k.Equals(XEvritroHeader, StringComparison.InvariantCultureIgnoreCase));
            if (headerKey != null)
            {
                var xpharosHeaders = headers[headerKey];

                if (xpharosHeaders != null &&
                    xpharosHeaders.Count() > 0 &&
                    !string.IsNullOrWhiteSpace(xpharosHeaders.First()))
                {
                    return xpharosHeaders.First();
                }
            }

            return result;
        }

        /// <summary>
        /// Sources are tried in order and the first non-blank result wins: an Authorization token
        /// beats the Referrer query, which beats the X-Evritro-DeviceId header, with the
        /// X-Evritro-SessionId header as the last resort.
        /// </summary>
        private string InternalGetDeviceIdFromDictionary(IDictionary<string, IEnumerable<string>> headers)
        {
            if (headers == null || headers.Count == 0)
            {
                return UnknownValue;
            }

            // 0. From the session Id (session id in header takes precedence over session id in payload)
            var deviceId = ReconcileDeviceId(ExtractSessionIdFromAuthHeader(headers).ExtractAssetId());
            // ReconcileDeviceId discards any result that is not a Guid, so a session token whose
            // extracted id is not a Guid falls through to the Referrer step instead of being
            // returned.
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return deviceId;
            }

            // 1. Check referrer URL on query string
            deviceId = ReconcileDeviceId(ExtractIdFromReferrerQuery(headers, "deviceid").ExtractAssetId());
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return deviceId;
            }

            // 2. Check X-Evritro-DeviceId header value
            deviceId = ExtractIdFromXEvritroHeader(headers, DeviceIdHeader).ExtractAssetId();
            // This step does not pass through ReconcileDeviceId, so the value is returned in
            // whatever form ExtractAssetId gives, Guid or not.
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return deviceId;
            }

            // Backup: From the session Id
            deviceId = ReconcileDeviceId(ExtractIdFromXEvritroHeader(headers, SessionIdHeader).ExtractAssetId());
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                return deviceId;
            }

            // otherwise just return Unknown
            return UnknownValue;
        }

        /// <summary>
        /// Same source order as the device lookup but without the session-header fallback, and
        /// values are returned raw with no Guid check. Two sentinels result: Unknown when there are
        /// no headers, and "invalid sessionId" when headers exist but hold no session id.
        /// </summary>
        private string InternalGetSessionIdFromDictionary(IDictionary<string, IEnumerable<string>> headers)
        {
            if (headers == null || headers.Count == 0)
            {
                return UnknownValue;
            }

            //0 Check Authentication header
            var sessionId = ExtractSessionIdFromAuthHeader(headers);
            if (!string.IsNullOrWhiteSpace(sessionId))
            {
                return sessionId;
            }

            // 1. Check referrer URL on query string
            sessionId = ExtractIdFromReferrerQuery(headers, "sessionid");
            if (!string.IsNullOrWhiteSpace(sessionId))
            {
                return sessionId;
            }

            //0 Check X-Evritro-SessionId header value
            sessionId = ExtractIdFromXEvritroHeader(headers, SessionIdHeader);
            if (!string.IsNullOrWhiteSpace(sessionId))
            {
                return sessionId;
            }

            return "invalid sessionId";
        }

        private bool IsMacAddress(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                var formatted = input.Replace(" ", "").Replace(":", "").Replace("-", "");

                // A valid Mac address has 6bytes (2hex chars)
                return MacRegex.IsMatch(formatted);
            }

            return false;
        }

        /// <summary>
        /// Normalizes any accepted Guid format to the lowercase hyphenated form of Guid.ToString.
        /// Example: 0a1b2c3d4e5f60718293a4b5c6d7e8f9 becomes 0a1b2c3d-4e5f-6071-8293-a4b5c6d7e8f9.
        /// Blank or non-Guid input gives null.
        /// </summary>
        private string ReconcileDeviceId(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) { return null; }

            // Enforces device id to be a Guid or null (backward compatibility)
            string deviceId = null;

            if (Guid.TryParse(input, out var output))
            {
                deviceId = output.ToString();
            }

            return deviceId;
        }
    }
}

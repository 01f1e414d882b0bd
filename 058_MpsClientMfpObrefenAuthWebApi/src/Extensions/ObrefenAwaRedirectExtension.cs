/*
 * Builds redirect data from Obrefen session data. It copies UI, Other, Vendor and Profile, and
 * uses the given asset id, formatted as a string, as the SessionId, with the request passed to the
 * AwaRedirectData constructor.
 */
using System;
using System.Net.Http;
using Mps.Client.Mfp.Service.Commons.Web.Implementation;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Extensions
{
    public static class ObrefenAwaRedirectExtension
    {
        public static IAwaRedirectData ToAwaRedirectData(this IObrefenAuthSessionData sessionData, HttpRequestMessage request, Guid assetId)
        {
            return new AwaRedirectData(request)
            {
                SessionId = assetId.ToString(),
                UI = sessionData.UI,
                Other = sessionData.Other,
                Vendor = sessionData.Vendor,
                Profile = sessionData.Profile
            };
        }
    }
}

/*
 * A settable property bag that carries per-request authentication values between the controllers
 * and the redirect extension: the workflow string in AW, the context ids and the redirect options.
 * Every property starts as null until a caller assigns it.
 */
using System.Collections.Generic;
using Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Implementation
{
    public class ObrefenAuthSessionData : IObrefenAuthSessionData
    {
        public string DeviceAddress { get; set; }
        public string DeviceId { get; set; }
        public string ServerContextId { get; set; }
        public string AW { get; set; }
        public string UI { get; set; }
        public string UN { get; set; }
        public string Version { get; set; }
        public string Vendor { get; set; }
        public string OxPdAuthenticationContextId { get; set; }
        public bool? Profile { get; set; }
        public List<string> Other { get; set; }
    }
}

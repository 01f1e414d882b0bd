/*
 * Contract for the session data the redirect extension reads, exposing the workflow, device,
 * context-id and redirect-option properties with get and set.
 */
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces
{
    public interface IObrefenAuthSessionData
    {
        string AW { get; set; }
        string DeviceAddress { get; set; }
        string UI { get; set; }
        string Vendor { get; set; }
        string DeviceId { get; set; }
        string OxPdAuthenticationContextId { get; set; }
        string ServerContextId { get; set; }
        bool? Profile { get; set; }
        List<string> Other { get; set; }
    }
}

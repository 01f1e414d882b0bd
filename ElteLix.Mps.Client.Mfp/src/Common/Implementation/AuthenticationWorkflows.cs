using System;
using System.Linq;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// The sign-in workflows a device was set up with, from the workflow name the deployment gives
    /// it: "Card", "UserPassword" or "Card_UserPassword".
    /// </summary>
    public class AuthenticationWorkflows : IAuthenticationWorkflows
    {
        public AuthenticationWorkflows()
        {
        }

        public AuthenticationWorkflows(string workflow)
        {
            var names = (workflow ?? string.Empty).Split('_');
            IsProximityCardEnabled = names.Contains("Card", StringComparer.OrdinalIgnoreCase);
            IsUserPasswordEnabled = names.Contains("UserPassword", StringComparer.OrdinalIgnoreCase);
        }

        public bool IsProximityCardEnabled { get; set; }
        public bool IsUserPasswordEnabled { get; set; }
    }
}

using System;
using System.Linq;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Common.Implementation
{
    /// <summary>
    /// The sign-in workflows a device asked for, from its workflow list, e.g. "card,userpass".
    /// </summary>
    public class AuthenticationWorkflows : IAuthenticationWorkflows
    {
        public AuthenticationWorkflows()
        {
        }

        public AuthenticationWorkflows(string workflows)
        {
            var names = (workflows ?? string.Empty).Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(name => name.Trim().ToLowerInvariant()).ToList();
            IsProximityCardEnabled = names.Any(name => name.Contains("card"));
            IsUserPasswordEnabled = names.Any(name => name.Contains("user") || name.Contains("pass"));
        }

        public bool IsProximityCardEnabled { get; set; }
        public bool IsUserPasswordEnabled { get; set; }
    }
}

/*
 * Copies identity claims from a successful authentication result or user-info result into an
 * SppCredentials object, setting display name, email, home folder and username. Error results
 * leave the credentials untouched. Both public methods go through the same two helpers, so they
 * fill the fields the same way.
 */
using System;
using System.Security.Claims;
using Evritro.IdentityModel.Extensions;
using Evritro.IdentityModel.Results;
using ElteLix.Mps.Client.Mfp.Types;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Extensions
{
    public static class SppCredentialsExtensions
    {
        public static void UpdateFromAuthenticationResult(this SppCredentials credentials, AuthenticationResult authResult)
        {
            if (!authResult.IsError)
            {
                FillName(credentials, authResult.Principal);
                credentials.EmailAddress = authResult.Principal.GetEmail();
                credentials.HomeFolder = authResult.Principal.GetHomeDirectory();
                credentials.Username = FillUsername(authResult.Principal);
            }
        }

        public static void UpdateFromUserInfoResult(this SppCredentials credentials, UserInfoResult userResult)
        {
            if (!userResult.IsError)
            {
                FillName(credentials, userResult.Principal);
                credentials.EmailAddress = userResult.Principal.GetEmail();
                credentials.HomeFolder = userResult.Principal.GetHomeDirectory();
                credentials.Username = FillUsername(userResult.Principal);
            }
        }

        /// <summary>
        /// The preferred display name goes wholly into FirstName and LastName is set to an empty
        /// string, so the name is never split into parts.
        /// </summary>
        private static void FillName(SppCredentials credentials, ClaimsPrincipal subject)
        {
            credentials.FirstName = subject.GetPreferredDisplayName();
            credentials.LastName = String.Empty;
        }

        /// <summary>
        /// Tries the network id first, then the preferred display name, then an empty string. For
        /// example, a blank network id with a non-blank display name returns the display name, and
        /// the result is never null.
        /// </summary>
        private static string FillUsername(ClaimsPrincipal subject)
        {
            string username = subject.GetNetworkId();
            if (string.IsNullOrWhiteSpace(username))
            {
                string preferredUserName = subject.GetPreferredDisplayName();
                if (!string.IsNullOrWhiteSpace(preferredUserName))
                {
                    username = preferredUserName;
                }
                else
                {
                    username = string.Empty;
                }
            }
            return username;
        }
    }
}

/*
 * Adds hashed card claims, or hashed user name and PIN claims, to a ClaimsCollection using a
 * client's key provider, and checks collections for card claims. The obsolete client-first
 * overloads only forward to the collection-first ones and return the client, so older call chains
 * keep working.
 */
namespace Evritro.IdentityModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Claims;

    using Evritro.IdentityModel.AuthenticationMethods;
    using Evritro.IdentityModel.Claims;

    public static class CloudAuthenticationClientExtensions
    {
        #region ICardAuthenticationClient

        [Obsolete("Use claims collection extension AddCardAuthentication instead.")]
        public static ICloudAuthenticationClient<TOptions> AddCardAuthentication<TOptions>(this ICloudAuthenticationClient<TOptions> client, ClaimsCollection claimsCollection, string card)
            where TOptions : CloudAuthenticationClientOptions
        {
            claimsCollection.AddCardAuthentication(client, card);

            return client;
        }

        public static ClaimsCollection AddCardAuthentication<TOptions>(this ClaimsCollection claimsCollection, ICloudAuthenticationClient<TOptions> client, string card)
            where TOptions : CloudAuthenticationClientOptions
        {
            // The key provider task is waited on synchronously, so this blocks the caller until
            // hashing finishes. The claim holds the hash, never the raw card, and returning the
            // collection lets calls be chained.
            claimsCollection.Add(new Claim("urn:mps:claim:subject:hash:card", client.Options.KeyProvider.CardAsync(card).ConfigureAwait(false).GetAwaiter().GetResult()));

            return claimsCollection;
        }

        public static bool ContainsCardAuthentication(this IEnumerable<Claim> claimsCollection)
        {
            // A null collection gives false; either the raw card claim type or the hashed card
            // claim type counts as present.
            return claimsCollection?.Any(c => c.Type == "urn:mps:claim:subject:card" || c.Type == "urn:mps:claim:subject:hash:card") ?? false;
        }


        #endregion ICardAuthenticationClient


        #region IUsernameAndPinAuthenticationClient

        [Obsolete("Use claims collection extension AddUsernameAndPinAuthentication instead.")]
        public static ICloudAuthenticationClient<TOptions> AddUsernameAndPinAuthentication<TOptions>(this ICloudAuthenticationClient<TOptions> client, ClaimsCollection claimsCollection, string username, string pin)
            where TOptions : CloudAuthenticationClientOptions
        {
            AddUsernameAndPinAuthentication(claimsCollection, client, username, pin);

            return client;
        }

        public static ClaimsCollection AddUsernameAndPinAuthentication<TOptions>(this ClaimsCollection claimsCollection, ICloudAuthenticationClient<TOptions> client, string username, string pin)
            where TOptions : CloudAuthenticationClientOptions
        {
            // This uses the same synchronous wait as the card version; the claim value is the hash
            // of user name and PIN taken together.
            claimsCollection.Add(new Claim("urn:mps:claim:subject:hash:pin", client.Options.KeyProvider.UsernameAndPinAsync(username, pin).ConfigureAwait(false).GetAwaiter().GetResult()));

            return claimsCollection;
        }
        #endregion IUsernameAndPinAuthenticationClient
    }
}

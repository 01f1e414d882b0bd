/*
 * Builds HTTP handler chains that sign outgoing registration requests with an MfpCustomerKey. A
 * canonicalizer feeds a key-file signer, whose result is written into the Authorization header by
 * a delegating handler. Overloads that take a protected reader wrap it in a fresh
 * MfpCustomerKeyCache first.
 */
using System;
using System.Net.Http;
using IdentityModel.Client;
using Evritro.DataProtection;
using Evritro.IdentityModel.Client;
using Evritro.Net.Http;
using Evritro.Net.Http.Authentication.MfpCustomerKey;
using Evritro.Net.Http.Canonicalization;

namespace Evritro.IdentityModel
{
	public static class MfpCustomerKeyExtensions
	{
		[Obsolete("Create a 'CreateOidcRegistrationClientRequestSigner' and pass into the OidcRegistrationClient constructor as innerHttpMessageHandler")]
		public static OidcRegistrationClient OidcRegistrationClient(this IProtectedReader<MfpCustomerKey> reader, string address)
		{
			return OidcRegistrationClient(new MfpCustomerKeyCache(reader), address);
		}

		[Obsolete("Create a 'CreateOidcRegistrationClientRequestSigner' and pass into the OidcRegistrationClient constructor as innerHttpMessageHandler")]
		public static OidcRegistrationClient OidcRegistrationClient(this MfpCustomerKeyCache keyCache, string address)
		{
			var reqSigner = CreateOidcRegistrationClientRequestSigner(keyCache);
			// The signer is a delegating stage in front of a plain HttpClientHandler, so every
			// request is signed before it is sent.
			return new OidcRegistrationClient(address, HttpClientFactory.CreatePipeline(new HttpClientHandler(), new[] { (DelegatingHandler)reqSigner }));
		}

		public static System.Net.Http.HttpMessageHandler CreateOidcRegistrationClientRequestSigner(this IProtectedReader<MfpCustomerKey> reader)
		{
			// Each call makes a new cache, so handlers built from the same reader share no cached
			// key. Pass one cache to the overload below to share it.
			return CreateOidcRegistrationClientRequestSigner(new MfpCustomerKeyCache(reader));
		}

		public static System.Net.Http.HttpMessageHandler CreateOidcRegistrationClientRequestSigner(this MfpCustomerKeyCache keyCache)
		{
			var m = new HttpMessageCanonicalizer();
			var p = new AuthorizationHeaderDelegatingHandler(new HttpMessageSignerAuthorizationHeaderProvider(new KeyFileHttpMessageSigner(keyCache, m)));
			return p;
		}
	}
}

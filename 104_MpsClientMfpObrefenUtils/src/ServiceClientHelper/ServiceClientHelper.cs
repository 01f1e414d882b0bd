/*
 * Helpers for calling device SOAP services. One retargets a configured endpoint at a device's host
 * and port. The other builds a WS-Security UsernameToken with a fresh random nonce and a UTC
 * creation time, sending the password either as text or as a SHA-1 digest.
 * CreateSecurityHeaderContent makes the nonce and timestamp first and then passes them to
 * GetPasswordDigest, so the digest covers exactly the values placed in the token.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.ServiceModel;

using Mps.Client.Mfp.Obrefen.Utils.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Utils.ServiceClientHelper
{
	public class ServiceClientHelper
	{
		/// <summary>
		/// Keeps the scheme and path of the default endpoint and replaces only host and port. A
		/// scheme of "http", in any case, selects httpPort, and every other scheme selects
		/// httpsPort.
		/// </summary>
		public EndpointAddress CreateDeviceEndpoint(global::System.ServiceModel.Description.ServiceEndpoint defaultEndpoint, string address, int httpPort, int httpsPort)
		{
			UriBuilder deviceEndpointUri = new UriBuilder(defaultEndpoint.Address.Uri);
			deviceEndpointUri.Host = address;
			deviceEndpointUri.Port = deviceEndpointUri.Scheme.ToLower() == "http" ? httpPort : httpsPort;
			return new EndpointAddress(deviceEndpointUri.Uri);
		}

		/// <summary>
		/// Digest = Base64(SHA-1(nonce bytes + UTF-8 created + UTF-8 password)). The nonce is
		/// decoded from Base64 first, so a nonce that is not valid Base64 makes FromBase64String
		/// throw.
		/// </summary>
		public string GetPasswordDigest(string password, string created, string nonce)
		{
			byte[] nonceBytes = Convert.FromBase64String(nonce);
			byte[] createdBytes = Encoding.UTF8.GetBytes(created);
			byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

			byte[] hashedTokenBytes = new byte[createdBytes.Length + nonceBytes.Length + passwordBytes.Length];
			Buffer.BlockCopy(nonceBytes, 0, hashedTokenBytes, 0, nonceBytes.Length);
			Buffer.BlockCopy(createdBytes, 0, hashedTokenBytes, nonceBytes.Length, createdBytes.Length);
			Buffer.BlockCopy(passwordBytes, 0, hashedTokenBytes, nonceBytes.Length + createdBytes.Length, passwordBytes.Length);

			SHA1CryptoServiceProvider provider = new SHA1CryptoServiceProvider();
			return Convert.ToBase64String(provider.ComputeHash(hashedTokenBytes));
		}

		public string CreateNonce()
		{
			// Twenty random bytes from the cryptographic generator encode to a 28-character Base64
			// string.
			byte[] nonceBytes = new byte[20];
			RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
			rng.GetBytes(nonceBytes);
			return Convert.ToBase64String(nonceBytes);
		}

		public XmlNode CreateSecurityHeaderContent(string username, string password, bool usePasswordDigest)
		{
			string nonce = CreateNonce();

			// UTC with millisecond precision and a literal Z suffix. The same string is both
			// hashed and written into the token.
			string created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
			string passwordType = "PasswordText";

			if (usePasswordDigest)
			{
				passwordType = "PasswordDigest";
				password = GetPasswordDigest(password, created, nonce);
			}

			string headerContent = "<Security xmlns=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">";
			headerContent += "<UsernameToken u:Id=\"User\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">";
			// Escape keeps characters such as < and & in the user name or password from breaking
			// the XML parsed below.
			headerContent += "<Username>" + SecurityElement.Escape(username) + "</Username>";
			headerContent += "<Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#" + passwordType + "\">" + SecurityElement.Escape(password) + "</Password>";
			headerContent += "<Nonce>" + nonce + "</Nonce>";
			headerContent += "<u:Created>" + created + "</u:Created>";
			headerContent += "</UsernameToken></Security>";

			XmlDocument headerContentDoc = new XmlDocument();
			headerContentDoc.LoadXml(headerContent);
			// Returns only the UsernameToken element. The Security wrapper is parsed only so the
			// token resolves to the secext namespace.
			return headerContentDoc.GetElementsByTagName("UsernameToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0];
		}
	}
}

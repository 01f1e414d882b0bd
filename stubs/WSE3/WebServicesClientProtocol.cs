// Stand-in for Web Services Enhancements 3.0 (Microsoft.Web.Services3), which no registry serves and
// Mono lacks: the client protocol that the Obrefen CUI registration proxy derives from, its
// destination address, and the username-over-transport policy. On top of SoapHttpClientProtocol it
// sends each request to Destination with a WS-Security UsernameToken header (OASIS UsernameToken
// profile 1.0, password digest) when that policy and a username credential are set. Only the members
// 011's EIPRegistrationHelper calls.
using System;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Addressing;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private EndpointReference destination;
        private Policy policy;
        private UsernameToken credential;

        /// <summary>Where requests go; setting it sets Url.</summary>
        public EndpointReference Destination
        {
            get
            {
                if (destination == null && !string.IsNullOrEmpty(Url))
                    destination = new EndpointReference(new Uri(Url));
                return destination;
            }
            set
            {
                destination = value;
                Url = value.Address.Value.AbsoluteUri;
            }
        }

        public void SetPolicy(Policy policy)
        {
            this.policy = policy;
        }

        public void SetClientCredential<TSecurityToken>(TSecurityToken token)
        {
            credential = token as UsernameToken;
        }

        /// <summary>Adds the security header before the message is written.</summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (credential != null && policy != null && policy.Assertions.Exists(a => a is UsernameOverTransportAssertion))
            {
                SoapUnknownHeader security = new SoapUnknownHeader();
                security.Element = credential.GetSecurityHeader(new XmlDocument());
                message.Headers.Add(security);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
    }
}

namespace Microsoft.Web.Services3.Addressing
{
    public class EndpointReference
    {
        public EndpointReference(Uri address)
        {
            Address = new Address(address);
        }

        public Address Address { get; private set; }
    }

    public class Address
    {
        public Address(Uri value)
        {
            Value = value;
        }

        public Uri Value { get; private set; }
    }
}

namespace Microsoft.Web.Services3.Design
{
    public class Policy
    {
        public Policy(PolicyAssertion[] assertions)
        {
            Assertions = new System.Collections.Generic.List<PolicyAssertion>(assertions);
        }

        public System.Collections.Generic.List<PolicyAssertion> Assertions { get; private set; }
    }

    public abstract class PolicyAssertion
    {
    }

    /// <summary>Sends the client's UsernameToken in the security header; the transport (https) protects it.</summary>
    public class UsernameOverTransportAssertion : PolicyAssertion
    {
    }
}

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendHashed
    }

    public class UsernameToken
    {
        internal const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        internal const string UtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        internal const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";

        private readonly string username;
        private readonly string password;

        public UsernameToken(string username, string password, PasswordOption option)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// wsse:Security with the UsernameToken: a fresh nonce, the creation time and
        /// Base64(SHA-1(nonce + created + password)).
        /// </summary>
        internal XmlElement GetSecurityHeader(XmlDocument doc)
        {
            byte[] nonce = new byte[16];
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                rng.GetBytes(nonce);
            string created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            byte[] createdBytes = System.Text.Encoding.UTF8.GetBytes(created);
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(password ?? "");
            byte[] all = new byte[nonce.Length + createdBytes.Length + passwordBytes.Length];
            nonce.CopyTo(all, 0);
            createdBytes.CopyTo(all, nonce.Length);
            passwordBytes.CopyTo(all, nonce.Length + createdBytes.Length);
            string digest;
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
                digest = Convert.ToBase64String(sha1.ComputeHash(all));

            XmlElement security = doc.CreateElement("wsse", "Security", SecurityNamespace);
            XmlElement token = doc.CreateElement("wsse", "UsernameToken", SecurityNamespace);
            security.AppendChild(token);
            token.AppendChild(doc.CreateElement("wsse", "Username", SecurityNamespace)).InnerText = username ?? "";
            XmlElement pw = doc.CreateElement("wsse", "Password", SecurityNamespace);
            pw.SetAttribute("Type", PasswordDigestType);
            pw.InnerText = digest;
            token.AppendChild(pw);
            token.AppendChild(doc.CreateElement("wsse", "Nonce", SecurityNamespace)).InnerText = Convert.ToBase64String(nonce);
            token.AppendChild(doc.CreateElement("wsu", "Created", UtilityNamespace)).InnerText = created;
            return security;
        }
    }
}

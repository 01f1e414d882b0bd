// The WS-Security UsernameToken check of the Obrefen device stand-in's web services.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CuiRegistration
{
    public static class UsernameToken
    {
        public const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        public const string UtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>
        /// Whether the token names the account and proves its password: as the password digest
        /// Base64(SHA-1(nonce + created + password)), or as the password itself when its type is PasswordText.
        /// </summary>
        public static bool Matches(XmlNode token, string user, string password)
        {
            if (token == null)
                return false;
            XmlNamespaceManager ns = new XmlNamespaceManager(token.OwnerDocument.NameTable);
            ns.AddNamespace("wsse", SecurityNamespace);
            ns.AddNamespace("wsu", UtilityNamespace);
            XmlNode name = token.SelectSingleNode("wsse:Username", ns);
            XmlElement given = (XmlElement)token.SelectSingleNode("wsse:Password", ns);
            XmlNode nonce = token.SelectSingleNode("wsse:Nonce", ns);
            XmlNode created = token.SelectSingleNode("wsu:Created", ns);
            if (name == null || given == null || name.InnerText != user)
                return false;
            if (given.GetAttribute("Type").EndsWith("#PasswordText"))
                return given.InnerText == password;
            if (nonce == null || created == null)
                return false;
            byte[] n = Convert.FromBase64String(nonce.InnerText);
            byte[] rest = Encoding.UTF8.GetBytes(created.InnerText + password);
            byte[] all = new byte[n.Length + rest.Length];
            n.CopyTo(all, 0);
            rest.CopyTo(all, n.Length);
            using (SHA1 sha1 = SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(all)) == given.InnerText;
        }
    }
}

// Stand-in for the SNMPv3 security providers of #SNMP (Lextm.SharpSnmpLib.Security), which no registry
// serves: the authentication (MD5, SHA-1, none) and privacy (DES, AES, none) of a user, as 104's SNMPv3
// helper makes them. They only carry the protocols and passwords; stubs/Snmp/Usm.cs does the work.
using SnmpStandIn;

namespace Lextm.SharpSnmpLib.Security
{
    public interface IAuthenticationProvider
    {
    }

    public interface IPrivacyProvider
    {
        IAuthenticationProvider AuthenticationProvider { get; }
    }

    public abstract class AuthenticationProviderBase : IAuthenticationProvider
    {
        internal AuthProtocol Protocol;
        internal byte[] Password = new byte[0];
    }

    public sealed class DefaultAuthenticationProvider : AuthenticationProviderBase
    {
        public static readonly DefaultAuthenticationProvider Instance = new DefaultAuthenticationProvider();

        private DefaultAuthenticationProvider()
        {
        }
    }

    public sealed class MD5AuthenticationProvider : AuthenticationProviderBase
    {
        public MD5AuthenticationProvider(OctetString phrase)
        {
            Protocol = AuthProtocol.MD5;
            Password = phrase.Raw;
        }
    }

    public sealed class SHA1AuthenticationProvider : AuthenticationProviderBase
    {
        public SHA1AuthenticationProvider(OctetString phrase)
        {
            Protocol = AuthProtocol.SHA1;
            Password = phrase.Raw;
        }
    }

    public abstract class PrivacyProviderBase : IPrivacyProvider
    {
        internal PrivProtocol Protocol;
        internal byte[] Password = new byte[0];

        protected PrivacyProviderBase(IAuthenticationProvider auth)
        {
            AuthenticationProvider = auth;
        }

        public IAuthenticationProvider AuthenticationProvider { get; private set; }

        /// <summary>The user of these providers.</summary>
        internal UsmUser User(OctetString name)
        {
            AuthenticationProviderBase auth = (AuthenticationProviderBase)AuthenticationProvider;
            return new UsmUser { Name = name.Raw, Auth = auth.Protocol, AuthPassword = auth.Password, Priv = Protocol, PrivPassword = Password };
        }
    }

    /// <summary>No privacy (authNoPriv, or noAuthNoPriv with the default authentication).</summary>
    public sealed class DefaultPrivacyProvider : PrivacyProviderBase
    {
        public DefaultPrivacyProvider(IAuthenticationProvider auth)
            : base(auth)
        {
        }
    }

    public sealed class DESPrivacyProvider : PrivacyProviderBase
    {
        public DESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth)
            : base(auth)
        {
            Protocol = PrivProtocol.DES;
            Password = phrase.Raw;
        }
    }

    public sealed class AESPrivacyProvider : PrivacyProviderBase
    {
        public AESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth)
            : base(auth)
        {
            Protocol = PrivProtocol.AES;
            Password = phrase.Raw;
        }
    }
}

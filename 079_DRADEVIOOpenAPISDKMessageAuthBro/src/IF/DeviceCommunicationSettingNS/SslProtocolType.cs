using System;

namespace DRADEVIO.OpenAPISDK.MessageAuthBrowser1_5Library.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// Ssl communication type.
    /// </summary>
    [FlagsAttribute]
    public enum SslProtocolType
    {
        /// <summary>
        /// Ssl3
        /// </summary>
        Ssl3 = 1,

        /// <summary>
        /// TLS
        /// </summary>
        Tls = 2,

        /// <summary>
        /// TLS1.1
        /// </summary>
        Tls11 = 4,

        /// <summary>
        /// TLS1.2
        /// </summary>
        Tls12 = 8
    }
}

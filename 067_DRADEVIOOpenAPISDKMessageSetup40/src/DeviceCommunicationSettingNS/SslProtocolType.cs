using System;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_0Library.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// SSL protocol type list.
    /// </summary>
    [Flags]
    public enum SslProtocolType
    {
        /// <summary>
        /// System default.
        /// </summary>
        SystemDefault = 0,

        /// <summary>
        /// SSL3.0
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
        Tls12 = 8,

        /// <summary>
        /// TLS1.3
        /// </summary>
        Tls13 = 16
    }
}

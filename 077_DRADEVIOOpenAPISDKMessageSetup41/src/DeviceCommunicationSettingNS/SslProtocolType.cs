using System;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_1Library.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// SslProtocolType
    /// this is the details about transport layer security.
    /// each protocol has differenct serial vale. but one of it should be indicated.
    /// </summary>
    [Flags]
    public enum SslProtocolType
    {
        /// <summary>
        /// System default
        /// SSL is always prohibited for the machine
        /// Serial value=0
        /// </summary>
        SystemDefault = 0x00,
        /// <summary>
        /// SSL3
        /// Serial value=1
        /// </summary>
        Ssl3 = 0x01,
        /// <summary>
        /// TLS1.0
        /// Serial value=2
        /// </summary>
        Tls = 0x02,
        /// <summary>
        /// TLS1.1
        /// Serial value=4
        /// </summary>
        Tls11 = 0x04,
        /// <summary>
        /// TLS1.2
        /// Serial value=8
        /// </summary>
        Tls12 = 0x08,
        /// <summary>
        /// TLS1.3
        /// Serial value=16
        /// </summary>
        Tls13 = 0x10,
    }
}

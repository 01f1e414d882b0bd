/*
 * Defines the data-contract shape of a registration record, holding customer, client and site
 * identifiers plus an RSA private key as strings, which the key reader deserializes from protected
 * JSON.
 */
using System.Runtime.Serialization;

namespace ElteLix.ManagedPrintServices.Client.Agent.Common.Integration
{
    internal class MfpClientIntegration
    {
        [DataContract]
        internal class Registration
        {
            [DataMember]
            public string CustomerId { get; set; }

            [DataMember]
            public string ClientId { get; set; }

            [DataMember]
            public string SiteKey { get; set; }

            [DataMember]
            public string PrivateRsaKey { get; set; }
        }
    }
}

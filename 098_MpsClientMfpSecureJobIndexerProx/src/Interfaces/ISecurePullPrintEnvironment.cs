/*
 * Declares read-only deployment settings: service URIs as strings plus one Uri, and an optional
 * job request limit and network timeout. It also holds file paths for key data and communications
 * config, a web proxy, and feature flags, one of them nullable.
 */
using System;
using System.Net;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ISecurePullPrintEnvironment
    {
        string ImfpDataServiceUri { get; }

        string SecurePrintDashboardUri { get; }

        string IdentityServiceUri { get; }

        Uri ClientInfoUri { get; }

        int? JobRequestLimit { get; }

        int? NetworkTimeout { get; }

        bool UseCloudAuthentication { get; }

        bool LoadUserInfo { get; }

        string KeyDataPath { get; }

        string CommunicationsConfigPath { get; }

        WebProxy WebProxy { get; }

        bool EnableCommonClientFinishingUI { get; }

        bool IsCloudBasedSiteService { get; }

        bool EnableLDAPSupport { get; }

        bool? EnableCardRegistration { get; }
    }
}

/*
 * Read-only deployment settings: conversion auth and accounting service addresses, SNMP v2
 * community names, SNMP v3 credentials, LDAP account, configuration file paths, HTTP ports and the
 * password digest choice.
 */
using Mps.Client.Mfp.Obrefen.Utils.Enum;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    public interface IObrefenEnvironment
    {
        string ConvAuthServiceAddress { get; }

        string ConvAuthServicePath { get; }

        string AccountingServiceAddress { get; }

        string SnmpV2GetCommunityName { get; }

        string SnmpV2SetCommunityName { get; }

        string SnmpV3AdministratorAccountName { get; }

        string SnmpV3AdministratorAccountPassword { get; }

        string SnmpV3PrivacyPassword { get; }

        /// <summary>
        /// These types match the authType and privType parameters of the SnmpHelperV3 constructor.
        /// </summary>
        SnmpAuthType SnmpV3AuthType { get; }

        SnmpPrivType SnmpV3PrivacyType { get; }

        bool UseSnmpV3 { get; }

        string LdapUsername { get; }

        string LdapPassword { get; }

        string LdapGroup { get; }

        string MasterConfigFilePath { get; }

        string RequireRebootDeviceFilePath { get; }

        int HttpPort { get; }

        int HttpsPort { get; }

        bool UsePasswordDigest { get; }
    }
}

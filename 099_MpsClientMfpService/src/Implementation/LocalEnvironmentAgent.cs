using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Service.Implementation
{
    /// <summary>
    /// Tells whether the machine's fully qualified domain name differs from the one it had on the
    /// previous start (the service's addresses and certificate are issued for it). The name is kept
    /// in fqdn.txt in the data folder; the first start records it and reports no change.
    /// </summary>
    public class LocalEnvironmentAgent : ILocalEnvironmentAgent
    {
        private readonly Lazy<bool> _fqdnHasChanged = new Lazy<bool>(CheckFqdn);

        public bool FqdnHasChanged => _fqdnHasChanged.Value;

        private static bool CheckFqdn()
        {
            var domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var fqdn = $"{Dns.GetHostName()}.{domain}".ToLowerInvariant();
            var file = AppDataLocator.GetFile(Vendor.None, "fqdn.txt");
            var previous = File.Exists(file) ? File.ReadAllText(file).Trim() : null;
            if (previous == fqdn)
                return false;

            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, fqdn);
            return previous != null;
        }
    }
}

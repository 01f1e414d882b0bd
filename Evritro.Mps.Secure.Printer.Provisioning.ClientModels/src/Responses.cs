using System;
using System.Collections.Generic;

namespace Evritro.Mps.Secure.Printer.Provisioning.ClientModels
{
    /// <summary>The result of one provisioning step at a printer.</summary>
    public class ProvisioningResult
    {
        public bool Success { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        public IDictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>What the site service reports to the cloud after installing the printer software.</summary>
    public class InstallResponse
    {
        public ProvisioningResult Result { get; set; } = new ProvisioningResult();
    }

    public class ValidatedInstallResponse
    {
        public ProvisioningResult Result { get; set; } = new ProvisioningResult();
    }

    public class UninstallResponse
    {
        public ProvisioningResult Result { get; set; } = new ProvisioningResult();
    }

    public class PingResponse
    {
        public ProvisioningResult Result { get; set; } = new ProvisioningResult();
    }

    /// <summary>How far a running provisioning workflow has got.</summary>
    public class ExecutionProgress
    {
        public int PercentageComplete { get; set; }
        public string Message { get; set; }
        public string Context { get; set; }
        public string Code { get; set; }
        public DateTime? EstimatedCompletionTime { get; set; }
    }
}

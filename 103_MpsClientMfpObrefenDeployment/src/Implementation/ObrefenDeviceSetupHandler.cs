/*
 * Each public operation creates its own result object and passes one IDevice method to Run. Run
 * turns the raw key/value pairs into details with the details factory, logs the device id and
 * address, builds a device with the device factory and calls the method. The call's bool becomes
 * the result flag and its message becomes Error, on success as well. Between calls nothing is kept
 * except the three injected collaborators.
 */
using System;
using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Obrefen.Deployment.Interface;

namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    /// <summary>
    /// Sets up the Obrefen device that a deployment request names through Device: its checks, Manage (install) and
    /// Unmanage (uninstall). A device that cannot be reached (Device's construction throws) or a call that throws
    /// gives a negative result with the exception's message; otherwise the result carries Device's message.
    /// </summary>
    public class ObrefenDeviceSetupHandler : IObrefenDeviceSetupHandler
    {
        private readonly ILogProvider _logger;
        /// <summary>
        /// Turns the caller's raw pairs into typed details; Run calls it first, inside its try, so
        /// if it throws, no device is built and the result is false.
        /// </summary>
        private readonly Func<IDictionary<string, string>, IObrefenDeviceSetupDetails> _detailsFactory;
        /// <summary>
        /// Called once per operation, so every check, install or uninstall works on a newly built
        /// device rather than a shared one.
        /// </summary>
        private readonly Func<IObrefenDeviceSetupDetails, IDevice> _deviceFactory;

        public ObrefenDeviceSetupHandler(ILogProvider logger, Func<IDictionary<string, string>, IObrefenDeviceSetupDetails> detailsFactory,
            Func<IObrefenDeviceSetupDetails, IDevice> deviceFactory)
        {
            _logger = logger;
            _detailsFactory = detailsFactory;
            _deviceFactory = deviceFactory;
        }

        /// <summary>
        /// Fixed to Obrefen; it also tags every log entry Run writes.
        /// </summary>
        public Vendor Vendor { get; } = Vendor.Obrefen;

        public void CheckPrerequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult)
        {
            var result = new CheckPrerequisitesResult();
            // PrerequisitesMet is false both when the device reports it unmet and when anything
            // threw; only Error tells the two apart.
            result.PrerequisitesMet = Run(setupDetails, nameof(CheckPrerequisites), (IDevice device, out string msg) => device.CheckPrerequisites(out msg), out var error);
            result.Error = error;
            checkPrerequisitesResult = result;
        }

        public void CheckInstall(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult)
        {
            var result = new CheckInstallResult();
            result.IsInstalled = Run(setupDetails, nameof(CheckInstall), (IDevice device, out string msg) => device.IsInstalled(out msg), out var error);
            result.Error = error;
            checkInstallResult = result;
        }

        public void Install(IDictionary<string, string> setupDetails, out InstallResult installResult)
        {
            var result = new InstallResult();
            // Install maps to the device's Manage, and success is reported as IsInstalled.
            result.IsInstalled = Run(setupDetails, nameof(Install), (IDevice device, out string msg) => device.Manage(out msg), out var error);
            result.Error = error;
            installResult = result;
        }

        public void Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult)
        {
            var result = new UninstallResult();
            // Uninstall maps to Unmanage; its bool is read as IsUninstalled, so true means the
            // device reports itself unmanaged.
            result.IsUninstalled = Run(setupDetails, nameof(Uninstall), (IDevice device, out string msg) => device.Unmanage(out msg), out var error);
            result.Error = error;
            uninstallResult = result;
        }

        /// <summary>
        /// A named delegate is needed because Func and Action cannot declare out parameters.
        /// </summary>
        private delegate bool DeviceCall(IDevice device, out string msg);

        private bool Run(IDictionary<string, string> setupDetails, string operation, DeviceCall call, out string error)
        {
            try
            {
                var details = _detailsFactory(setupDetails);
                _logger.Deployment.Log(Vendor, $"[{nameof(ObrefenDeviceSetupHandler)}.{operation}] called for device {details.DeviceId} at {details.DeviceAddress}");
                // When the call returns, error holds the device's message; if it throws, the catch
                // sets error instead, so the out parameter is assigned on every path.
                var done = call(_deviceFactory(details), out error);
                _logger.Deployment.Log(Vendor, $"[{nameof(ObrefenDeviceSetupHandler)}.{operation}] {done} {error}");
                return done;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor, ex, $"Exception caught in [{nameof(ObrefenDeviceSetupHandler)}.{operation}]");
                // GetBaseException reports the innermost cause; for example, an exception wrapping
                // an IOException yields the IOException's message.
                error = ex.GetBaseException().Message;
                return false;
            }
        }
    }
}

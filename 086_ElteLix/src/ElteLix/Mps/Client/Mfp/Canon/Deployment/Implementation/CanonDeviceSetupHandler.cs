/*
 * Adapts setup requests to CanonDeployment. Each public operation builds a fresh deployment object
 * from the settings dictionary and the web service environment, runs one browser-driven step, and
 * reports the outcome through an out parameter. Exceptions are caught, logged under the handler's
 * Vendor and turned into result fields instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using Mps.Client.Mfp.Canon.Deployment;
using ElteLix.Mps.Client.Mfp.Canon.Deployment.Interface;
using mps.client.mfp.deployment.common.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Constants;
using mps.client.mfp.deployment.common.Implementation;

namespace ElteLix.Mps.Client.Mfp.Canon.Deployment.Implementation
{

    public class CanonDeviceSetupHandler : ICanonDeviceSetupHandler
    {

        /// <summary>
        /// Passed to every log call so deployment log entries are tagged with this vendor.
        /// </summary>
        public Vendor Vendor { get; } = Vendor.Canon;

        private readonly ILogProvider _logger;
        private readonly IWebServiceEnvironment _webServiceEnvironment;
        private readonly Func<IDictionary<string, string>, ICanonDeviceSetupDetails> _detailsFactory;
        public CanonDeviceSetupHandler (ILogProvider logger, IWebServiceEnvironment webServiceEnvironment)
        {
            _logger = logger;
            _webServiceEnvironment = webServiceEnvironment;
        }


        /// <summary>
        /// Any failure, including a browser that cannot start, reports not installed with Error set
        /// to "Error". On success, Error is not assigned here.
        /// </summary>
        public void CheckInstall(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult)
        {
            var result = new CheckInstallResult();
            try
            {
                // Each call creates its own deployment object, so every check opens and closes its
                // own headless Chrome session.
                var deploymentObject = new CanonDeployment(setupDetails, _webServiceEnvironment);
                result.IsInstalled = deploymentObject.IsInstalled();
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor, ex, "Exception caught in [CanonDeviceSetupHandler.CheckInstall]");
                result.Error = "Error";
                result.IsInstalled = false;
            }

            checkInstallResult = result;
        }
        public void Install(IDictionary<string, string> setupDetails, out InstallResult installResult)
        {
            _logger.Deployment.Log(Vendor, "[CanonDeviceSetupHandler.Install]");
            // Error starts empty so callers get an empty string, not null, when deployment returns
            // without throwing.
            var result = new InstallResult { Error = "", IsInstalled = false};
            try
            {
                var deploymentObject = new CanonDeployment(setupDetails, _webServiceEnvironment);
                // This is true only when StartDeployment's shared success flag ended true. A false
                // result without an exception leaves Error empty.
                result.IsInstalled = deploymentObject.StartDeployment();
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor, ex, "Exception caught in [CanonDeviceSetupHandler.Install]");
                result.Error = "Error";
                result.IsInstalled = false;
            }
            installResult = result;
        }
        public void Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult)
        {
            // Failures are only logged, so the returned result is the same whether or not the
            // removal worked.
            var result = new UninstallResult { Error = ""};
            try
            {
                _logger.Deployment.Log(Vendor, "[CanonDeviceSetupHandler.Uninstall]");
                var deploymentObject = new CanonDeployment(setupDetails, _webServiceEnvironment);
                deploymentObject.UnInstallApplication();
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor, ex, "Exception caught in [CanonDeviceSetupHandler.Uninstall]");
            }
             
             uninstallResult = result;
        }

        private bool CheckDeviceFirmware(String firmwareCheckError)
        {
             return false;
        }

        public void CheckPrerequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult)
        {
            throw new NotImplementedException();
        }

    }

}

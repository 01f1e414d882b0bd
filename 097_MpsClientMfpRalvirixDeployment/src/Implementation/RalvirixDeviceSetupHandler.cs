using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Mps.Client.Mfp.Ralvirix.Deployment.Interface;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;
using ElteLix.Mps.Client.Mfp.Common.Implementation;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Implementation
{
    /// <inheritdoc cref="IRalvirixDeviceSetupHandler" />
    public partial class RalvirixDeviceSetupHandler : IRalvirixDeviceSetupHandler
    {
        /// <summary>
        /// The default remote password
        /// </summary>
        private const string DEFAULT_REMOTE_PASSWORD = "ralvirix";  // Remote password must default to 'ralvirix'

        // Private variables
        private const string SMARTSDK_INSTALLER = "smartsdk-installer";
        /// <summary>
        /// These names are the installer's first positional argument and must match what
        /// smartsdk-installer.jar accepts; INSTALL_SERVLET_METHOD also tags the progress report.
        /// </summary>
        private const string INSTALL_APPS_METHOD = "install-apps";
        private const string INSTALL_SERVLET_METHOD = "install-servlet";
        private const string UNINSTALL_METHOD = "uninstall";

        /// <summary>
        /// The result codes
        /// </summary>
        private enum SmartsdkInstallerExitCodes
        {
            /// <summary>
            /// The success
            /// </summary>
            Success = 0,
            /// <summary>
            /// The invalid arguments
            /// </summary>
            InvalidArguments,
            /// <summary>
            /// The invalid credentials
            /// </summary>
            InvalidCredentials,
            /// <summary>
            /// The could not get device application information
            /// </summary>
            CouldNotGetDeviceAppInfo,
            /// <summary>
            /// The error unzipping application
            /// </summary>
            ErrorUnzippingApplication,
            /// <summary>
            /// The error replacing dalp contents
            /// </summary>
            ErrorReplacingDalpContents,
            /// <summary>
            /// The install application failed
            /// </summary>
            InstallAppFailed,
            /// <summary>
            /// The uninstall application failed
            /// </summary>
            UninstallAppFailed
        };

        // Class variables
        private readonly ILogProvider _logger;
        private readonly Func<IDictionary<string, string>, IRalvirixDeviceSetupDetails> _detailsFactory;
        private readonly IDeploymentEnvironment _deploymentEnvironment;
        private readonly IWebServiceEnvironment _webServiceEnvironment;
        private readonly ISppDeploymentService _sppDeploymentService;
        /// <summary>
        /// Set at the start of each Install or Uninstall and read by every helper below, so one
        /// instance serves one call at a time.
        /// </summary>
        private IRalvirixDeviceSetupDetails _ralvirixDeviceSetupDetails;

        /// <summary>
        /// EstimatedCompletionTime is fixed when the handler is created, not when the progress is
        /// sent, so it is thirty minutes from construction.
        /// </summary>
        private readonly ExecutionProgress _servletInstalledProgress = new ExecutionProgress
        {
            PercentageComplete = 40,
            Message = "RXSP Servlet installed and rebooted",
            Context = INSTALL_SERVLET_METHOD,
            Code = "RxServletInstallSuccess",
            EstimatedCompletionTime = DateTime.UtcNow + TimeSpan.FromMinutes(30)
        };

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        /// <value>
        /// The vendor.
        /// </value>
        public Vendor Vendor { get; } = Vendor.Ralvirix;

        /// <summary>
        /// Initializes a new instance of the <see cref="RalvirixDeviceSetupHandler"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="detailsFactory">The details factory.</param>
        /// <param name="deploymentEnvironment">The deployment environment.</param>
        /// <param name="webServiceEnvironment">The web service environment.</param>
        /// <param name="sppDeploymentService">The proxy service used to communicate with the Secure Print Provisioning services.</param>
        public RalvirixDeviceSetupHandler(ILogProvider logger,
                                       Func<IDictionary<string, string>, IRalvirixDeviceSetupDetails> detailsFactory,
                                       IDeploymentEnvironment deploymentEnvironment, 
                                       IWebServiceEnvironment webServiceEnvironment,
                                       ISppDeploymentService sppDeploymentService)
        {
            _logger = logger;
            _detailsFactory = detailsFactory;
            _deploymentEnvironment = deploymentEnvironment;
            _webServiceEnvironment = webServiceEnvironment;
            _sppDeploymentService = sppDeploymentService;
        }

        /// <inheritdoc />
        public void Install(IDictionary<string, string> setupDetails, out InstallResult installResult)
        {
            // Install never throws: any exception ends as Error "Error" with IsInstalled false.
            InstallResult result = new InstallResult
            {
                Error = "",
                IsInstalled = false
            };

            try
            {
                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(Install)}]");

                // get the device setup details
                _ralvirixDeviceSetupDetails = _detailsFactory(setupDetails);

                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(Install)}] called for device {_ralvirixDeviceSetupDetails.DeviceId} ");

                // The apps step runs only after the servlet succeeds; if it then fails,
                // IsInstalled is false although the servlet stays installed.
                InstallServlet(ref result);

                if (result.IsInstalled)
                {
                    // Progress is reported only after the servlet step; the indexer throws if
                    // WorkflowId is missing, and the catch below turns that into a failed install.
                    _sppDeploymentService.SecurePrinterLogExecutionProgress(setupDetails["WorkflowId"], _servletInstalledProgress);
                    InstallApps(ref result);
                }
            }
            catch (Exception e)
            {
                // The null-conditional covers a factory that threw before the details were
                // assigned.
                _logger.Deployment.LogError(Vendor, e, $"Exception caught in [{nameof(RalvirixDeviceSetupHandler)}.{nameof(Install)}] " +
                                                   $"for device {_ralvirixDeviceSetupDetails?.DeviceId}");
                result.Error = "Error";
                result.IsInstalled = false;
            }

            installResult = result;
        }

        /// <inheritdoc />
        public void Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult)
        {
            // Same contract as Install: exceptions end as Error "Error" with IsUninstalled false.
            var result = new UninstallResult
            {
                IsUninstalled = false,
                Error = ""
            };

            try
            {
                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(Uninstall)}]");

                // get the device setup details
                _ralvirixDeviceSetupDetails = _detailsFactory(setupDetails);

                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(Uninstall)}] called for device {_ralvirixDeviceSetupDetails.DeviceId} ");

                DoJavaUninstall(ref result);
            }
            catch (Exception e)
            {
                _logger.Deployment.LogError(Vendor, e, $"Exception caught in [{nameof(RalvirixDeviceSetupHandler)}.{nameof(Uninstall)}] " +
                                                   $"for device {_ralvirixDeviceSetupDetails?.DeviceId}");
                result.Error = "Error";
                result.IsUninstalled = false;
            }
            
            uninstallResult = result;
        }

        /// <summary>
        /// Installs the servlet.
        /// </summary>
        /// <param name="result">The result.</param>
        private void InstallServlet(ref InstallResult result)
        {
            var commandOptions = ConstructSmartSdkInstallerInstallServletCommand();

            DoJavaInstall(ref result, INSTALL_SERVLET_METHOD, commandOptions);
        }

        /// <summary>
        /// Installs the common application.
        /// </summary>
        /// <param name="result">The result.</param>
        private void InstallApps(ref InstallResult result)
        {
            var commandOptions = ConstructSmartSdkInstallerInstallAppsCommand();

            DoJavaInstall(ref result, INSTALL_APPS_METHOD, commandOptions);
        }

        /// <summary>
        /// Does the java installation (for servlet or app installation).
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="method">The method.</param>
        /// <param name="commandOptions">The command options.</param>
        private void DoJavaInstall(ref InstallResult result, string method, string commandOptions)
        {
            // create the new process
            var procStartInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "smartsdk-installer\\jre\\bin\\java.exe"), commandOptions)
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SMARTSDK_INSTALLER),
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                
            };

            // define process with information about it
            var process = new Process
            {
                StartInfo = procStartInfo
            };
            // Handlers are attached before Start; redirecting both streams requires
            // UseShellExecute false.
            process.OutputDataReceived += new DataReceivedEventHandler(SmartsdkInstallerOutputDataReceivedHandler);
            process.ErrorDataReceived += new DataReceivedEventHandler(SmartsdkInstallerErrorDataReceivedHandler);

            // invoke it
            if (!process.Start())
            {
                // A missing java.exe makes Start throw rather than return false, and that
                // exception reaches the caller's catch.
                _logger.Deployment.LogError(Vendor, $"Exception caught in [{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaInstall)}] for device {_ralvirixDeviceSetupDetails.DeviceId}. Is JRE available?");
            }
            else
            {
                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaInstall)}] smartsdk-installer {method} invoked for device {_ralvirixDeviceSetupDetails.DeviceId}.");
            }

            // Both streams are read asynchronously so neither pipe can fill and block the
            // installer; the parameterless WaitForExit also waits for those reads to finish.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            process.WaitForExit();

            // gather up any results
            var exitCode = process.ExitCode;
            Console.WriteLine(@"Exit: " + exitCode);
            _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaInstall)}] Exit: {exitCode}");

            // ExitCode is read before Close because it is no longer available afterwards.
            process.Close();
            // Codes follow SmartsdkInstallerExitCodes, whose values run from 0 in declaration
            // order; only InvalidCredentials (2) sets a message, and any other non-zero code
            // leaves Error empty.
            if (exitCode == (int)SmartsdkInstallerExitCodes.Success)
            {
                result.IsInstalled = true;
            }
            else
            {
                if (exitCode == (int)SmartsdkInstallerExitCodes.InvalidCredentials)
                {
                    // Exit code 2: Invalid credentials
                    result.Error = "Could not secure the device because the credentials are invalid.";
                }

                result.IsInstalled = false;
            }
        }

        /// <summary>
        /// Does the java uninstall.
        /// </summary>
        /// <param name="result">The result.</param>
        private void DoJavaUninstall(ref UninstallResult result)
        {
            var commandOptions = ConstructSmartSdkInstallerUninstallCommand();

            // create the new process
            var procStartInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "smartsdk-installer\\jre\\bin\\java.exe"), commandOptions)
            {
                WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SMARTSDK_INSTALLER),
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                
            };

            // define process with information about it
            var process = new Process
            {
                StartInfo = procStartInfo
            };
            process.OutputDataReceived += new DataReceivedEventHandler(SmartsdkInstallerOutputDataReceivedHandler);
            process.ErrorDataReceived += new DataReceivedEventHandler(SmartsdkInstallerErrorDataReceivedHandler);

            // invoke it
            if (!process.Start())
            {
                _logger.Deployment.LogError(Vendor, $"Exception caught in [{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaUninstall)}] for device {_ralvirixDeviceSetupDetails.DeviceId}. Is JRE available?");
            }
            else
            {
                _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaUninstall)}] {SMARTSDK_INSTALLER} {UNINSTALL_METHOD} invoked for device {_ralvirixDeviceSetupDetails.DeviceId}.");
            }

            // Same stream, exit code and Close ordering as in DoJavaInstall.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            process.WaitForExit();

            // gather up any results
            var exitCode = process.ExitCode;
            Console.WriteLine(@"Exit: " + exitCode);
            _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(DoJavaUninstall)}] Exit: {exitCode}");

            process.Close();
            if (exitCode == (int)SmartsdkInstallerExitCodes.Success)
            {
                result.IsUninstalled = true;
            }
            else
            {
                if (exitCode == (int)SmartsdkInstallerExitCodes.InvalidCredentials)
                {
                    // Exit code 2: Invalid credentials
                    result.Error = "Could not unsecure the device because the credentials are invalid.";
                }

                result.IsUninstalled = false;
            }
        }

        /// <summary>
        /// Constructs the smart SDK installer command.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="additionalArguments">The additional arguments.</param>
        /// <returns></returns>
        private string ConstructSmartSdkInstallerCommand(string action, string additionalArguments = "")
        {
            var deviceAddress = _ralvirixDeviceSetupDetails.DeviceAddress;

            var deviceUsername = _ralvirixDeviceSetupDetails.DeviceUsername;

            string DevicePassword, RemotePassword;
            DetermineDevicePasswords(out DevicePassword, out RemotePassword);
            
            // Each credential is Base64 encoded on its own and joined with colons, which Base64
            // never produces, so the field splits back into three parts and needs no quoting;
            // "admin" becomes YWRtaW4=.
            var deviceCredentials =
                Convert.ToBase64String(Encoding.UTF8.GetBytes(deviceUsername)) + ":" +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(DevicePassword)) + ":" +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(RemotePassword));

            // options: [-jar installer.jar METHOD DEVICE-IP DEVICE-CREDENTIALS][METHOD-OPTIONS]
            return $"-jar smartsdk-installer.jar {action} {QuoteArgument(deviceAddress)} {deviceCredentials} {additionalArguments}";
        }

        /// <summary>
        /// Constructs the smart SDK installer install servlet command.
        /// </summary>
        /// <returns></returns>
        private string ConstructSmartSdkInstallerInstallServletCommand()
        {
            return ConstructSmartSdkInstallerCommand(INSTALL_SERVLET_METHOD);
        }

        /// <summary>
        /// Constructs the smart SDK installer install common application command.
        /// </summary>
        /// <returns></returns>
        private string ConstructSmartSdkInstallerInstallAppsCommand()
        {
            var applicationTarget = GetApplicationTarget();

            var deviceId = _ralvirixDeviceSetupDetails.DeviceId;

            var siteServiceUrl = _webServiceEnvironment.BaseUrl;
            // The path segment is always DEFAULT_REMOTE_PASSWORD, not the RemotePassword from
            // DetermineDevicePasswords; a PullPrintAppUri of .../pull gives .../pull/ralvirix/.
            var pullPrintUrl = $"{_ralvirixDeviceSetupDetails.PullPrintAppUri}/{DEFAULT_REMOTE_PASSWORD}/";
            var workflowId = _ralvirixDeviceSetupDetails.Workflow;

            _logger.Deployment.Log(Vendor, $"siteServiceUrl  = {siteServiceUrl}");
            _logger.Deployment.Log(Vendor, $"pullPrintUrl = {pullPrintUrl}");
            _logger.Deployment.Log(Vendor, $"workflow = {workflowId}");

            var allCertificates = GetCertificateFiles();
            _logger.Deployment.Log(Vendor, $"Read {allCertificates.Length} certificates caught in [RalvirixDeviceSetupHandler." +
                                               "ConstructSmartSdkInstallerInstallAppsCommand] for deployment.");
            var pathCerts = "";
            foreach (var pathCert in allCertificates)
            {
                // Each path is wrapped in plain double quotes and preceded by a space; with no
                // files pathCerts stays empty.
                pathCerts = pathCerts + " \"" + pathCert + "\"";
            }

            // Positional order must match the installer: target, device id, site URL, pull print
            // URL, workflow, then certificate paths.
            var methodOptions = $"{applicationTarget} {QuoteArgument(deviceId)} {QuoteArgument(siteServiceUrl)} {QuoteArgument(pullPrintUrl)} {QuoteArgument(workflowId)} {pathCerts}";
            return ConstructSmartSdkInstallerCommand(INSTALL_APPS_METHOD, methodOptions);
        }

        /// <summary>
        /// Constructs the smart SDK installer uninstall command.
        /// </summary>
        /// <returns></returns>
        private string ConstructSmartSdkInstallerUninstallCommand()
        {
            var applicationTarget = GetApplicationTarget();
            
            // Uninstall passes only the application target after the credentials.
            return ConstructSmartSdkInstallerCommand(UNINSTALL_METHOD, applicationTarget);
        }

        /// <summary>
        /// Gets the application target.
        /// </summary>
        /// <returns></returns>
        private string GetApplicationTarget()
        {
            // Considering the same credentials will be used for install as Uninstall
            // allows the SPAAS client to determine the job to undertake.
            return "CommonClient";
        }

        /// <summary>
        /// Quotes a single command line argument so that it is passed to the installer unchanged.
        /// </summary>
        /// <param name="value">The argument value.</param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Null or empty input gives an empty string, not a quoted pair, so the argument
            // disappears from the command line.
            if (string.IsNullOrEmpty(value))
            {
                return value ?? string.Empty;
            }

            // Escapes for the standard Windows argument parser, where backslashes only matter
            // before a quote or at the end: a\"b becomes "a\\\"b" and C:\dir\ becomes "C:\dir\\".
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var character in value)
            {
                // Backslashes are held back until the next character shows whether they precede a
                // quote.
                if (character == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (character == '"')
                {
                    // With 2n+1 backslashes the doubled run stays literal and the extra one
                    // escapes the quote.
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }

                backslashes = 0;
                builder.Append(character);
            }

            // Trailing backslashes are doubled so the closing quote is not escaped.
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Smartsdks the installer output data received handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="data">The <see cref="DataReceivedEventArgs"/> instance containing the event data.</param>
        private void SmartsdkInstallerOutputDataReceivedHandler(object sender, DataReceivedEventArgs data)
        {
            // Runs on a thread-pool thread; a null Data marks end of stream, and blank lines are
            // skipped.
            if (!string.IsNullOrWhiteSpace(data.Data))
            {
                _logger.Deployment.Log(Vendor, $"[{SMARTSDK_INSTALLER}] {data.Data}");
            }
        }

        /// <summary>
        /// Smartsdks the installer error data received handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="data">The <see cref="DataReceivedEventArgs"/> instance containing the event data.</param>
        private void SmartsdkInstallerErrorDataReceivedHandler(object sender, DataReceivedEventArgs data)
        {
            if (!string.IsNullOrWhiteSpace(data.Data))
            {
                // Every non-blank stderr line is logged as an error whatever the exit code.
                _logger.Deployment.LogError(Vendor, $"[{SMARTSDK_INSTALLER}] Error: {data.Data}");
            }
        }

        /// <summary>
        /// Determines the device passwords which should be passed to the smartsdk-installer.
        /// </summary>
        /// <param name="DevicePassword">The device password.</param>
        /// <param name="RemotePassword">The remote password.</param>
        private void DetermineDevicePasswords(out string DevicePassword, out string RemotePassword)
        {
            // A non-empty PasswordList takes priority: entry 0 is the device password and entry 1,
            // if present, the remote password, else DEFAULT_REMOTE_PASSWORD; later entries are
            // unused. ["p1"] gives p1 and ralvirix, while a null or empty list falls back to
            // DevicePassword.
            if (_ralvirixDeviceSetupDetails.PasswordList != null && _ralvirixDeviceSetupDetails.PasswordList.Count >= 1)
            {
                DevicePassword = _ralvirixDeviceSetupDetails.PasswordList[0];
                if (_ralvirixDeviceSetupDetails.PasswordList.Count >= 2)
                {
                    RemotePassword = _ralvirixDeviceSetupDetails.PasswordList[1];
                } else
                {
                    RemotePassword = DEFAULT_REMOTE_PASSWORD;
                }
            }
            else
            {
                DevicePassword = _ralvirixDeviceSetupDetails.DevicePassword;
                RemotePassword = DEFAULT_REMOTE_PASSWORD;
            }
        }

        /// <summary>
        /// Gets the certificate files.
        /// </summary>
        /// <returns></returns>
        private string[] GetCertificateFiles()
        {
            // Every file in the folder is passed, in the order the file system returns, with no
            // extension filter or recursion; a missing folder throws and fails the install.
            var certPath = AppDataLocator.GetFile(Vendor.MPS, "Certificates");
            _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(GetCertificateFiles)}]: certDir = {certPath}");

            return Directory.GetFiles(certPath);
        }
    }
}

/*
 * Defines the WCF message contracts and a ClientBase proxy for the site's MfpDeployment service.
 * Every request carries the setup-detail dictionary as its single body member. Every response
 * carries two ordered members: the call's status and the operation's own result.
 * MfpDeploymentClient passes each call, sync or Task-based, straight to a channel built from the
 * binding and address its caller supplies. The caller therefore chooses security and timeouts.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using mps.client.mfp.deployment.common.Implementation;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;

namespace Mps.Client.Mfp.CloudConnector.MfpDeployment
{
    // The messages of the site's MfpDeployment service (IMfpDeployment of Mps.Client.Mfp.Deployment), in the
    // generated client's style: each operation's setup details in, its response and out result back.

    [MessageContract(WrapperName = "PreRequisites", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class PreRequisitesRequest
    {
        /// <summary>
        /// The wrapper name, namespace and Order have to match the service's contract, or the
        /// service will not read the dictionary.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Dictionary<string, string> setupDetails;

        /// <summary>
        /// WCF creates message instances through this parameterless constructor when it
        /// deserializes them.
        /// </summary>
        public PreRequisitesRequest()
        {
        }

        public PreRequisitesRequest(Dictionary<string, string> setupDetails)
        {
            this.setupDetails = setupDetails;
        }
    }

    [MessageContract(WrapperName = "PreRequisitesResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class PreRequisitesResponse
    {
        /// <summary>
        /// Status comes at Order 0 and the check's details at Order 1. Callers read both to decide
        /// success.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public GetBooleanResponse PreRequisitesResult;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public CheckPrerequisitesResult checkPrerequisitesResult;
    }

    [MessageContract(WrapperName = "IsInstalled", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class IsInstalledRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Dictionary<string, string> setupDetails;

        public IsInstalledRequest()
        {
        }

        public IsInstalledRequest(Dictionary<string, string> setupDetails)
        {
            this.setupDetails = setupDetails;
        }
    }

    [MessageContract(WrapperName = "IsInstalledResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class IsInstalledResponse
    {
        /// <summary>
        /// IsInstalledResult reports whether the call worked. checkInstallResult holds the install
        /// flag and error text.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public GetBooleanResponse IsInstalledResult;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public CheckInstallResult checkInstallResult;
    }

    [MessageContract(WrapperName = "Install", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class InstallRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Dictionary<string, string> setupDetails;

        public InstallRequest()
        {
        }

        public InstallRequest(Dictionary<string, string> setupDetails)
        {
            this.setupDetails = setupDetails;
        }
    }

    [MessageContract(WrapperName = "InstallResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class InstallResponse
    {
        /// <summary>
        /// The two members differ only by case. InstallResult is the GenericResponse status, while
        /// installResult is the InstallResult outcome carrying IsInstalled and Error.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public GenericResponse InstallResult;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public InstallResult installResult;
    }

    [MessageContract(WrapperName = "Uninstall", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class UninstallRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Dictionary<string, string> setupDetails;

        public UninstallRequest()
        {
        }

        public UninstallRequest(Dictionary<string, string> setupDetails)
        {
            this.setupDetails = setupDetails;
        }
    }

    [MessageContract(WrapperName = "UninstallResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class UninstallResponse
    {
        /// <summary>
        /// Like the install response, UninstallResult is the status and uninstallResult holds
        /// IsUninstalled and Error.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public GenericResponse UninstallResult;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public UninstallResult uninstallResult;
    }

    public partial class MfpDeploymentClient : ClientBase<IMfpDeployment>, IMfpDeployment
    {
        /// <summary>
        /// There is no default constructor, so every client needs an explicit binding and address
        /// and never reads endpoint configuration.
        /// </summary>
        public MfpDeploymentClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Each operation passes straight through to Channel. Service faults and communication
        /// failures surface as exceptions from these calls.
        /// </summary>
        public PreRequisitesResponse PreRequisites(PreRequisitesRequest request) => Channel.PreRequisites(request);

        /// <summary>
        /// The Task-based variants use the same channel. SecurePrinterSoftwareProvisioning calls
        /// only the synchronous ones.
        /// </summary>
        public Task<PreRequisitesResponse> PreRequisitesAsync(PreRequisitesRequest request) => Channel.PreRequisitesAsync(request);

        public IsInstalledResponse IsInstalled(IsInstalledRequest request) => Channel.IsInstalled(request);

        public Task<IsInstalledResponse> IsInstalledAsync(IsInstalledRequest request) => Channel.IsInstalledAsync(request);

        public InstallResponse Install(InstallRequest request) => Channel.Install(request);

        public Task<InstallResponse> InstallAsync(InstallRequest request) => Channel.InstallAsync(request);

        public UninstallResponse Uninstall(UninstallRequest request) => Channel.Uninstall(request);

        public Task<UninstallResponse> UninstallAsync(UninstallRequest request) => Channel.UninstallAsync(request);
    }
}

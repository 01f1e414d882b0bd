/*
 * Declares the WCF service contract for device deployment: checking prerequisites, checking
 * installation, installing and uninstalling. Each operation takes the setup details as string
 * key-value pairs and returns a response object plus an out result.
 */
using System.Collections.Generic;
using System.ServiceModel;
using mps.client.mfp.deployment.common.Implementation;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Implementation;

namespace ElteLix.Mps.Client.Mfp.Deployment.Interface
{
    [ServiceContract]
    public interface IMfpDeployment
    {
        /// <summary>
        /// WCF carries out parameters back to the client as part of the reply message, alongside
        /// the return value.
        /// </summary>
        [OperationContract]
        GetBooleanResponse PreRequisites(IDictionary<string,string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult);

        [OperationContract]
        GetBooleanResponse IsInstalled(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult);

        [OperationContract]
        GenericResponse Install(IDictionary<string,string> setupDetails, out InstallResult installResult);
       
        [OperationContract]
        GenericResponse Uninstall(IDictionary<string,string> setupDetails, out UninstallResult uninstallResult);


    }
}

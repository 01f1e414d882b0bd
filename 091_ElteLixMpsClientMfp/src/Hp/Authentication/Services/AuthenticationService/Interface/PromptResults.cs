/*
 * Carries data between the authentication agent and the prompt-result provider. The Details
 * classes hold the outcome the service decided (result code, card id, session, user details), and
 * the provider turns them into the Get*Result wrappers, whose PrePromptResult or PostPromptResult
 * field is what the service returns to the device.
 */
using OXPd.Service.AuthenticationAgent;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using ElteLix.Mps.Client.Mfp.Commons.LdapClientWrapper.Interface;
using ElteLix.Mps.Client.Mfp.Interfaces;
namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Interface
{
    public class PrePromptResultDetails
    {
        /// <summary>
        /// The service sets this to the session user's card id, or to the literal "Not Set" when no
        /// user is known.
        /// </summary>
        public string CardId;
        public PrePromptResultCode PrePromptResultCode;
        public ISession Session;
        public GetUserDetailsResult UserDetailsResult;
        public ReleaseAllPrintJobsResult ReleaseAllPrintJobsResult;
    }

    public class GetPrePromptResult
    {
        /// <summary>
        /// The service returns only this field to the device; Success and ErrorMessage are not read
        /// by it.
        /// </summary>
        public PrePromptResult PrePromptResult;
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PostPromptResultDetails
    {
        /// <summary>
        /// As in the pre-prompt case, this holds the session user's card id, or "Not Set" on the
        /// Cancel and Error paths.
        /// </summary>
        public string CardId;
        public PostPromptResultCode PostPromptResultCode;
        public ISession Session;
        public GetUserDetailsResult UserDetailsResult;
        public ReleaseAllPrintJobsResult ReleaseAllPrintJobsResult;
    }

    public class GetPostPromptResult
    {
        public PostPromptResult PostPromptResult;
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}

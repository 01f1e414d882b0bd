/*
 * Implements the device authentication agent callbacks on top of a per-device session stored in
 * AbacusWebEnvironment and looked up by server context id. The pre-prompt step stamps the session
 * with the authentication context id, drops a user whose login has timed out, and either reports
 * that user as signed in or asks the caller to go to its prompt. The post-prompt step reads the
 * same session again and succeeds only if a user is present and the stamped id matches, so the
 * pre-prompt call must come first for the same context. Sign-out clears the session and writes it
 * back. Exceptions in all three callbacks are logged and are not rethrown.
 */
using System;
using AbacusSessionManager;
using OXPd.Domain.Security;
using OXPd.Service.AuthenticationAgent;
using MirrorPlus.FrameWork.LogManagement;

#pragma warning disable 1591

namespace Abacus.HP.AgentServices
{
    public class AuthenticationAgentService : OXPd.Service.AuthenticationAgent.IAuthenticationAgentService
    {
        /// <summary>
        /// Decides whether the caller can skip its prompt because the device session already holds
        /// a user whose login is still valid.
        /// </summary>
        public PrePromptResult GetPrePromptResult(string authenticationContextId,
                                                  string languageCode,
                                                  string serverContextId)
        {
            string sLogMsg = string.Format("authenticationContextId={0}, languageCode={1}, serverContextId={2}",
                                                authenticationContextId, 
                                                languageCode, 
                                                serverContextId);
            LogManager.Trace(sLogMsg);

            PrePromptResult result = new PrePromptResult();
            try
            {
                AbacusSharpSession sess;

                LogManager.Trace("Checking HP device in AbacusWebEnvironment.Instance.GetDeviceFromSession(serverContextId)");
                // A null session means no device session could be obtained for this server
                // context, so Error is returned and no state is changed.
                sess = HPHelper.EnsureDeviceSession(serverContextId);
                if (sess == null)
                {
                    LogManager.Trace("HPHelper.EnsureDevice Failed for server context = " + serverContextId);

                    result.resultCode = PrePromptResultCode.Error;
                    return result;
                }
                else
                {
                    // This stamp is what GetPostPromptResult later compares against its own
                    // authenticationContextId.
                    sess.SessionID = authenticationContextId;

                    // For example, with a 300-second timeout and 301 seconds since login, the user
                    // is cleared and the flow falls through to ProceedToPrompt.
                    if (sess.SecondsElapsedSinceLogin() > HPHelper.HPLoginTimeoutInSecond())
                    {
                        sess.User = null;
                        // The cleared user is written back so that later lookups of this server
                        // context see the logged-out state.
                        AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(sess);
                    }

                    if (sess.User != null)
                    {
                        // Reuses the existing login: the user ID fills the display, full and user
                        // names, and the app access point to auto-launch comes from HPHelper.
                        AuthenticationInfo info = new AuthenticationInfo();

                        info.authenticatedUserInfo = new AuthenticatedUserInfo();
                        info.authenticatedUserInfo.authenticationType = AuthenticationType.Custom;
                        info.authenticatedUserInfo.displayName = sess.User.ID;
                        info.authenticatedUserInfo.emailAddress = null;
                        info.authenticatedUserInfo.fullyQualifiedUserName = sess.User.ID;
                        info.authenticatedUserInfo.userName = sess.User.ID;

                        info.userOverrides = null;
                        info.userPreferences = new UserPreferences();
                        info.userPreferences.autoLaunchAppAccessPointId = HPHelper.UIConfigurationAgentRecordID();
                        info.userPreferences.languageCode = "en-US";

                        result.authenticationInfo = info;
                        result.resultCode = PrePromptResultCode.Success;
                        return result;
                    }
                    else
                    {
                        // No valid user, so the caller is told to proceed to its prompt step.
                        result.authenticationInfo = null;
                        result.resultCode = PrePromptResultCode.ProceedToPrompt;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported as Error with a generic message through the return after
                // the catch.
                LogManager.Trace("GetPrePromptResult : Service agent failed to process", ex);

                result.resultCode = PrePromptResultCode.Error;
                result.failureMessage = "Unexpected error";
            }

            return result;
        }

        /// <summary>
        /// Confirms the user after the prompt by checking the same device session that
        /// GetPrePromptResult stamped.
        /// </summary>
        public PostPromptResult GetPostPromptResult(string authenticationContextId,
                                                    string languageCode,
                                                    string serverContextId)
        {
            string sLogMsg = string.Format("authenticationContextId={0}, languageCode={1}, serverContextId={2}",
                                            authenticationContextId,
                                            languageCode,
                                            serverContextId);
            LogManager.Trace("GetPostPromptResult -> " + sLogMsg);

            PostPromptResult result = new PostPromptResult();

            result.authenticationInfo = null;
            try
            {
                AbacusSharpSession sess;

                // Unlike the pre-prompt step, this only reads the stored session, so a missing
                // session fails here instead of being created.
                sess = (AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(serverContextId);
                // The failure message carries the logged ids to help trace which context had no
                // usable session.
                if (sess == null || sess.User == null || sess.SessionID == null)
                {
                    result.resultCode = PostPromptResultCode.Failure;
                    result.failureMessage = "Failed: " + sLogMsg;
                    return result;
                }

                // This rejects a different authentication context, for example when the pre-prompt
                // stamped "A" and this call arrives with "B".
                if (sess.SessionID != authenticationContextId)
                {
                    result.resultCode = PostPromptResultCode.Failure;
                    result.failureMessage = "Different user session";
                    return result;
                }

                if (sess.User == null)
                {
                    result.resultCode = PostPromptResultCode.Failure;
                    result.failureMessage = "Invalid user";
                    return result;
                }

                result.resultCode = PostPromptResultCode.Success;
                result.authenticationInfo = new AuthenticationInfo();
                {
                    result.authenticationInfo.authenticatedUserInfo = new AuthenticatedUserInfo();
                    result.authenticationInfo.authenticatedUserInfo.fullyQualifiedUserName = sess.User.ID;
                    result.authenticationInfo.authenticatedUserInfo.userName = sess.User.ID;
                    // The display name here comes from FirstName, while the pre-prompt path uses
                    // the ID and also sets user preferences.
                    result.authenticationInfo.authenticatedUserInfo.displayName = sess.User.FirstName;
                    result.authenticationInfo.authenticatedUserInfo.authenticationType = AuthenticationType.Custom;
                }

                LogManager.Trace("GetPostPromptResult -> User validated : " + sess.User.ID);

                return result;
            }
            catch (Exception ex)
            {
                // The exception is logged and reported as a Failure result, so the caller still
                // gets a normal return value.
                LogManager.Trace("", ex);
                result.resultCode = PostPromptResultCode.Failure;
                result.failureMessage = "Unhandled error";
                return result;
            }
        }

        /// <summary>
        /// Clears the user from the device session when the caller reports a sign-out.
        /// </summary>
        public void SignOutNotification(string authenticationContextId,
                                string serverContextId)
        {
            try
            {
                string sLogMsg = String.Format("SignOutNotification invoked -> authenticationContextId={0}, serverContextId={1}",
                    authenticationContextId, serverContextId);
                LogManager.Trace(sLogMsg);

                AbacusSharpSession session = (AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(serverContextId);
                if (session != null)
                {
                    // With no user left, a later GetPostPromptResult fails on the null-user check,
                    // and a later GetPrePromptResult returns ProceedToPrompt.
                    session.SessionID = "";
                    session.User = null;
                    session.CardData = string.Empty;

                    // The cleared session must be stored back so that other callbacks for this
                    // server context see it.
                    AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(session);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed because this notification has no result to
                // report.
                LogManager.Trace("SignOutNotification failed ->", ex);
            }
        }
    }
}

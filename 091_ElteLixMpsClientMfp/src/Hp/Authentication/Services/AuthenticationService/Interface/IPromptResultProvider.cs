namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Interface
{
    /// <summary>
    /// Interface for the PromptResultProvider Class
    /// </summary>
    public interface IPromptResultProvider
    {
        /// <summary>
        /// Constructs the PrePromptResult.
        /// </summary>
        /// <param name="prePromptResultDetails">PrePrompt Result Details needed to construct.</param>
        /// <param name="serverContextId">Server context id.</param>
        /// <param name="getPrePromptResult">Constructed PrePromptResult.</param>
        /// <returns>true if success; false if TerminateCurrentMethodExecutionException is thrown.</returns>
        bool ConstructPrePromptResult(PrePromptResultDetails prePromptResultDetails, string serverContextId, out GetPrePromptResult getPrePromptResult);

        /// <summary>
        /// Constructs the Post PromptResult.
        /// </summary>
        /// <param name="postPromptResultDetails">PostPrompt Result Details neede to construct.</param>
        /// <param name="getPostPromptResult">Constructed PostPromptResult.</param>
        /// <returns>true if success; false if TerminateCurrentMethodExecutionException is thrown.</returns>
        bool ConstructPostPromptResult(PostPromptResultDetails postPromptResultDetails, out GetPostPromptResult getPostPromptResult);
    }
}

namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Interface
{
    /// <summary>What releasing all of the user's print jobs at sign-in gave; the device shows it as the pre-prompt's message.</summary>
    public class ReleaseAllPrintJobsResult
    {
        public string PrintActionResult { get; set; }
    }
}

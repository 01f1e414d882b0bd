namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Enums
{
    /// <summary>
    /// Members have implicit values starting at zero, so Copy is the default that a failed
    /// Enum.TryParse yields; keep Copy first or change the parsing.
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// Copy Job
        /// </summary>
        Copy,

        /// <summary>
        /// Scan Job
        /// </summary>
        Scan,

        /// <summary>
        /// Print Job
        /// </summary>
        Print,

        /// <summary>
        /// Fax Send job
        /// </summary>
        FaxSend,

        /// <summary>
        /// Fax Receive Job
        /// </summary>
        FaxReceive,

        /// <summary>
        /// Staple Job
        /// </summary>
        Staple
    }
}

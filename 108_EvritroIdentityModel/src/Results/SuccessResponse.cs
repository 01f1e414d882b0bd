using IdentityModel.Client;

namespace Evritro.IdentityModel.Results
{
    /// <summary>
    /// Signifies success.
    /// </summary>
    public class SuccessResponse : Response
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SuccessResponse"/> class.
        /// </summary>
        public SuccessResponse()
            : base("{}")
        {
        }
    }
}

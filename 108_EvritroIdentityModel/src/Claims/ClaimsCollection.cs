using System.Collections.Generic;
using System.Security.Claims;

namespace Evritro.IdentityModel.Claims
{
    /// <summary>Claims a token request adds about the subject, e.g. a card to link to the user.</summary>
    public class ClaimsCollection : List<Claim>
    {
    }
}

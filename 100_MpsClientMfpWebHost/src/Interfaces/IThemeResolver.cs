/*
 * Looks up a customer's Theme asynchronously by customer id.
 */
using System;
using System.Threading.Tasks;
using Mps.Client.Mfp.WebHost.Implementation;

namespace Mps.Client.Mfp.WebHost.Interfaces
{
    public interface IThemeResolver
    {
        Task<Theme> GetThemeAsync (Guid customerId);
    }
}

using Evritro.Core.CustomerContext.Interfaces;
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ICustomerContextHelper
    {
        /// <summary>
        /// String overloads take the customer id as text; callers supply asset and user ids only in
        /// the three-argument forms.
        /// </summary>
        ICustomerContext BeginCustomerContext(Guid customerId);
        ICustomerContext BeginCustomerContext(string customerId);
        ICustomerContext BeginCustomerContext(Guid customerId, string assetId, string userId);
        ICustomerContext BeginCustomerContext(string customerId, string assetId, string userId);

        /// <summary>Makes the customer the current one for the rest of the call.</summary>
        void SetCustomerInfo(Guid customerId);
    }
}

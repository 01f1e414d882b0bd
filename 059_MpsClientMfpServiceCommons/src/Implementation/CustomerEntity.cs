/*
 * Models a customer by its GUID, with an optional device and user id, checks such ids, and opens
 * customer contexts for them. The helper never builds the entity itself. It calls the injected
 * factory delegate with the GUID, device and user ids, then hands the result to the context
 * factory. The string overloads parse first, so a malformed id throws before any context is
 * created.
 */
using System;
using Evritro.Core.CustomerContext.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    /// <summary>A customer by id, with the device and user the work is done for where known.</summary>
    public class CustomerEntity : ICustomerEntity
    {
        public CustomerEntity(Guid customerId) : this(customerId, null, null)
        {
        }

        public CustomerEntity(Guid customerId, string assetId, string userId)
        {
            // Stored in the default hyphenated GUID form, which the validator can parse back.
            Id = customerId.ToString();
            AssetId = assetId;
            UserId = userId;
        }

        public string Id { get; }
        public string AssetId { get; }
        public string UserId { get; }
    }

    /// <summary>A customer is valid when its id is a GUID other than the empty one.</summary>
    public class CustomerEntityValidator : ICustomerValidator
    {
        public bool IsValid(ICustomerEntity customer)
        {
            // Rejects null, any id that is not a GUID, and Guid.Empty.
            return customer != null && Guid.TryParse(customer.Id, out var id) && id != Guid.Empty;
        }
    }

    public class CustomerContextHelper : Interfaces.ICustomerContextHelper
    {
        private readonly ICustomerContextFactory _factory;
        private readonly Func<Guid, string, string, ICustomerEntity> _customerFactory;

        public CustomerContextHelper(ICustomerContextFactory factory, Func<Guid, string, string, ICustomerEntity> customerFactory)
        {
            _factory = factory;
            _customerFactory = customerFactory;
        }

        public ICustomerContext BeginCustomerContext(Guid customerId) => BeginCustomerContext(customerId, null, null);

        public ICustomerContext BeginCustomerContext(string customerId) => BeginCustomerContext(customerId, null, null);

        public ICustomerContext BeginCustomerContext(Guid customerId, string assetId, string userId) =>
            _factory.Create(_customerFactory(customerId, assetId, userId), false);

        public ICustomerContext BeginCustomerContext(string customerId, string assetId, string userId) =>
            BeginCustomerContext(Guid.Parse(customerId), assetId, userId);

        /// <summary>
        /// Makes the same call as the three-argument overload, but passes true as the second
        /// argument and discards the returned context.
        /// </summary>
        public void SetCustomerInfo(Guid customerId) => _factory.Create(_customerFactory(customerId, null, null), true);
    }
}

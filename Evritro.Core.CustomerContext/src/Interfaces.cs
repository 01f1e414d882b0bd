using System;

namespace Evritro.Core.CustomerContext.Interfaces
{
    /// <summary>A customer (tenant) the current work is done for.</summary>
    public interface ICustomerEntity
    {
        string Id { get; }
    }

    /// <summary>The customer of the running code path; disposing it ends it and restores the one before.</summary>
    public interface ICustomerContext : IDisposable
    {
        ICustomerEntity Customer { get; }
    }

    /// <summary>Gives the customer context of the current logical call (async flow), or null.</summary>
    public interface ICustomerContextAccessor
    {
        ICustomerContext Context { get; }
    }

    public interface ICustomerContextFactory
    {
        /// <summary>Begins a customer context; with skipValidation the customer is not checked.</summary>
        ICustomerContext Create(ICustomerEntity customer, bool skipValidation);
    }

    public interface ICustomerContextConfiguration
    {
        ICustomerEntity DefaultCustomer { get; }
        bool Enabled { get; }
    }

    public interface ICustomerValidator
    {
        bool IsValid(ICustomerEntity customer);
    }
}

/*
 * Tracks which customer the current asynchronous call flow works for.
 * CustomerContextFactory.Create picks the customer: the default one when contexts are disabled,
 * and a validated one otherwise. The new CustomerContext makes itself current on the shared
 * accessor and remembers the context before it; disposing it restores that one. Nested contexts
 * come back in order only when they are disposed in reverse order.
 */
using System;
using System.Threading;
using Evritro.Core.CustomerContext.Interfaces;

namespace Evritro.Core.CustomerContext.Implementation
{
    public class Customer : ICustomerEntity
    {
        public Customer(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class CustomerConfiguration : ICustomerContextConfiguration
    {
        public ICustomerEntity DefaultCustomer { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>Holds the current customer context per logical call flow.</summary>
    public class CustomerContextAccessor : ICustomerContextAccessor
    {
        /// <summary>
        /// A value set here flows into async calls started afterwards, but a change made inside
        /// such a call does not flow back to the caller.
        /// </summary>
        private readonly AsyncLocal<ICustomerContext> _current = new AsyncLocal<ICustomerContext>();

        public ICustomerContext Context
        {
            get => _current.Value;
            internal set => _current.Value = value;
        }
    }

    /// <summary>
    /// Begins customer contexts. When customer contexts are disabled by configuration, every
    /// context carries the default customer.
    /// </summary>
    public class CustomerContextFactory : ICustomerContextFactory
    {
        private readonly CustomerContextAccessor _accessor;
        private readonly ICustomerContextConfiguration _configuration;
        private readonly ICustomerValidator _validator;

        public CustomerContextFactory(ICustomerContextAccessor accessor, ICustomerContextConfiguration configuration,
            ICustomerValidator validator)
        {
            // The cast needs the concrete CustomerContextAccessor, whose setter is internal; any
            // other ICustomerContextAccessor fails with InvalidCastException.
            _accessor = (CustomerContextAccessor)accessor;
            _configuration = configuration;
            _validator = validator;
        }

        public ICustomerContext Create(ICustomerEntity customer, bool skipValidation)
        {
            // When contexts are disabled, the given customer and skipValidation are ignored and no
            // validation runs.
            if (!_configuration.Enabled)
                customer = _configuration.DefaultCustomer;
            else if (!skipValidation && !_validator.IsValid(customer))
                throw new ArgumentException($"Customer '{customer?.Id}' is not valid.", nameof(customer));

            return new CustomerContext(_accessor, customer);
        }

        private sealed class CustomerContext : ICustomerContext
        {
            private readonly CustomerContextAccessor _accessor;
            private readonly ICustomerContext _previous;

            public CustomerContext(CustomerContextAccessor accessor, ICustomerEntity customer)
            {
                _accessor = accessor;
                Customer = customer;
                _previous = accessor.Context;
                accessor.Context = this;
            }

            public ICustomerEntity Customer { get; }

            public void Dispose()
            {
                // Restores the previous context only while this one is still current; if an inner
                // context is still open, disposing the outer one leaves the inner one in place.
                if (_accessor.Context == this)
                    _accessor.Context = _previous;
            }
        }
    }
}

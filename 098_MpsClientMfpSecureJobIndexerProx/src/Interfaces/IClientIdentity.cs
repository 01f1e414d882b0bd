namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    using System;

    /// <summary>
    /// Identifies the device and its customer to the secure job services; both identifiers are
    /// settable, so a caller can fill them in after construction.
    /// </summary>
    public interface IClientIdentity
    {
        /// <summary>
        /// Gets or sets the customer identifier.
        /// </summary>
        /// <value>
        /// The customer identifier.
        /// </value>
        Guid CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        Guid MachineId { get; set; }

        /// <summary>
        /// Builds an authorization value from the given tag bytes; the rule that turns the tag into
        /// the string is up to the implementation.
        /// </summary>
        string GetAuthorization(byte[] tag);
    }
}

/*
 * Customer and machine ids plus an authorization string built from a byte tag.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IClientIdentity
    {
        Guid CustomerId { get; set; }
        Guid MachineId { get; set; }
        string GetAuthorization(byte[] tag);
    }
}

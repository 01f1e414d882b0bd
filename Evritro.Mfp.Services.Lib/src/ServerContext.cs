/*
 * Turns the customer and asset ids that a device keeps as its server context into one string and
 * back. TryDeserialize accepts only strings with exactly the two parts Serialize writes.
 */
using System;
using Evritro.Mfp.Services.Lib.Hp.Interfaces.ServerContext;

namespace Evritro.Mfp.Services.Lib.Hp.Interfaces.ServerContext
{
    /// <summary>The ids an HP device hands back as its server context: customer and asset.</summary>
    public interface IServerContextId
    {
        Guid CustomerId { get; set; }
        Guid AssetId { get; set; }
    }

    public interface IServerContextIdSerializer
    {
        string Serialize(IServerContextId id);
        bool TryDeserialize(string value, out IServerContextId id);
    }
}

namespace Evritro.Mfp.Services.Lib.Hp.ServerContext
{
    public class ServerContextId : IServerContextId
    {
        public Guid CustomerId { get; set; }
        public Guid AssetId { get; set; }
    }

    /// <summary>Writes a server context as "customerId#assetId".</summary>
    public class ServerContextIdSerializer : IServerContextIdSerializer
    {
        /// <summary>
        /// Guids print in the default hyphenated form, so the result is 36 characters, then '#',
        /// then 36 characters.
        /// </summary>
        public string Serialize(IServerContextId id) => $"{id.CustomerId}#{id.AssetId}";

        public bool TryDeserialize(string value, out IServerContextId id)
        {
            id = null;
            // A null value gives null parts and false, and "a#b#c" gives three parts and false.
            // Either part failing Guid.TryParse also gives false, with id left null.
            var parts = value?.Split('#');
            if (parts == null || parts.Length != 2 || !Guid.TryParse(parts[0], out var customerId) ||
                !Guid.TryParse(parts[1], out var assetId))
                return false;
            id = new ServerContextId { CustomerId = customerId, AssetId = assetId };
            return true;
        }
    }
}

/*
 * Serializes claims through Newtonsoft.Json as plain type and value pairs and rebuilds them with
 * the two-argument Claim constructor, so issuer, value type and properties do not survive a round
 * trip.
 */
using Newtonsoft.Json;
using System;
using System.Security.Claims;

namespace Evritro.IdentityModel.Internals
{
    internal class ClaimConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(Claim) == objectType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var lite = serializer.Deserialize<ClaimLite>(reader);
            var claim = new Claim(lite.Type, lite.Value);
            return claim;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var claim = (Claim)value;
            var lite = new ClaimLite { Type = claim.Type, Value = claim.Value };
            serializer.Serialize(writer, lite);
        }
    }

    /// <summary>
    /// Carrier object whose two properties form the JSON shape of each cached claim.
    /// </summary>
    internal class ClaimLite
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}

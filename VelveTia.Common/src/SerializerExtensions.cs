using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace VelveTia.Common
{
    /// <summary>Objects as JSON text; the rest of Utility.</summary>
    public static partial class Utility
    {
        /// <summary>The object as JSON text.</summary>
        public static string GetSerializerJson<T>(this T obj)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}

using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Evritro.DataProtection.Seralization
{
    /// <summary>Reads a protected value.</summary>
    public interface IProtectedReader<T>
    {
        Task<T> Read();
    }

    /// <summary>Reads the value once and hands out that copy afterwards.</summary>
    public class ProtectedReaderCache<T> : IProtectedReader<T>
    {
        private readonly Lazy<Task<T>> _value;

        public ProtectedReaderCache(IProtectedReader<T> reader)
        {
            _value = new Lazy<Task<T>>(reader.Read);
        }

        public Task<T> Read() => _value.Value;
    }

    /// <summary>
    /// A data-contract object kept as base64 text of its JSON, protected with the data protection
    /// API (DPAPI) for the given scope and entropy.
    /// </summary>
    public class JsonObjectProtector<T>
    {
        public string Protect(T value, byte[] entropy, DataProtectionScope scope)
        {
            using (var json = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(json, value);
                return Convert.ToBase64String(ProtectedData.Protect(json.ToArray(), entropy, scope));
            }
        }

        public T Unprotect(string protectedText, byte[] entropy, DataProtectionScope scope)
        {
            var json = ProtectedData.Unprotect(Convert.FromBase64String(protectedText.Trim()), entropy, scope);
            using (var stream = new MemoryStream(json))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}

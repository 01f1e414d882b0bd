/*
 * Base for storing one object per identifier in the assembly's machine-wide isolated storage.
 * Store turns the object into JSON, encrypts it with the Windows data protection API for the local
 * machine, and overwrites the file. Fetch reverses each step, and Purge deletes the file. Any
 * process of this assembly on the same machine can read the value back.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    /// <summary>
    /// Keeps one value in the machine's isolated storage, JSON-serialized and protected with the
    /// data protection API for the local machine. The identifier names the storage file.
    /// </summary>
    public abstract class SecureStorage<T> where T : class
    {
        private static readonly JsonSerializerSettings SerializerSettings =
            new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

        private readonly string _fileName;

        protected SecureStorage(string identifier)
        {
            // Example: the identifier settings gives the file settings.dat.
            _fileName = identifier + ".dat";
        }

        public virtual void Store(T value)
        {
            var data = ProtectedData.Protect(
                Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, SerializerSettings)), null,
                DataProtectionScope.LocalMachine);
            using (var store = OpenStore())
            using (var stream = new IsolatedStorageFileStream(_fileName, FileMode.Create, store))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public virtual T Fetch()
        {
            using (var store = OpenStore())
            {
                // A missing file gives null rather than an exception. A file written on another
                // machine fails to decrypt and throws.
                if (!store.FileExists(_fileName))
                    return null;
                using (var stream = new IsolatedStorageFileStream(_fileName, FileMode.Open, store))
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    var json = Encoding.UTF8.GetString(
                        ProtectedData.Unprotect(buffer.ToArray(), null, DataProtectionScope.LocalMachine));
                    return JsonConvert.DeserializeObject<T>(json, SerializerSettings);
                }
            }
        }

        public virtual void Purge()
        {
            using (var store = OpenStore())
            {
                if (store.FileExists(_fileName))
                    store.DeleteFile(_fileName);
            }
        }

        private static IsolatedStorageFile OpenStore() => IsolatedStorageFile.GetMachineStoreForAssembly();
    }
}

/*
 * Loads customer keys and signs with them. The builder gathers fields, and Build copies them into
 * a new key. Readers read UTF-8 JSON, unprotect it with the configured scope and the fixed
 * entropy, then map the registration onto a key. Subclasses return a fixed key or read from a
 * buffered stream. The extension methods sign and verify with RSA, and each call loads the key's
 * XML into a fresh provider.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Evritro.DataProtection.Seralization;
using ElteLix.ManagedPrintServices.Client.Agent.Common.Integration;

namespace Evritro.DataProtection
{
	public class MfpCustomerKeyBuilder
	{
		/// <summary>
		/// A scratch instance that is never returned; Build copies it, so later setter calls leave
		/// keys already built unchanged.
		/// </summary>
		private readonly MfpCustomerKey _customerKey = new MfpCustomerKey();

		public MfpCustomerKeyBuilder ClientId(string clientId)
		{
			_customerKey.ClientId = clientId;
			return this;
		}

		public MfpCustomerKeyBuilder CustomerId(string customerId)
		{
			_customerKey.CustomerId = customerId;
			return this;
		}

		public MfpCustomerKeyBuilder PrivateRsaKey(string privateRsaKey)
		{
			_customerKey.PrivateRsaKey = privateRsaKey;
			return this;
		}

		public MfpCustomerKeyBuilder SiteKey(string siteKey)
		{
			_customerKey.SiteKey = siteKey;
			return this;
		}

		public MfpCustomerKey Build()
		{
			return new MfpCustomerKey()
			{
				ClientId = _customerKey.ClientId,
				CustomerId = _customerKey.CustomerId,
				PrivateRsaKey = _customerKey.PrivateRsaKey,
				SiteKey = _customerKey.SiteKey
			};
		}
	}

	public class MfpCustomerKeyCache : ProtectedReaderCache<MfpCustomerKey>
	{
		public MfpCustomerKeyCache(IProtectedReader<MfpCustomerKey> reader) : base(reader)
		{
		}
	}

	public class MfpCustomerKeyReader : IProtectedReader<MfpCustomerKey>
	{
		/// <summary>
		/// Evaluated on each access, so a changed environment variable takes effect on the next
		/// read. DefaultScope is a mutable static, so changing it affects every reader.
		/// </summary>
		internal static DataProtectionScope Scope => Internals.GetDpapiScope(DefaultScope);
		internal static DataProtectionScope DefaultScope = DataProtectionScope.LocalMachine;

		private readonly string _path;

		public MfpCustomerKeyReader(string path)
		{
			_path = path;
		}

		/// <summary>
		/// Leaves _path null, so the base Read throws; the subclasses that use this constructor
		/// override Read.
		/// </summary>
		public MfpCustomerKeyReader()
		{
			// Intentionally left empty
		}

		public virtual async Task<MfpCustomerKey> Read()
		{
			if (string.IsNullOrWhiteSpace(_path))
			{
				throw new InvalidOperationException("Source file not defined.");
			}

			// The file stays open until the stream overload finishes, then it is disposed.
			using (var stream = File.OpenRead(_path))
			{
				return await Read(stream);
			}
		}

		internal async Task<MfpCustomerKey> Read(Stream source)
		{
			// leaveOpen is true so the caller's stream survives, which lets the buffered subclass
			// rewind and read it again. A byte-order mark overrides UTF-8.
			using (var stream = new StreamReader(source, Encoding.UTF8, true, 1024, true))
			{
				var json = await stream.ReadToEndAsync();

				var registration = new JsonObjectProtector<MfpClientIntegration.Registration>().Unprotect(json, Internals.CustomerKeyEntropy, Scope);

				var key = new MfpCustomerKey()
				{
					CustomerId = registration.CustomerId,
					ClientId = registration.ClientId,
					PrivateRsaKey = registration.PrivateRsaKey,
					SiteKey = registration.SiteKey
				};

				return key;
			}
		}
	}

	public static class MfpCustomerKeyExtensions
	{
		public static MfpCustomerKeyReader ToMfpCustomerKeyReader(this Stream source)
		{
			return new MfpCustomerKeyStreamReader(source);
		}

		/// <summary>
		/// The message is signed as UTF-8 bytes and the signature is returned as Base64; for
		/// example, "abc" signs the bytes 61 62 63.
		/// </summary>
		public static string SignData(this MfpCustomerKey key, object halg, string message)
		{
			return Convert.ToBase64String(key.SignData(halg, Encoding.UTF8.GetBytes(message)));
		}

		public static byte[] SignData(this MfpCustomerKey key, object halg, byte[] data)
		{
			using (var csp = new RSACryptoServiceProvider())
			{
				csp.FromXmlString(key.PrivateRsaKey);
				return csp.SignData(data, halg);
			}
		}

		public static bool VerifyData(this MfpCustomerKey key, object halg, string message, string signature)
		{
			// An invalid Base64 signature throws FormatException before any verification.
			return key.VerifyData(halg, Encoding.UTF8.GetBytes(message), Convert.FromBase64String(signature));
		}

		public static bool VerifyData(this MfpCustomerKey key, object halg, string message, byte[] signature)
		{
			return key.VerifyData(halg, Encoding.UTF8.GetBytes(message), signature);
		}

		public static bool VerifyData(this MfpCustomerKey key, object halg, byte[] data, byte[] signature)
		{
			using (var csp = new RSACryptoServiceProvider())
			{
				// Only the public half of the stored private key is imported for verification.
				csp.ImportParameters(key.ExportPublicKey());
				return csp.VerifyData(data, halg, signature);
			}
		}

		internal static RSAParameters ExportPrivateKey(this MfpCustomerKey key)
		{
			using (var rsaProvider = new RSACryptoServiceProvider())
			{
				rsaProvider.FromXmlString(key.PrivateRsaKey);
				return rsaProvider.ExportParameters(true);
			}
		}

		internal static RSAParameters ExportPublicKey(this MfpCustomerKey key)
		{
			using (var rsaProvider = new RSACryptoServiceProvider())
			{
				rsaProvider.FromXmlString(key.PrivateRsaKey);
				return rsaProvider.ExportParameters(false);
			}
		}
	}

	/// <summary>
	/// Returns the key it was given without touching any file or stream.
	/// </summary>
	public class MfpCustomerKeyStaticReader : MfpCustomerKeyReader
	{
		public MfpCustomerKeyStaticReader(MfpCustomerKey customerKey)
		{
			MfpCustomerKey = customerKey;
		}

		public MfpCustomerKey MfpCustomerKey { get; }

		public override Task<MfpCustomerKey> Read()
		{
			return Task.FromResult(MfpCustomerKey);
		}
	}

	/// <summary>
	/// Buffers a stream once so the key can be read from it repeatedly.
	/// </summary>
	public class MfpCustomerKeyStreamReader : MfpCustomerKeyReader
	{
		private readonly MemoryStream _source;

		public MfpCustomerKeyStreamReader(Stream source)
		{
			_source = new MemoryStream();
			// The whole stream is copied from its current position at construction; the source is
			// advanced but not disposed.
			source.CopyTo(_source);
		}

		public override async Task<MfpCustomerKey> Read()
		{
			// The lock serializes rewinding and reading the shared buffer. Because await is not
			// allowed inside a lock, the result is waited on synchronously, so the returned task
			// is already complete.
			lock (_source)
			{
				_source.Position = 0;
				return Read(_source).ConfigureAwait(false).GetAwaiter().GetResult();
			}
		}
	}
}

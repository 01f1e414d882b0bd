/*
 * Holds one customer's identifiers and XML-encoded RSA private key, with internal setters that
 * leave filling it to the builder and reader.
 */
namespace Evritro.DataProtection
{
	public class MfpCustomerKey
	{
		public virtual string CustomerId { get; internal set; }

		public virtual string ClientId { get; internal set; }

		public virtual string SiteKey { get; internal set; }

		public virtual string PrivateRsaKey { get; internal set; }
	}
}

/*
 * Certificate validation callback, matching the RemoteCertificateValidationCallback signature,
 * that returns true for any certificate, chain or policy errors it receives.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Mps.Client.Mfp.Obrefen.Utils.TlsHack
{
	public class RemoteCertificateValidate
	{
		public static bool All(
			object sender,
			X509Certificate certificate,
			X509Chain chain,
			SslPolicyErrors sslPolicyErrors)
		{
			return true;
		}
	}
}

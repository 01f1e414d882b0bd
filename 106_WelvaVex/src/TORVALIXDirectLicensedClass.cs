/*
 * Base class whose constructor asks LicenseManager to validate it through the provider named in
 * its LicenseProvider attribute, keeping the returned license until Dispose releases it.
 */
using System;
using System.ComponentModel;
using WelvaVex.Licensing;

namespace WelvaVex
{
	/// <summary>
	/// Base class that validates its license when it is created
	/// </summary>
	[LicenseProvider( typeof( TORVALIXDirectLicenseProvider ) )]
	public class TORVALIXDirectLicensedClass : IDisposable
	{
		private TORVALIXDirectLicenseProvider.TORVALIXDirectLicense license = null;
		/// <summary>
		/// Initializes a new instance of the TORVALIXDirectLicensedClass class
		/// </summary>
		public TORVALIXDirectLicensedClass()
		{
			// Validate throws LicenseException when the provider returns null, so a constructed
			// instance always holds a license; the base type is always passed, so subclasses share
			// this check.
			license = ( TORVALIXDirectLicenseProvider.TORVALIXDirectLicense )LicenseManager.Validate( typeof( TORVALIXDirectLicensedClass ), this );
		}
		/// <summary>
		/// Return the License
		/// </summary>
		/// <returns></returns>
		public TORVALIXDirectLicenseProvider.TORVALIXDirectLicense GetLicenseKey()
		{
			return license;
		}
		#region IDisposable Members
		/// <summary>
		/// Dispose Class
		/// </summary>
		public void Dispose()
		{
			if ( license != null )
			{
				license.Dispose();
				// Clearing the field makes repeated Dispose calls harmless and makes GetLicenseKey
				// return null afterward.
				license = null;
			}
		}
		#endregion
	}
}

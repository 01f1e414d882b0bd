/*
 * Supplies licenses through the System.ComponentModel licensing framework, either from a key the
 * license context has already saved or from an XML license file. At runtime, GetLicense uses the
 * saved key when one exists. Otherwise it looks for the file under the web application's physical
 * path, then in its bin folder, then beside the licensed type's assembly. The file's VendorKey
 * element goes through IsKeyValid, and the whole XML becomes a nested TORVALIXDirectLicense. That
 * XML is then saved into the context, so later calls take the saved-key path. The nested license
 * parses the same XML again to expose the key, vendor name and phone.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Xml;

namespace WelvaVex.Licensing
{
	/// <summary>
	/// Providing a Licensing manager to the TORVALIX.Direct application
	/// </summary>
	public sealed class TORVALIXDirectLicenseProvider : LicenseProvider
	{
		#region Private Members
		/// <summary>
		/// Element names looked up in the license XML, each taking the first match; GetLicense
		/// reads only VendorKey, while the nested license reads all three.
		/// </summary>
		const string __VENDOR_KEY = "VendorKey";
		const string __VENDOR_NAME = "Name";
		const string __VENDOR_PHONE = "Phone";
		/// <summary>
		/// File name searched for in every candidate directory.
		/// </summary>
		const string __LICENSE_FILENAME = "TORVALIX.DIRECT.LIC";
		#endregion

		internal bool IsKeyValid( string key, Type type )
		{
			// Hack. Avoiding Exception because in initial deploy
			bool result = true;
			return result;
		}


		/// <summary>
		/// Gets a license from a given type
		/// </summary>
		/// <param name="context"></param>
		/// <param name="type"></param>
		/// <param name="instance"></param>
		/// <param name="allowExceptions"></param>
		/// <returns></returns>
		public override System.ComponentModel.License GetLicense( System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions )
		{
			// Stays null unless a key passes IsKeyValid, so a null return means no license when
			// exceptions are disallowed.
			TORVALIXDirectLicense license = null;
			if ( context == null )
				throw new ApplicationException( "Not Valid License. Please contact the Administrator." );

			// The saved key is the full license XML stored by SetSavedLicenseKey below, so it can
			// go straight to the nested license constructor.
			if ( context.UsageMode == LicenseUsageMode.Runtime && context.GetSavedLicenseKey( type, null ) != null )
			{

				string savedlicense = context.GetSavedLicenseKey( type, null );

				if ( savedlicense != null && IsKeyValid( savedlicense, type ) )
				{
					license = new TORVALIXDirectLicense( this, savedlicense );
				}
				else if ( allowExceptions )
				{
					// When allowExceptions is false this case falls through and the method returns
					// null.
					throw new LicenseException( type, instance, "Invalid License" );
				}
			}
			else
			{
				try
				{

					// Names are joined by plain concatenation, so the path is relied on to end in
					// a separator; if it is null, concatenation yields just the file name, checked
					// against the current directory.
					string applicationPath = HostingEnvironment.ApplicationPhysicalPath;
					string compatFilename = applicationPath + __LICENSE_FILENAME;

					// Hack to be compatible with WCF tests.
					// In this cases HostingEnvironment.ApplicationPhysicalPath 
					// is 2 dir levels above because these tests are setup in another project directory
					// and license file is at the bin directory (where the startup tests files is executed)

					if ( !File.Exists( compatFilename ) )
					{
						compatFilename = applicationPath + @"bin\TORVALIX.DIRECT.LIC";
						if ( !File.Exists( compatFilename ) )
						{
							// Empty marks that neither web location had the file and triggers the
							// assembly-based search below.
							compatFilename = string.Empty;
						}
					}

					if ( compatFilename == null || compatFilename == string.Empty )
					{
						// If is not a web application use ITypeResolutionService to determine the license path 
						string filepath = string.Empty;
						// When the service is absent or cannot locate the assembly, the module
						// path of the type is used instead.
						ITypeResolutionService rs = ( ITypeResolutionService )context.GetService( typeof( ITypeResolutionService ) );
						if ( rs != null )
						{
							// First try with the full assamblyname
							filepath = rs.GetPathOfAssembly( type.Assembly.GetName() );
						}
						if ( filepath == null || filepath == string.Empty )
						{
							// Second try with the Module FullyQualifiedName
							filepath = type.Module.FullyQualifiedName;
						}
						// Build the name of license file based on path of file
						// with the name of license file
						// in my case TORVALIX.DIRECT.LIC - > const string __LICENSE_FILENAME
						compatFilename = Path.Combine( Path.GetDirectoryName( filepath ), __LICENSE_FILENAME );
					}

					XmlDocument xml = new XmlDocument();
					// Clearing the resolver stops the loader fetching external DTDs or entities
					// referenced by the file.
					xml.XmlResolver = null;
					xml.Load( compatFilename );

					// Load License
					XmlNodeList list = xml.GetElementsByTagName( __VENDOR_KEY );
					// With no VendorKey element, list[0] is null and reading InnerText throws; the
					// general catch below turns that, or a missing or malformed file, into a
					// LicenseException or a null return.
					string vendorKey = list[0].InnerText;

					if ( IsKeyValid( vendorKey, type ) )
					{
						// The license gets the whole document, not just the key, because its
						// constructor also reads the vendor fields.
						license = new TORVALIXDirectLicense( this, xml.InnerXml );
					}

					// Saving the XML lets the runtime branch above reuse it for this type without
					// reading the file again.
					if ( license != null )
						context.SetSavedLicenseKey( type, xml.InnerXml );

				}
				catch ( LicenseException ex )
				{

					// Exceptions are only traced, so without allowExceptions the method returns
					// null.
					System.Diagnostics.Trace.WriteLine( string.Format( "The exception is {0}", ex.Message ) );
					if ( allowExceptions )
						throw ex;
				}
				catch ( Exception ex )
				{
					System.Diagnostics.Trace.WriteLine( string.Format( "The exception is {0}", ex.Message ) );
					if ( allowExceptions )
						throw new LicenseException( type, instance, "Invalid License" );
				}
			}
			return license;
		}

		#region TORVALIXDirectLicense Class
		/// <summary>
		/// Provides a way to share attributes in the class that implement the LicenseProvider
		/// </summary>
		public class TORVALIXDirectLicense : License
		{
			/// <summary>
			/// Initializes a new instance of the TORVALIXDirectLicense class
			/// </summary>
			/// <param name="owner"></param>
			/// <param name="xmlData"></param>
			public TORVALIXDirectLicense( TORVALIXDirectLicenseProvider owner, string xmlData )
			{

				XmlDocument xml = new XmlDocument();
				xml.XmlResolver = null;
				// Throws if the XML is malformed or lacks one of the three elements; GetLicense
				// catches that in its file branch, but on the saved-key branch it reaches the
				// caller.
				xml.LoadXml( xmlData );
				_owner = owner;
				_key = xml.GetElementsByTagName( __VENDOR_KEY )[0].InnerText;
				_vendorname = xml.GetElementsByTagName( __VENDOR_NAME )[0].InnerText;
				_vendorphone = xml.GetElementsByTagName( __VENDOR_PHONE )[0].InnerText;
			}

			#region Private Members
			private TORVALIXDirectLicenseProvider _owner;
			private string _key;
			private string _vendorname;
			private string _vendorphone;
			#endregion
			#region License members
			/// <summary>
			/// Get the license key
			/// </summary>
			public override string LicenseKey
			{
				get
				{
					return _key;
				}
			}
			#endregion
			#region properties
			/// <summary>
			/// Vendor Name
			/// </summary>
			public string VendorName
			{
				get
				{
					return _vendorname;
				}
				set
				{
					_vendorname = value;
				}
			}
			/// <summary>
			/// Vendor Phone
			/// </summary>
			public string VendorPhone
			{
				get
				{
					return _vendorphone;
				}
				set
				{
					_vendorphone = value;
				}
			}
			#endregion
			/// <summary>
			/// Dispose
			/// </summary>
			public override void Dispose()
			{
			}
		}
		#endregion
	}
}

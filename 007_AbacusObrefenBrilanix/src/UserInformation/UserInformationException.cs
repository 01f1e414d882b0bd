/*
 * Defines the exception raised by the user-information wrappers, and a subclass that turns a
 * failed user lookup into a SOAP fault. UserNotFoundSoapException builds a client fault whose
 * detail carries a SubCode value, the ultimate-receiver role and an UnauthorizedReason of
 * UserUnknown. The fault's actor URL names this machine's first IPv4 address, and the wrapped
 * exception is kept as the inner exception.
 */
using System;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Abacus.Obrefen.Brilanix.UserInformationStub;

namespace Abacus.Obrefen.Brilanix.UserInformation
{
	/*************************************************************************
	//
	//  Class: UserInformationException
	//
	*************************************************************************/
	
	/// <summary>
	/// Summary description for UserInformationException.
	/// </summary>
	public class UserInformationException : Exception
	{
		/// <summary>
		/// Keeps the wrapped exception's message and chains it as InnerException.
		/// </summary>
		public UserInformationException(Exception e) : base(e.Message, e)
		{

		}
        public UserInformationException(String message) : base(message)
        {

        }
	}

	/*************************************************************************
	//
	//  Class: UserNotFoundException
	//
	*************************************************************************/

	/// <summary>
	//  Summary description for UserNotFoundException.
	/// </summary>
	public class UserNotFoundException : UserInformationException
	{
		Exception e;

		/// <summary>
		/// The wrapped exception is stored so the SOAP fault can reuse its message and chain it
		/// again.
		/// </summary>
		public UserNotFoundException(Exception e) : base(e)
		{
			this.e = e;
		}

		public SoapException UserNotFoundSoapException
		{
			get
			{
				XmlDocument doc = new XmlDocument();

				// detail, SubCode, Value and Role share the env prefix in the SOAP 1.2 envelope
				// namespace. The reason element uses the flt prefix in the fault namespace.
				XmlElement detail = doc.CreateElement("env", "detail", "http://www.w3.org/2003/05/soap-envelope");
				XmlElement subCode = doc.CreateElement("env", "SubCode", "http://www.w3.org/2003/05/soap-envelope");
				
				XmlElement value = doc.CreateElement("env", "Value", "http://www.w3.org/2003/05/soap-envelope");
				value.InnerText = "flt:UnauthorizedUser";
                
				XmlElement role = doc.CreateElement("env", "Role", "http://www.w3.org/2003/05/soap-envelope");
				role.InnerText = "http://www.w3.org/2003/05/soap-envelope/role/ultimateReceiver";
                
				XmlElement unauthorizedReason = doc.CreateElement("flt", "UnauthorizedReason", "http://www.fujixerox.co.jp/2003/12/ssm/management/fault");
				unauthorizedReason.InnerText="UserUnknown";
                
				subCode.AppendChild(value);
				detail.AppendChild(subCode);
				detail.AppendChild(role);
				detail.AppendChild(unauthorizedReason);
				
				// The subcode qualifies UnauthorizedUser with the fault namespace, matching the
				// flt:UnauthorizedUser text placed in the detail.
				SoapFaultSubCode subCodeName = new SoapFaultSubCode(new XmlQualifiedName("UnauthorizedUser", "http://www.fujixerox.co.jp/2003/12/ssm/management/fault"));
				SoapException soapException
					 =  new SoapException(e.Message
											, SoapException .ClientFaultCode
											,"http://" + getIpAddress() + "/AuthenticationAgentService/ssm/Management/UserInformation.asmx"
											,"http://www.w3.org/2003/05/soap-envelope/role/ultimateReceiver"
											,detail
											,subCodeName
											,e);
				return soapException;
			}
		}
        
		private String getIpAddress()
		{
			// Stays empty when no adapter that is up and not loopback has an IPv4 address. In that
			// case the host part of the actor URL is blank.
			String retValue = "";
			    
			// The first IPv4 address of an adapter that is up (Windows' WMI adapter query is not in Mono).
			foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					continue;
				foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
				{
					if (address.Address.AddressFamily == AddressFamily.InterNetwork)
						return address.Address.ToString();
				}
			}
	
			return retValue;
		}

		
	}

}

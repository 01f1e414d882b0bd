/*
 * Gives user-information wrappers XPath helpers that register the usi and usi2 prefixes before
 * every query, and holds wrappers for request and counter data. GetUserInformation reads user IDs
 * out of a stub request. Counter reads a counter element's children and attributes into a stub
 * Counter, mapping the service type and color mode text onto stub enums and throwing
 * UserInformationException for unknown values.
 */
using System;
using System.Xml;
using Abacus.Obrefen.Brilanix.Common;

namespace Abacus.Obrefen.Brilanix.UserInformation
{
	/*************************************************************************
	//
	//  Class: UserInformationXMLDataAgent
	//
	*************************************************************************/

	/// <summary>
	//  Summary description for UserInformationXMLDataAgent.
	/// </summary>
	public class UserInformationXMLDataAgent: XMLDataAgent
	{
		public UserInformationXMLDataAgent(XmlElement element) : base(element)
		{
		}

		/// <summary>
		/// Hides the base Evaluate with new, so calls made in this class and its subclasses
		/// register both prefixes first. Without that registration, an expression using usi or usi2
		/// would fail with an undefined-prefix error.
		/// </summary>
		public new Object[] Evaluate(String xpathExp)
		{
			NamespaceManager = setupNamespace(NamespaceManager);

			Object[] retValue = base.Evaluate(xpathExp);
			return retValue;
		}

		private XmlNamespaceManager setupNamespace(XmlNamespaceManager manager)
		{
			XmlNamespaceManager retValue = manager;
			retValue.AddNamespace("usi", "http://www.fujixerox.co.jp/2003/12/ssm/management/user/information");
			retValue.AddNamespace("usi2", "http://www.fujixerox.co.jp/2005/4/ssm/management/user/information");

			return retValue;
		}

		/// <summary>
		/// Returns the text of the first match, or null when nothing matches. Unlike the
		/// status-config helper it accepts only elements, so an expression that selects an
		/// attribute throws InvalidCastException.
		/// </summary>
		protected String getSingleNodeValue(String xpathExp)
		{
			String retValue = null;
			
			Object[] nodes = Evaluate(xpathExp);
            if(nodes != null && nodes.Length >= 1)
			{
				XmlElement element = (XmlElement)nodes[0];
				element = (XmlElement)nodes[0];
				retValue = element.InnerText;
			}

			return retValue;
		}
		
		/// <summary>
		/// Returns the first match as an element, or null when there is none.
		/// </summary>
		protected XmlElement getSingleNode(String xpathExp)
		{
			XmlElement retValue = null;

			Object[] nodes = Evaluate(xpathExp);
            if(nodes != null && nodes.Length >= 1)
			{
				retValue = (XmlElement)nodes[0];
			}

			return retValue;
		}
	}

	/*************************************************************************
	//
	//  Class: GetUserInformation.cs
	//
	*************************************************************************/
    /// <summary>
    /// Summary description for GetUserInformation.
    /// </summary>
    public class GetUserInformation
    {
        private Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformation typeGetUserInformation;
        private string[] userIds;

        public GetUserInformation(Abacus.Obrefen.Brilanix.UserInformationStub.GetUserInformation typeGetUserInformation)
        {
            this.typeGetUserInformation = typeGetUserInformation;
        }
        
        /// <summary>
        /// Built on first read and then cached, so later changes to the stub's Items are not seen.
        /// Every item must be a string: a Scope item makes the cast throw InvalidCastException.
        /// </summary>
        public string[] UserIds
        {
            get
            {
                if(userIds == null)
                {
                    userIds = new string[typeGetUserInformation.Items.Length];
                    for(int i = 0; i < typeGetUserInformation.Items.Length; i++)
                    {
                        userIds[i] = (string)typeGetUserInformation.Items[i];
                    }
                }
                return userIds;
            }
        }
    }

	/*************************************************************************
	//
	//  Class: Counter.cs
	//
	*************************************************************************/
    /// <summary>
    /// Summary description for Counter.
    /// </summary>
    public class Counter : UserInformationXMLDataAgent
    {
		private const String nameXpathExp = "usi2:Name";
		private const String descriptionXpathExp = "usi2:Description";
		private const String currentXpathExp = "usi2:Current";
		private const String limitXpathExp = "usi2:Limit";
		private const String serviceXpathExp = "usi2:Service";

		private const String type = "type";
		private const String colormode = "colormode";
		private const String identifier = "identifier";

		private XmlElement counterElement;
		private UserInformationStub.Counter typeCounter;

        public Counter(XmlElement element) : base(element)
        {
            counterElement = element;
        }
        
		/// <summary>
		/// Each read builds a new stub. identifier comes from the element's own attribute and is an
		/// empty string when absent. Name, Description, Current and Limit come from child text and
		/// are null when the child is missing.
		/// </summary>
		public UserInformationStub.Counter TypedCounter
		{
			get
			{
				typeCounter = new UserInformationStub.Counter();
				typeCounter.identifier = counterElement.GetAttribute(identifier);
                   
				typeCounter.Name = getName();
				typeCounter.Description = getDescription();
				typeCounter.Current = getCurrent();
				typeCounter.Limit = getLimit();
				typeCounter.Service = getService();
			
				return typeCounter;
			}
		}

		private UserInformationStub.Service getService()
		{
			// The element needs a usi2:Service child with valid type and colormode attributes. A
			// missing child throws NullReferenceException. A missing attribute reads as an empty
			// string, which both mappings reject.
			XmlElement serviceElement = getSingleNode(serviceXpathExp);

			UserInformationStub.Service service = new UserInformationStub.Service();
			service.type = getServiceTypeEnum(serviceElement.GetAttribute(type));
            service.typeSpecified = true;
			service.colormode = getColorModeType(serviceElement.GetAttribute(colormode));
            // unit is not set here, so it keeps the default of 1 from the stub's constructor.
            service.colormodeSpecified = true;
			return service;

		}
        
        /// <summary>
        /// Compares the text with enum member names using case-sensitive Equals. monochrome maps to
        /// monochrome, while Monochrome or an empty string throws.
        /// </summary>
        private UserInformationStub.ColorModeTypeEnum getColorModeType(String colorModeType)
        {
			UserInformationStub.ColorModeTypeEnum retValue = UserInformationStub.ColorModeTypeEnum.color;
            
			if(UserInformationStub.ColorModeTypeEnum.color.ToString().Equals(colorModeType))
            {
				retValue = UserInformationStub.ColorModeTypeEnum.color;
            }
            else if(UserInformationStub.ColorModeTypeEnum.monochrome.ToString().Equals(colorModeType))
            {
				retValue = UserInformationStub.ColorModeTypeEnum.monochrome;
            }
			else
			{
				throw new UserInformationException("Invalid value is set to the color mode.");
			}
			return retValue;
        }
        
		/// <summary>
		/// Same mapping for the five service types: scan maps to scan, while anything else, such as
		/// Scan, throws.
		/// </summary>
		private UserInformationStub.ServiceTypeEnum getServiceTypeEnum(String serviceType)
		{
			UserInformationStub.ServiceTypeEnum retValue = UserInformationStub.ServiceTypeEnum.copy;

			if(UserInformationStub.ServiceTypeEnum.copy.ToString().Equals(serviceType))
			{
				retValue = UserInformationStub.ServiceTypeEnum.copy;
			}
			else if(UserInformationStub.ServiceTypeEnum.fax.ToString().Equals(serviceType))
			{
				retValue = UserInformationStub.ServiceTypeEnum.fax;
			}
			else if(UserInformationStub.ServiceTypeEnum.ifax.ToString().Equals(serviceType))
			{
				retValue = UserInformationStub.ServiceTypeEnum.ifax;
			}
			else if(UserInformationStub.ServiceTypeEnum.print.ToString().Equals(serviceType))
			{
				retValue = UserInformationStub.ServiceTypeEnum.print;
			}
			else if(UserInformationStub.ServiceTypeEnum.scan.ToString().Equals(serviceType))
			{
				retValue = UserInformationStub.ServiceTypeEnum.scan;
			}
			else
			{
				throw new UserInformationException("Invalid value is set to the service type.");
			}
			return retValue;
		}

		private string getName()
		{
			return getSingleNodeValue(nameXpathExp);
		}

		private string getDescription()
		{
			return getSingleNodeValue(descriptionXpathExp);
		}

		private string getCurrent()
		{
			return getSingleNodeValue(currentXpathExp);
		}
		private string getLimit()
		{
			return getSingleNodeValue(limitXpathExp);
		}

    }

}

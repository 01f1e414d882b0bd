/*
 * Converts one authorized-right element into the stub AuthorizedRight. The result holds the type
 * attribute of its first usi2:UnitType child, plus one stub Counter per usi2:Counter child in
 * document order.
 */
using System;
using System.Xml;

namespace Abacus.Obrefen.Brilanix.UserInformation
{
	/*************************************************************************
	//
	//  Class: AuthorizedRight.cs
	//
	*************************************************************************/

	using Abacus.Obrefen.Brilanix.UserInformationStub;

	/// <summary>
	// Summary description for AuthorizedRight.
	/// </summary>
	public class AuthorizedRight : UserInformationXMLDataAgent
	{
		private const String userTypeXpathExp = "usi2:UnitType";
		private const String counterXpathExp = "usi2:Counter";

		private const String type = "type";
		
		UserInformationStub.AuthorizedRight typeAuthorizedRight;

		private XmlElement authorizedRightElement;

		public AuthorizedRight(XmlElement authorizedRightElement) : base(authorizedRightElement)
		{
			this.authorizedRightElement = authorizedRightElement;
		}

		public UserInformationStub.AuthorizedRight TypedAuthorizedRight
		{
			get
			{
				typeAuthorizedRight = new UserInformationStub.AuthorizedRight();

				// A missing usi2:UnitType child leaves this null, and the GetAttribute call below
				// then throws NullReferenceException. An absent type attribute reads as an empty
				// string.
				XmlElement userTypeElement =  getSingleNode(userTypeXpathExp);

				UnitType unitType = new UnitType();
				unitType.type = userTypeElement.GetAttribute(type);
                // The Specified flag tells XmlSerializer to write the type attribute; while it is
                // false the attribute is omitted.
                unitType.typeSpecified = true;
				typeAuthorizedRight.UnitType = unitType;

				// Binds to UserInformationXMLDataAgent.Evaluate, which registers usi2 before
				// querying.
				Object[] counterElements = Evaluate(counterXpathExp);

				UserInformationStub.Counter[] counters = new UserInformationStub.Counter[counterElements.Length];
				for(int i = 0; i < counterElements.Length; i++)
				{
					counters[i] = new Counter((XmlElement)counterElements[i]).TypedCounter;
				}
				typeAuthorizedRight.Counter = counters;

				return typeAuthorizedRight;
			}
		}

	}

}

/*
 * Wraps a usi:UserInformation element and maps its children onto a stub UserInformation. Each read
 * of TypedUserInformation builds a new stub object and overwrites the userInformation field with
 * it. It reads UserID, an optional usi2:AuthorizedRight subtree, UserNameForPoolService and
 * MailAddress through the base class's XPath helpers.
 */
using System.Xml;

using Abacus.DataAccess;
using AbacusSessionManager;
using Abacus.Obrefen.Brilanix.UserInformationStub;


namespace Abacus.Obrefen.Brilanix.UserInformation
{
    public class UserInformation : UserInformationXMLDataAgent
    {

        /// <summary>
        /// The usi and usi2 prefixes must map to the namespaces declared on the element, as they do
        /// in the XML that UserInformationManager builds.
        /// </summary>
        const string userIdXpathExp = "usi:UserID";
        const string authorizedRightXpathExp = "usi2:AuthorizedRight";
        const string userNameForPoolServiceXpathExp = "usi:UserNameForPoolService";
        const string mailAddressXpathExp = "usi:MailAddress";

        private XmlElement userInformationElement;
        private Abacus.Obrefen.Brilanix.UserInformationStub.UserInformation userInformation;

        public UserInformation(XmlElement userInformationElement) : base(userInformationElement) 
        {
            this.userInformationElement = userInformationElement;
        }

        public Abacus.Obrefen.Brilanix.UserInformationStub.UserInformation TypedUserInformation 
        {
            get
            {
                userInformation = new Abacus.Obrefen.Brilanix.UserInformationStub.UserInformation();
                userInformation.Item = getSingleNodeValue(userIdXpathExp);
               
                XmlElement authorizedRightElement = getSingleNode(authorizedRightXpathExp);
                // When there is no AuthorizedRight child, the stub's AuthorizedRight is not
                // assigned.
                if(authorizedRightElement != null)
                {
                    AuthorizedRight authorizedRight = new AuthorizedRight(authorizedRightElement);
                    userInformation.AuthorizedRight = authorizedRight.TypedAuthorizedRight;
                }

                userInformation.UserNameForPoolService = getSingleNodeValue(userNameForPoolServiceXpathExp);
                userInformation.MailAddress = getSingleNodeValue(mailAddressXpathExp);
                return userInformation; 
            }
        }
    }
}

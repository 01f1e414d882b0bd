/*
 * String constants for the XML names, schema types, namespaces and prefixes used by the
 * StatusConfig and UserInformation wrappers. Those wrappers write their XPath expressions with the
 * sc, usi and usi2 prefixes defined here, so a change to a prefix has to be matched in them.
 * UserInformationManager also writes the same namespace URIs literally into the XML it builds.
 */
using System;

namespace Abacus.Obrefen.Brilanix.Common
{
    public class Constants
    {
        public const string AUTHENTICATION_AGENT_REALM_COLLECTION_OBJECT_NAME = "urn:fujixerox:names:ssm:1.0:management:AuthenticationAgentRealmCollection";
        public const string COUNT = "Count";
        /// <summary>
        /// An XML Schema type name for a count value, held as text; it is not a numeric limit.
        /// </summary>
        public const string COUNT_TYPE = "nonNegativeInteger";
        public const string OBJECT_INFORMATION_LOCAL_NAME = "ObjectInformation";
        public const string OBJECT_LOCAL_NAME = "Object";
        public const string OBJECT_LIST_LOCAL_NAME = "ObjectList";
        public const string ATTRIBUTE_INFORMATION_LOCAL_NAME = "AttributeInformation";
        public const string ATTRIBUTE_LOCAL_NAME = "Attribute";
        public const string ATTRIBUTE_LIST_LOCAL_NAME = "AttributeList";
        public const string NAME_ATTR_NAME = "name";
        public const string TYPE_ATTR_NAME = "type";
        public const string IDENTIFIER_ATTR_NAME = "identifier";
        public const string STATUS_CONFIG_NAMESPACE = "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig";
        public const string STATUS_CONFIG_PREFIX = "sc";
        public const string USER_INFORMATION_NAMESPACE = "http://www.fujixerox.co.jp/2003/12/ssm/management/user/information";
        public const string USER_INFORMATION_PREFIX = "usi";
        public const string USER_INFORMATION2_NAMESPACE = "http://www.fujixerox.co.jp/2005/4/ssm/management/user/information";
        public const string USER_INFORMATION2_PREFIX = "usi2";
    }
}

/*
 * Gives the XML shape of a VerifyCacheRequest: XmlSerializer maps its three public fields to the
 * datattype, sourcetype and value attributes of that root element, and Value defaults to an empty
 * string.
 */
using System;
using System.Xml.Serialization;
 
using Abacus.Embedded;
using System.Xml;
using System.Web.UI;
using MirrorPlus.FrameWork.DataAccess;
using Abacus.FollowmeJobProcessor;
namespace AbacusAuth
{
    #region LookupDataRequest
    [XmlRoot("VerifyCacheRequest")]
    public class LookupDataRequest
    {
        [XmlAttribute("datattype")]
        public bellaVia DataType;
        [XmlAttribute("sourcetype")]
        public eSourceType SourceType;
        [XmlAttribute("value")]
        public string Value = String.Empty;
    }

    #endregion
}

/*
 * Holds the device information, ACL document and credentials objects of the MFPWebService types as
 * public fields, each created on construction.
 */
using System.Xml.Serialization;

using System.Security.AccessControl;

namespace AbacusAuth
{
    public class SharpDeviceData
    {
        public MFPWebService.DEVICE_INFO_TYPE DeviceInfo = new MFPWebService.DEVICE_INFO_TYPE();
        public MFPWebService.ACL_DOC_TYPE AclDocType = new MFPWebService.ACL_DOC_TYPE();
        public MFPWebService.CREDENTIALS_TYPE Credentials = new MFPWebService.CREDENTIALS_TYPE();
    }
}

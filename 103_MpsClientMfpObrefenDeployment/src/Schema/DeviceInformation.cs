// The device information document of an Obrefen device (namespace
// http://schemas.obrefen.com/office/cui/deviceinformation/1), which its device configuration service answers:
// the device's model and the interface versions of its web services.
using System.Xml.Serialization;

namespace Mps.Client.Mfp.Obrefen.Deployment.Schema {

    [XmlType(AnonymousType=true, Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    [XmlRoot(Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1", IsNullable=false)]
    public partial class DeviceInformation {
        public DeviceType device;
        public VersionsType version;
    }

    [XmlType(Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    public partial class DeviceType {
        public string model;
    }

    /// <summary>The interface versions of the device's web services; a service the device lacks is absent.</summary>
    [XmlType(Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    public partial class VersionsType {
        public InterfaceVersionType accessConfigWS;
        public InterfaceVersionType uiConfigWS;
    }

    [XmlType(Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    public partial class InterfaceVersionType {
        public int majorVersion;
        public int minorVersion;
        public int revision;
    }
}

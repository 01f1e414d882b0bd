using System.IO;
using System.Xml.Serialization;

// Stand-in for the DRADEVIO OpenAPI SDK's data-model base class, absent from this fragment.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.IF
{
    /// <summary>
    /// Base of the SDK's data classes: writes an instance to XML and reads one back, by the
    /// instance's own type.
    /// </summary>
    public abstract class DataModelsBase
    {
        public string XmlSerialize()
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(GetType()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public object XmlDeserialize(string s)
        {
            using (StringReader reader = new StringReader(s))
            {
                return new XmlSerializer(GetType()).Deserialize(reader);
            }
        }
    }
}

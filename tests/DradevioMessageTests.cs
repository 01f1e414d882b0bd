/*
 * Serialises an AddressInfo to XML and checks that deserialising that XML gives an object equal to
 * the original.
 */
using DRADEVIO.OpenAPISDK.MessageSetup4_0Library.IF.AddressInfoNS;
using Xunit;

namespace Backend.Tests
{
    public class DradevioMessageTests
    {
        [Fact]
        public void AddressInfoComesBackFromItsXml()
        {
            var info = new AddressInfo { IPAddress = "127.0.0.1", MacAddress = "00-11-22-33-44-55" };
            string xml = info.XmlSerialize();
            Assert.Contains("00-11-22-33-44-55", xml);
            Assert.True(info.Equals(new AddressInfo().XmlDeserialize(xml)));
        }
    }
}

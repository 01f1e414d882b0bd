using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;

namespace Backend.Tests
{
    // The device jobs of the AbacusAuth site, on the site of AbacusAuthSiteTests' fixture, with the stand-ins that
    // scripts/start-abacusauth starts beside it and the device stand-ins a test starts.
    public partial class AbacusAuthSiteTests
    {
        string Run(string file) { return Path.Combine(site.Root, "out", "abacusauth", site.Port.ToString(), file); }

        [Fact]
        public void ScansToEmailAreStoredAndHandedToTheEmailProcessor()
        {
            string[] names = { Unique("scan") + ".pdf", Unique("scan") + ".pdf" };
            foreach (string name in names)
                Assert.Equal("STE ACK", site.Post("AJAXHandler.aspx?tp=scantoemail&file=" + name + "&emailto=to-" + name + "@example.com&emailfrom=me@example.com", "%PDF " + name));

            foreach (string name in names)
            {
                Assert.Equal("%PDF " + name, File.ReadAllText(Path.Combine("/tmp/AbacusAuth/scantoemail", name)));
                var mail = new XmlDocument();
                mail.LoadXml(File.ReadAllLines(Run("mails.txt")).Single(line => line.Contains(name)));
                Assert.Equal("me@example.com", mail.SelectSingleNode("/mail_request/from/address/@id").Value);
                Assert.Equal("to-" + name + "@example.com", mail.SelectSingleNode("/mail_request/to/address/@id").Value);
                var attachment = (XmlElement)mail.SelectSingleNode("/mail_request/attchments/attachment");
                Assert.Equal(name, attachment.GetAttribute("name"));
                Assert.Equal("%PDF " + name, Encoding.UTF8.GetString(Convert.FromBase64String(attachment.GetAttribute("data"))));
            }
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using MirrorPlus.FrameWork.DataAccess;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The HP device stand-in (stubs/HpDevice) whose devices scripts/start-abacusauth serves ($HP_DEVICES), and its
    /// status and panel commands, each run as its own process.
    /// </summary>
    public static class HpDeviceStandIn
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HpDevice.exe");

        /// <summary>A free-looking address on this machine's loopback network for a device.</summary>
        public static string Address()
        {
            // Seeding from a fresh GUID's hash instead of the clock keeps two calls made in the
            // same tick from drawing the same address.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            return "127.85." + random.Next(1, 255) + "." + random.Next(1, 255);
        }

        /// <summary>A stand-in process of its own serving the devices ("address option...") on the port, once ready.</summary>
        public static Process Serve(int port, params string[] devices)
        {
            var serving = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" serve " + port + " " + string.Join(" ", devices)) { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = serving.StandardOutput.ReadLine()) != null && line != "HP device stand-in ready") { }
            Assert.True(line != null, "the HP device stand-in did not start");
            // The rest of standard output is drained on a background thread so the child does not
            // block writing to a full pipe, and the thread does not keep the test process alive.
            new Thread(() => serving.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            // The process is returned still running; stopping it is left to the caller.
            return serving;
        }

        /// <summary>Removes the certificate the stand-in made for its port.</summary>
        public static void RemoveCertificate(int port)
        {
            // Mono's HttpListener keeps a port's certificate under .mono/httplistener in the
            // application data folder as a .cer and .pvk pair named by the port.
            string certificate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", port.ToString());
            // File.Delete does not throw for an absent file, so this works whether or not the
            // certificate was made.
            File.Delete(certificate + ".cer");
            File.Delete(certificate + ".pvk");
        }

        /// <summary>Runs a command at a device (address:port), waiting for the stand-in to answer.</summary>
        public static string Run(params string[] args)
        {
            for (int i = 0; ; i++)
            {
                // Each argument is wrapped in double quotes so a URL or a value with spaces
                // arrives as one argument.
                var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process command = Process.Start(start))
                {
                    // Output is read to the end before WaitForExit, the order that avoids a
                    // deadlock on a full redirected stdout.
                    string shown = command.StandardOutput.ReadToEnd();
                    command.WaitForExit();
                    // A zero exit code ends the loop. On the last try the output is returned
                    // whatever the exit code, so the caller's asserts on it report the failure.
                    if (command.ExitCode == 0 || i == 60)
                        return shown;
                }
                Thread.Sleep(500);
            }
        }
    }

    public partial class AbacusAuthSiteTests
    {
        /// <summary>
        /// The command address is the device's entry with the site's port plus 5; a site on port
        /// 8080 gives "&lt;address&gt;:8085".
        /// </summary>
        string Hp(int device) { return site.HpDevices[device] + ":" + (site.Port + 5); }

        // An HP device of the stand-in in the database, signing in by card.
        string HpDeviceRow(string address)
        {
            // The serial is stored as both DeviceName and SerialNumber (@p1 twice) and returned so
            // a test can match it to the devserial of tracked activities.
            string serial = Unique("HP");
            site.Sql("insert into TR_Devices (DeviceID, DeviceName, Status, DeviceType, SerialNumber, IPAddress, ConfigData) values (@p0, @p1, 0, 3, @p1, @p2, @p3)",
                Guid.NewGuid(), serial, address, "<config authenticatebycardid=\"1\"/>");
            return serial;
        }

        // A request of the HP pages' script to XmlHttpRequestHandler.aspx.
        JObject HpRequest(string action, params string[] p)
        {
            // Parameters are numbered from 1: HpRequest("connectdevice", d, "secret") sends
            // {"Action":"connectdevice","P1":d,"P2":"secret"}.
            var request = new JObject { ["Action"] = action };
            for (int i = 0; i < p.Length; i++)
                request["P" + (i + 1)] = p[i];
            using (var web = new WebClient())
            {
                web.Headers["X-Requested-With"] = "XMLHttpRequest";
                // UploadString posts the JSON body. The reply must be a JSON object, whose Success
                // and Message the tests read; any other reply throws in JObject.Parse.
                return JObject.Parse(web.UploadString(site.Url("HPAgents/XmlHttpRequestHandler.aspx"), request.ToString()));
            }
        }

        void HpInstall(string device)
        {
            JObject installed = HpRequest("installhp", device, "secret", "127.0.0.1", site.Port.ToString(), "false", "false", "1");
            Assert.True((bool)installed["Success"], (string)installed["Message"]);
        }

        // The device's status once it shows the text (what the device does after a release runs after the answer).
        static string HpStatusWith(string hp, string text)
        {
            // Up to 61 status reads, 500 ms apart, about 30 seconds.
            string status = HpDeviceStandIn.Run("status", hp);
            // Thread.Sleep sits in the loop's increment, so it runs only before a re-read, not
            // after the last one.
            for (int i = 0; i < 60 && !status.Contains(text); i++, Thread.Sleep(500))
                status = HpDeviceStandIn.Run("status", hp);
            // If the text never appeared, the assertion fails with the last status that was read.
            Assert.Contains(text, status);
            return status;
        }

        static string[] HpRegistrations(string status)
        {
            return status.Split('\n').Where(l => Regex.IsMatch(l, "^(authentication agent|authorization agent|statistics agent|accessory|ui context) ")).ToArray();
        }

        /// <summary>
        /// Device 0 covers the following steps in order: connect, a refused password, an install
        /// with that password that registers nothing, a full install with four registrations in a
        /// fixed order, and an uninstall that clears them.
        /// </summary>
        [Fact]
        public void HpSetupConnectsToTheDeviceInstallsAndUninstallsTheAgentsAndRefusesAWrongPassword()
        {
            string device = site.HpDevices[0], hp = Hp(0);
            HpDeviceStandIn.Run("status", hp);

            JObject connected = HpRequest("connectdevice", device, "secret");
            Assert.True((bool)connected["Success"]);
            Assert.Contains("IP Address: " + device, (string)connected["Message"]);
            JObject refused = HpRequest("connectdevice", device, "wrong");
            Assert.False((bool)refused["Success"]);
            Assert.Contains("administrator password is wrong", (string)refused["Message"]);
            // An install with the wrong password must fail and leave no registrations, as the next
            // line checks.
            Assert.False((bool)HpRequest("installhp", device, "wrong", "127.0.0.1", site.Port.ToString())["Success"]);
            Assert.Empty(HpRegistrations(HpDeviceStandIn.Run("status", hp)));

            HpInstall(device);
            string[] registered = HpRegistrations(HpDeviceStandIn.Run("status", hp));
            // Exactly four lines, in the order authentication, authorization, statistics,
            // accessory, so no ui context is registered after install. The sign-in prompt URL is
            // part of the authentication agent's line.
            Assert.Equal(4, registered.Length);
            Assert.StartsWith("authentication agent 04b1e0d1-e423-47a2-a3ea-8e3b55acf06a " + site.Url("HPAgents/AuthenticationAgentService.svc")
                + " context " + device + " prompt " + site.Url("HPAgents/Default.aspx?keypad=number"), registered[0]);
            Assert.StartsWith("authorization agent 9285bd80-bc5d-4d54-bb8b-9bbd458c5431 " + site.Url("HPAgents/AuthorizationAgentService.svc"), registered[1]);
            Assert.StartsWith("statistics agent 0baa80ac-2356-4cc0-bd7f-69d27f13682f " + site.Url("HPAgents/StatisticsAgentService.svc"), registered[2]);
            Assert.StartsWith("accessory 0C27:3BFA " + site.Url("HPAgents/AccessoriesCallbackHandlerService.svc"), registered[3]);

            JObject removed = HpRequest("uninstallhp", device, "secret");
            Assert.True((bool)removed["Success"], (string)removed["Message"]);
            Assert.Empty(HpRegistrations(HpDeviceStandIn.Run("status", hp)));
        }

        [Fact]
        public void HpScreensShowTheWsdlVersionsAndTheDeviceUiContextAndCardTheyAreOpenedWith()
        {
            Assert.Contains("OXPd.Faults=urn:oxpd:1.7:faults<br>", site.Get("HPAgents/HPInstall.aspx"));
            using (var web = new WebClient())
            {
                web.Headers["OXPd.UIContextID"] = "ui-18";
                string signIn = web.DownloadString(site.Url("HPAgents/Default.aspx?keypad=number"));
                Assert.Contains("var remoteIP = \"127.0.0.1\";", signIn);
                Assert.Contains("var uiContextID = \"ui-18\";", signIn);
                Assert.Contains("<input id=\"pin\" type=\"number\" />", signIn);

                web.Headers["OXPd.UIContextID"] = "ui-28";
                // carddata is C"28 with the quote URL-encoded as %22. The next asserts require it
                // escaped as \" inside the script string and as &quot; in the HTML.
                string card = web.DownloadString(site.Url("HPAgents/HPCardRegistration.aspx?carddata=C%2228"));
                Assert.Contains("var cardData = \"C\\\"28\";", card);
                Assert.Contains("var uiContextID = \"ui-28\";", card);
                Assert.Contains("<span id=\"card\">C&quot;28</span>", card);
            }
        }

        [Fact]
        public void HpDeviceSignsInAUserByPinAtThePromptAuthorizesTracksAJobAndSignsOut()
        {
            string device = site.HpDevices[1], hp = Hp(1), user = User(), serial = HpDeviceRow(device);
            HpInstall(device);

            // signin opens the prompt in a new UI context and prints the page after that context's
            // id, which the regex captures.
            string prompt = HpDeviceStandIn.Run("signin", hp);
            string ui = Regex.Match(prompt, "prompt in ui context (\\S+) ").Groups[1].Value;
            // The prompt was fetched by the device, so remoteIP is the device's address rather
            // than 127.0.0.1.
            Assert.Contains("var remoteIP = \"" + device + "\";", prompt);
            Assert.Contains("var uiContextID = \"" + ui + "\";", prompt);
            // A PIN matching no user gives "Authentication failed"; the valid PIN is the eight
            // characters of the user name starting at index 1.
            Assert.Equal("Authentication failed", (string)HpRequest("authenticatePIN", "x" + user, device)["Message"]);
            Assert.True((bool)HpRequest("authenticatePIN", user.Substring(1, 8), device)["Success"]);
            // As the page's script would, the prompt's UI context is cancelled once the PIN is
            // accepted, and the signed-in state is then polled for.
            Assert.True((bool)HpRequest("cancelRegistration", ui, device)["Success"]);
            string status = HpStatusWith(hp, "signed in: " + user + " with ");
            // The N in "signed in: user with N permissions" must be positive.
            Assert.True(int.Parse(Regex.Match(status, "signed in: \\S+ with (\\d+) permissions").Groups[1].Value) > 0);

            // Three duplex sheets must be recorded as 6 pages with duplexcount 3 (3 sheets × 2
            // sides), and host=PC7 as the machine name.
            Assert.Contains("ACK_COMPLETE", HpDeviceStandIn.Run("job", hp, "print", "sheets=3", "duplex", "name=" + user + ".pdf", "host=PC7"));
            var activities = new System.Xml.XmlDocument();
            // Each line of activities.txt, kept per site port, is an XML document. The last line
            // naming this user's file is taken, so lines of other jobs do not matter.
            activities.LoadXml(File.ReadAllLines(Path.Combine(site.Root, "out", "abacusauth", site.Port.ToString(), "activities.txt")).Last(l => l.Contains(user + ".pdf")));
            var activity = (System.Xml.XmlElement)activities.SelectSingleNode("/activities/activity");
            Assert.Equal("print", activity.GetAttribute("type"));
            Assert.Equal(serial, activity.GetAttribute("devserial"));
            var document = (System.Xml.XmlElement)activity.SelectSingleNode("document");
            Assert.Equal(user, document.GetAttribute("username"));
            Assert.Equal("6", document.GetAttribute("pages"));
            Assert.Equal("3", document.GetAttribute("duplexcount"));
            Assert.Equal("PC7", document.GetAttribute("machinename"));
            Assert.Contains("ACK_COMPLETE", HpDeviceStandIn.Run("job", hp, "scan", "sheets=2", "name=" + user + ".tif"));
            Assert.Contains("type=\"scan\"", File.ReadAllLines(Path.Combine(site.Root, "out", "abacusauth", site.Port.ToString(), "activities.txt")).Last(l => l.Contains(user + ".tif")));

            // After signing out, a new signin must show the prompt again.
            Assert.Contains("signed out " + user, HpDeviceStandIn.Run("signout", hp));
            Assert.Contains("prompt in ui context", HpDeviceStandIn.Run("signin", hp));
        }

        [Fact]
        public void HpCardRegistrationSignsTheUserInOnceAndTheCardSignsInLaterCancelReleasesThePage()
        {
            string device = site.HpDevices[2], hp = Hp(2), card = Unique("C"), user = User();
            HpDeviceRow(device);
            HpInstall(device);

            // open loads the URL in a new UI context and prints the page after its context id.
            string page = HpDeviceStandIn.Run("open", hp, site.Url("HPAgents/HPCardRegistration.aspx?carddata=" + card));
            string ui = Regex.Match(page, "ui context (\\S+) ").Groups[1].Value;
            Assert.Contains("<span id=\"card\">" + card + "</span>", page);
            // Registration needs the user's own password ("pw-" plus the name). A wrong one fails,
            // and the same UI context can still be used for the next call.
            Assert.False((bool)HpRequest("registerCard", user, "wrong", device, card, ui)["Success"]);
            Assert.True((bool)HpRequest("registerCard", user, "pw-" + user, device, card, ui)["Success"]);
            // Once registered, the user is signed in and the registration page's UI context is no
            // longer among the registrations.
            Assert.DoesNotContain(HpRegistrations(HpStatusWith(hp, "signed in: " + user + " with ")), l => l.Contains(ui));
            // The card becomes the user's CardID, which the swipe below relies on.
            Assert.Equal(card, SqlHelper.ExecuteDataset(site.ConnectionString, CommandType.Text, "select CardID from TR_Users where UserName=@p0",
                new SqlParameter("@p0", user)).Tables[0].Rows[0][0]);

            HpDeviceStandIn.Run("signout", hp);
            // After a sign-out, swiping the registered card alone signs the same user in.
            Assert.Contains("signed in as " + user, HpDeviceStandIn.Run("swipe", hp, card));

            // A second registration page for a fresh card is opened and cancelled, which must
            // leave no ui context registration behind.
            string other = Regex.Match(HpDeviceStandIn.Run("open", hp, site.Url("HPAgents/HPCardRegistration.aspx?carddata=" + Unique("C"))), "ui context (\\S+) ").Groups[1].Value;
            Assert.True((bool)HpRequest("cancelRegistration", other, device)["Success"]);
            Assert.Empty(HpRegistrations(HpDeviceStandIn.Run("status", hp)).Where(l => l.StartsWith("ui context ")));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using OXPd.Common;
using OXPd.Domain.Document;
using OXPd.Domain.Job;
using OXPd.Domain.Media;
using OXPd.Domain.Security;
using OXPd.Domain.Statistics;
using OXPd.Helpers;
using OXPd.Service.Accessories;
using OXPd.Service.AccessoriesCallback;
using OXPd.Service.Authentication;
using OXPd.Service.AuthenticationAgent;
using OXPd.Service.Authorization;
using OXPd.Service.AuthorizationAgent;
using OXPd.Service.Statistics;
using OXPd.Service.StatisticsAgent;

// Stand-in for an HP device with OXPd (a device that can't be had here): one device of the HP device
// stand-in process. It keeps what servers register at it through the OXPd SDK stand-in's proxies (its
// administrator password guards them): the sign-in agent with its prompt page, the authorization agent, the
// statistics agents and the card readers with their callbacks. Its commands are what happens at its panel,
// and it calls the registered agents as the device does (SOAP over HTTP(S), with the agent's network
// credentials as basic authentication): sign-in (pre-prompt; the prompt page opened in a UI context with
// the OXPd.UIContextID header, from the device's own address; post-prompt once a server releases that UI
// context; then the user's permissions), a card read, a finished job's statistics and sign-out.
namespace HpDevice
{
    public class Device
    {
        public readonly string Address;
        public readonly int Port;
        public string AdminPassword = string.Empty;
        public string SerialNumber;
        public string ModelName = "HP LaserJet Enterprise MFP";
        private AuthenticationAgentRecord authentication;
        private ProxyConfiguration authorization;
        private readonly List<StatisticsAgentRecord> statistics = new List<StatisticsAgentRecord>();
        private readonly List<OwnedAccessoryRecord> accessories = new List<OwnedAccessoryRecord>();
        /// <summary>The open UI contexts: their page, and for a sign-in prompt the authentication context.</summary>
        private readonly Dictionary<string, string[]> uiContexts = new Dictionary<string, string[]>();
        private string signedIn, signedInContext;
        private string[] permissions = new string[0];
        private uint ordinal;
        private readonly List<string> log = new List<string>();

        public Device(string address, int port)
        {
            Address = address;
            Port = port;
            SerialNumber = "HP" + address.Replace(".", string.Empty);
        }

        /// <summary>Sets one option given at start: password=, serial= or model=.</summary>
        public void Set(string option)
        {
            string[] parts = option.Split(new[] { '=' }, 2);
            string value = parts.Length > 1 ? parts[1] : string.Empty;
            switch (parts[0])
            {
                case "password": AdminPassword = value; break;
                case "serial": SerialNumber = value; break;
                case "model": ModelName = value; break;
                default: throw new ArgumentException("Unknown device option " + option + ".");
            }
        }

        private string Note(string text)
        {
            lock (log)
                log.Add(DateTime.Now.ToString("HH:mm:ss") + " " + text);
            Console.WriteLine(Address + " " + text);
            return text + "\n";
        }

        /// <summary>The device's OXPd services, as the SDK's discovery tree reads them.</summary>
        public string Discovery()
        {
            StringBuilder tree = new StringBuilder("<discoveryTree>");
            foreach (string type in new[] { "DeviceInfo", "Accessories", "Authentication", "Authorization", "Statistics", "UIContext" })
                tree.AppendFormat("<service resourceType=\"{0}\" revision=\"1.7\" uri=\"https://{1}:{2}/oxpd/{0}\"/>", type, Address, Port);
            return tree.Append("</discoveryTree>").ToString();
        }

        private static T Read<T>(string body)
        {
            return string.IsNullOrEmpty(body) ? default(T) : (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(body));
        }

        private static string Write(object value)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            return writer.ToString();
        }

        /// <summary>
        /// Answers an operation of its OXPd services (no operation: the service's description, which the SDK's
        /// proxies ask for with the administrator's login); status is the HTTP status of the answer.
        /// </summary>
        public string Answer(string service, string operation, NameValueCollection query, string body, string authorizationHeader, out int status)
        {
            status = 200;
            if (service == "UIContext")
                return RunTimeCommand(operation, query["id"], out status);
            string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:" + AdminPassword));
            if (authorizationHeader != expected)
            {
                status = 401;
                Note(service + "/" + operation + " refused: wrong administrator password");
                return "Unauthorized: the administrator password is wrong.";
            }
            if (operation == string.Empty)
                return "<service resourceType=\"" + service + "\" revision=\"1.7\"/>";
            lock (this)
            {
                switch (service + "/" + operation)
                {
                    case "DeviceInfo/GetManufacturerInfo":
                        return Write(new ManufacturerInfo { deviceSerialNumber = SerialNumber, ipAddress = Address, modelName = ModelName });
                    case "Authentication/RegisterAuthenticationAgent":
                        authentication = Read<AuthenticationAgentRecord>(body);
                        break;
                    case "Authentication/UnregisterAuthenticationAgent":
                        if (authentication != null && authentication.id == query["id"])
                            authentication = null;
                        break;
                    case "Authorization/SetConfiguration":
                        authorization = Read<ProxyConfiguration>(body);
                        break;
                    case "Statistics/RegisterStatisticsAgent":
                        StatisticsAgentRecord agent = Read<StatisticsAgentRecord>(body);
                        statistics.RemoveAll(a => a.id == agent.id);
                        statistics.Add(agent);
                        break;
                    case "Statistics/UnregisterStatisticsAgent":
                        statistics.RemoveAll(a => a.id == query["id"]);
                        break;
                    case "Statistics/UnregisterAllCriticalStatisticsAgents":
                        statistics.RemoveAll(a => a.ackRequiredForDelete);
                        break;
                    case "Accessories/RegisterOwnedAccessory":
                        OwnedAccessoryRecord accessory = Read<OwnedAccessoryRecord>(body);
                        accessories.RemoveAll(a => a.vendorId == accessory.vendorId && a.productId == accessory.productId);
                        accessories.Add(accessory);
                        break;
                    case "Accessories/UnregisterAccessory":
                        accessories.RemoveAll(a => a.vendorId.ToString() == query["vendorId"] && a.productId.ToString() == query["productId"]);
                        break;
                    default:
                        status = 404;
                        return "No operation " + service + "/" + operation + ".";
                }
            }
            Note(service + "/" + operation + (query["id"] != null ? " " + query["id"] : string.Empty));
            return string.Empty;
        }

        /// <summary>The run-time commands a server sends about the panel; what they start runs after the answer.</summary>
        private string RunTimeCommand(string operation, string id, out int status)
        {
            status = 200;
            if (operation == "InvokeAuthenticationContext")
            {
                Note("InvokeAuthenticationContext");
                Later(() => SignIn());
                return string.Empty;
            }
            string[] context;
            lock (this)
            {
                if (operation != "ReleaseUIContext" || id == null || !uiContexts.TryGetValue(id, out context))
                {
                    status = 404;
                    return "No UI context " + id + ".";
                }
                uiContexts.Remove(id);
            }
            Note("ReleaseUIContext " + id);
            if (context[1] != null)
                Later(() => PostPrompt(context[1]));
            return string.Empty;
        }

        private void Later(Action action)
        {
            new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { Note("failed: " + ex.Message); }
            }) { IsBackground = true }.Start();
        }

        public string Status()
        {
            StringBuilder text = new StringBuilder();
            lock (this)
            {
                text.AppendFormat("HP device {0}:{1} serial {2} model {3}\n", Address, Port, SerialNumber, ModelName);
                if (authentication != null)
                    text.AppendFormat("authentication agent {0} {1} context {2} prompt {3}\n", authentication.id, authentication.authenticationAgent.uri,
                        authentication.serverContextId, authentication.userPromptTarget == null ? "none" : authentication.userPromptTarget.webApplication.uri);
                if (authorization != null)
                    text.AppendFormat("authorization agent {0} {1} context {2} sign-in method {3}\n", authorization.id, authorization.authorizationAgent.uri,
                        authorization.serverContextId, authorization.defaultSignInMethod);
                foreach (StatisticsAgentRecord agent in statistics)
                    text.AppendFormat("statistics agent {0} {1} context {2}\n", agent.id, agent.statisticsAgent.uri, agent.serverContextId);
                foreach (OwnedAccessoryRecord accessory in accessories)
                    text.AppendFormat("accessory {0:X4}:{1:X4} {2} context {3}\n", accessory.vendorId, accessory.productId, accessory.callback.uri, accessory.serverContextId);
                foreach (KeyValuePair<string, string[]> context in uiContexts)
                    text.AppendFormat("ui context {0} {1}\n", context.Key, context.Value[0]);
                text.AppendFormat("signed in: {0}\n", signedIn == null ? "nobody" : signedIn + " with " + permissions.Length + " permissions");
            }
            lock (log)
                foreach (string line in log)
                    text.Append(line).Append('\n');
            return text.ToString();
        }

        /// <summary>Runs a panel command: signin, swipe card, job print|copy|scan|fax [option...], signout, open url.</summary>
        public string Command(string[] args)
        {
            switch (args.Length == 0 ? string.Empty : args[0])
            {
                case "signin":
                    return SignIn();
                case "swipe":
                    return Swipe(args[1]);
                case "job":
                    return Job(args);
                case "signout":
                    return SignOut();
                case "open":
                    string ui = Guid.NewGuid().ToString();
                    lock (this)
                        uiContexts[ui] = new[] { args[1], null };
                    return Note("ui context " + ui + " " + args[1]) + OpenPage(args[1], ui, null);
                default:
                    return "Unknown command; the commands are signin, swipe <card>, job print|copy|scan|fax [sheets=<n>] [color] [duplex] [size=LETTER|LEGAL|LEDGER] [name=<job>] [host=<client>], signout, open <url>.\n";
            }
        }

        /// <summary>Asks the sign-in agent before its prompt; opens the prompt page when it wants one.</summary>
        private string SignIn()
        {
            AuthenticationAgentRecord agent = authentication;
            if (agent == null)
                return Note("no authentication agent");
            string context = Guid.NewGuid().ToString();
            if (!agent.enablePrePromptCheck)
                return Prompt(agent, context);
            PrePromptResult pre;
            try
            {
                pre = Call<IAuthenticationAgentService, PrePromptResult>(agent.authenticationAgent,
                    c => c.GetPrePromptResult(context, "en-US", agent.serverContextId));
            }
            catch (FaultException ex)
            {
                return Note("sign-in refused: the agent's fault " + ex.Message);
            }
            if (pre.resultCode == PrePromptResultCode.Success)
                return SignedIn(context, pre.authenticationInfo);
            if (pre.resultCode == PrePromptResultCode.ProceedToPrompt)
                return Prompt(agent, context);
            return Note("sign-in refused: " + pre.resultCode + " " + pre.failureMessage);
        }

        private string Prompt(AuthenticationAgentRecord agent, string context)
        {
            if (agent.userPromptTarget == null)
                return Note("sign-in refused: no prompt page");
            string ui = Guid.NewGuid().ToString(), url = agent.userPromptTarget.webApplication.uri;
            lock (this)
                uiContexts[ui] = new[] { url, context };
            return Note("prompt in ui context " + ui + " " + url) + OpenPage(url, ui, agent.userPromptTarget.initialPostQueryFormatString);
        }

        private void PostPrompt(string context)
        {
            AuthenticationAgentRecord agent = authentication;
            PostPromptResult post = Call<IAuthenticationAgentService, PostPromptResult>(agent.authenticationAgent,
                c => c.GetPostPromptResult(context, "en-US", agent.serverContextId));
            if (post.resultCode == PostPromptResultCode.Success)
                SignedIn(context, post.authenticationInfo);
            else
                Note("sign-in failed: " + post.resultCode + " " + post.failureMessage);
        }

        /// <summary>Signs the user in and asks the authorization agent for the user's permissions.</summary>
        private string SignedIn(string context, AuthenticationInfo info)
        {
            AuthenticatedUserInfo user = info.authenticatedUserInfo;
            lock (this)
            {
                signedIn = user.userName;
                signedInContext = context;
                permissions = new string[0];
            }
            string text = Note("signed in as " + user.userName + " (" + user.displayName + ")");
            ProxyConfiguration agent = authorization;
            if (agent == null)
                return text;
            try
            {
                UserAuthorizationResult result = Call<IAuthorizationAgentService, UserAuthorizationResult>(agent.authorizationAgent,
                    c => c.AuthorizeUser(new UserAuthorizationData { authenticatedUserInfo = user }, agent.serverContextId));
                lock (this)
                    permissions = result.userPermissionSet ?? new string[0];
                return text + Note("authorized with " + permissions.Length + " permissions");
            }
            catch (FaultException ex)
            {
                return text + Note("authorization refused: " + ex.Message);
            }
        }

        private string SignOut()
        {
            AuthenticationAgentRecord agent = authentication;
            string user = signedIn, context = signedInContext;
            if (user == null)
                return Note("nobody is signed in");
            if (agent != null && agent.enableSignoutNotification)
                Call<IAuthenticationAgentService, object>(agent.authenticationAgent, c => { c.SignOutNotification(context, agent.serverContextId); return null; });
            lock (this)
                signedIn = signedInContext = null;
            return Note("signed out " + user);
        }

        /// <summary>A card read: each owned card reader's callback gets it, then the device signs in.</summary>
        private string Swipe(string card)
        {
            StringBuilder text = new StringBuilder();
            foreach (OwnedAccessoryRecord accessory in accessories.ToList())
            {
                Call<IAccessoriesCallbackService, object>(accessory.callback, c => { c.AccessoryDataNotification(accessory.vendorId, accessory.productId, card, accessory.serverContextId); return null; });
                text.Append(Note("card read by " + accessory.vendorId.ToString("X4") + ":" + accessory.productId.ToString("X4")));
            }
            return text + SignIn();
        }

        /// <summary>A finished job of the signed-in user: its statistics go to each statistics agent.</summary>
        private string Job(string[] args)
        {
            Dictionary<string, string> options = args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "on");
            Func<string, string, string> option = (name, otherwise) => options.ContainsKey(name) ? options[name] : otherwise;
            int sheets = int.Parse(option("sheets", "1"));
            MediaSizeId size = (MediaSizeId)Enum.Parse(typeof(MediaSizeId), "MEDIA_SIZE_" + option("size", "LETTER"));
            ImpressionClassification side = options.ContainsKey("color") ? ImpressionClassification.IMPRESSION_CLASSIFICATION_COLOR : ImpressionClassification.IMPRESSION_CLASSIFICATION_MONOCHROME;
            JobStatisticsData job = new JobStatisticsData
            {
                jobInfo = new JobInfo
                {
                    jobCategory = args[1] == "scan" ? JobCategory.JOB_CATEGORY_SCAN : args[1] == "fax" ? JobCategory.JOB_CATEGORY_FAX : JobCategory.JOB_CATEGORY_PRINT,
                    jobDataSource = args[1] == "copy" ? JobDataSource.JOB_SOURCEDATATYPE_COPY : JobDataSource.JOB_SOURCEDATATYPE_PRINT,
                    jobDestinations = args[1],
                    deviceJobName = option("name", null),
                    jobDoneTimestamp = new Timestamp { time = DateTime.UtcNow }
                },
                driverInfo = new DriverInfo { clientHostName = option("host", null) },
                extendedUserInfo = new ExtendedUserInfo { authenticatedUserInfo = new AuthenticatedUserInfo { userName = signedIn } }
            };
            if (args[1] == "scan")
                job.scanInfo = new ScanInfo { scannedSheetInfo = new ScannedSheetInfo { scannedSheetSets = new[] { new ScannedSheetSet
                    { count = sheets, mediaSizeId = size, plex = options.ContainsKey("duplex") ? Plex.PLEX_TWOSIDEDSHORTEDGE : Plex.PLEX_ONESIDED } } } };
            else
                job.printInfo = new PrintInfo { printedSheetInfo = new PrintedSheetInfo { printedSheetSets = new[] { new PrintedSheetSet
                    { count = sheets, mediaSizeId = size, frontImpressionClassification = side,
                      backImpressionClassification = options.ContainsKey("duplex") ? side : ImpressionClassification.IMPRESSION_CLASSIFICATION_NONE } } } };
            XmlDocument payload = new XmlDocument();
            payload.LoadXml(Write(job));
            string jobId = Guid.NewGuid().ToString();
            uint number = ++ordinal;
            StringBuilder text = new StringBuilder(Note("job " + jobId + " " + args[1] + " of " + (signedIn ?? "nobody") + ", " + sheets + " sheets"));
            foreach (StatisticsAgentRecord agent in statistics.ToList())
            {
                Ack ack = Call<IStatisticsAgentService, Ack>(agent.statisticsAgent,
                    c => c.EndJobNotification(SerialNumber, jobId, number, new XMLElementContainer { Any = new[] { payload.DocumentElement } }, agent.serverContextId));
                text.Append(Note("statistics agent " + agent.id + ": " + ack));
            }
            return text.ToString();
        }

        /// <summary>Calls an agent at its web resource, with its network credentials as basic authentication.</summary>
        private static TResult Call<TChannel, TResult>(WebResourceWithTimeout agent, Func<TChannel, TResult> call)
        {
            Uri uri = new Uri(agent.uri);
            BasicHttpBinding binding = new BasicHttpBinding(uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.SendTimeout = TimeSpan.FromSeconds(agent.responseTimeout > 0 ? agent.responseTimeout : 60);
            ChannelFactory<TChannel> factory = new ChannelFactory<TChannel>(binding, new EndpointAddress(uri));
            try
            {
                TChannel channel = factory.CreateChannel();
                using (new OperationContextScope((IContextChannel)channel))
                {
                    if (agent.networkCredentials != null)
                    {
                        HttpRequestMessageProperty http = new HttpRequestMessageProperty();
                        http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(
                            agent.networkCredentials.userName + ":" + agent.networkCredentials.password));
                        OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = http;
                    }
                    return call(channel);
                }
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>The device's browser opens a page (HTTP) in a UI context, from the device's own address.</summary>
        private string OpenPage(string url, string uiContextId, string initialPost)
        {
            // The device's browser would render the page. Here the page is only fetched, and its
            // HTML comes back as text in the command's answer. Nothing follows its links, runs its
            // scripts or shows it on a panel.
            Uri uri = new Uri(url);
            byte[] body = Encoding.UTF8.GetBytes(initialPost ?? string.Empty);
            string head = (initialPost == null ? "GET " : "POST ") + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority
                + "\r\nOXPd.UIContextID: " + uiContextId + "\r\n"
                + (initialPost == null ? string.Empty : "Content-Type: application/x-www-form-urlencoded\r\nContent-Length: " + body.Length + "\r\n") + "\r\n";
            try
            {
                using (TcpClient client = new TcpClient(new IPEndPoint(IPAddress.Parse(Address), 0)))
                {
                    client.Connect(uri.Host, uri.Port);
                    NetworkStream stream = client.GetStream();
                    byte[] request = Encoding.UTF8.GetBytes(head).Concat(body).ToArray();
                    stream.Write(request, 0, request.Length);
                    string response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    int split = response.IndexOf("\r\n\r\n");
                    string status = response.Substring(0, Math.Max(0, response.IndexOf("\r\n")));
                    if (!status.Contains(" 200 "))
                        return Note("the page failed: " + status);
                    return split < 0 ? string.Empty : response.Substring(split + 4);
                }
            }
            catch (SocketException ex)
            {
                return Note("the page failed: " + ex.Message);
            }
        }
    }
}

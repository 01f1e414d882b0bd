using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;

// Stand-in for DRADEVIO (Konica) MFPs on the network (devices that can't be had here):
//   DradevioMfp.exe serve <address> [<option>...] [<address> [<option>...]...]
//     holds one in-memory MFP per address (127.0.84.11 and the like: all of 127/8 is this machine), each
//     answering the SDK stand-ins' OpenAPI operations on http://<address>:<OpenAPI port>/<operation> and
//     its status on /status; options: password=<administrator password> port=<OpenAPI port, 50001>
//     ssl=on|off functions=<type.major.minor,...> relay=on|off (see MfpDevice). Runs until killed.
//   DradevioMfp.exe status <address>[:<port>]
//     prints what the MFP holds: applications, settings, relay authentication, contents, reboots.
//   DradevioMfp.exe panel <address>[:<port>] pull|browser|auth|scan <server>:<port> "<step>"...
//     a user's steps at the MFP's pull-print (or pull-print browser), authentication or scan panel, sent
//     by the MFP to the application receiving at <server>:<port> (see PanelSteps, AuthPanel, ScanPanel);
//     prints what the panel showed.
namespace DradevioMfp
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "serve")
                return Serve(args);
            if (args.Length == 2 && args[0] == "status")
                return Print(MfpLink.Get(Host(args[1]), Port(args[1]), "/status", 10000), args[1]);
            if (args.Length > 3 && args[0] == "panel")
            {
                MfpMessage request = new MfpMessage();
                request["function"] = args[2];
                request["server"] = args[3];
                request.Write("steps", new List<string>(args).GetRange(4, args.Length - 4));
                MfpMessage answer = MfpLink.Post(null, Host(args[1]), Port(args[1]), "/Panel", request, 600000);
                return Print(answer == null ? null : answer["shown"], args[1]);
            }
            Console.Error.WriteLine("usage: DradevioMfp.exe serve <address> [<option>...]... | status <address>[:<port>] | panel <address>[:<port>] pull|browser|auth|scan <server>:<port> <step>...");
            return 2;
        }

        private static string Host(string address)
        {
            return address.Split(':')[0];
        }

        private static int Port(string address)
        {
            return address.Contains(":") ? int.Parse(address.Split(':')[1]) : 50001;
        }

        private static int Print(string text, string address)
        {
            if (text == null)
            {
                Console.Error.WriteLine("No MFP answers at " + address + ".");
                return 1;
            }
            Console.Write(text);
            return 0;
        }

        private static int Serve(string[] args)
        {
            Dictionary<string, MfpDevice> devices = new Dictionary<string, MfpDevice>();
            List<string> prefixes = new List<string>();
            MfpDevice device = null;
            for (int i = 1; i < args.Length; i++)
            {
                IPAddress address;
                if (IPAddress.TryParse(args[i], out address))
                    devices[args[i]] = device = new MfpDevice(args[i]);
                else if (device == null)
                    throw new ArgumentException("An option before the first address: " + args[i]);
                else
                    device.Set(args[i]);
            }
            foreach (MfpDevice each in devices.Values)
                prefixes.Add("http://" + each.IPAddress + ":" + each.OpenApiPort + "/");
            MfpHttpServer server = new MfpHttpServer(prefixes, (request, body) =>
            {
                MfpDevice called;
                if (!devices.TryGetValue(request.Url.Host, out called) || called.OpenApiPort != request.Url.Port)
                    return null;
                string operation = request.Url.AbsolutePath.Trim('/');
                if (operation == "status")
                    return called.Status();
                MfpMessage message = MfpMessage.Parse(body);
                MfpMessage answer = operation == "Panel" ? Panel(called, message) : called.Answer(operation, message);
                Console.WriteLine("{0} {1}: {2} {3}", called.IPAddress, operation, answer["result"], answer["description"]);
                return answer.ToString();
            });
            server.Start();
            foreach (MfpDevice each in devices.Values)
                Console.Write(each.Status());
            Console.WriteLine("DRADEVIO MFP stand-in ready");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Runs a user's panel steps at the device against the application at the given server.</summary>
        private static MfpMessage Panel(MfpDevice device, MfpMessage request)
        {
            string server = request["server"];
            if (request["function"] == "auth" || request["function"] == "scan")
            {
                MfpMessage shown = new MfpMessage();
                shown["result"] = "Ack";
                shown["shown"] = request["function"] == "auth" ? new AuthPanel(device, Host(server), Port(server)).Run(request.Read<List<string>>("steps"))
                    : new ScanPanel(device, Host(server), Port(server)).Run(request.Read<List<string>>("steps"));
                return shown;
            }
            PullPanel panel = new PullPanel(device, Host(server), Port(server), request["function"] == "browser");
            MfpMessage answer = new MfpMessage();
            answer["result"] = "Ack";
            answer["shown"] = new PanelSteps(panel).Run(request.Read<List<string>>("steps"));
            return answer;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

// Stand-in for HP devices with OXPd on the network (devices that can't be had here):
//   HpDevice.exe serve <port> <address> [password=<administrator password>] [serial=..] [model=..] [<address> [option...]]...
//     one in-memory device per address (127.0.85.11 and the like: all of 127/8 is this machine), each serving
//     its OXPd services over HTTPS on https://<address>:<port>/oxpd/ (discovery at /oxpd/discovery; a
//     self-signed certificate for the port is made when there is none, ../HttpsCertificate.cs), its state on
//     /status and its panel commands on /command (see Device). Runs until killed.
//   HpDevice.exe status <address>:<port>
//     prints what the device holds: the registered agents, card readers, open UI contexts, who is signed in,
//     and what happened.
//   HpDevice.exe <command> <address>:<port> [argument...]
//     a panel command: signin, swipe <card>, job print|copy|scan|fax [sheets=<n>] [color] [duplex]
//     [size=LETTER|LEGAL|LEDGER] [name=<job>] [host=<client>], signout, open <url>; prints what the device did.
namespace HpDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            if (args.Length > 2 && args[0] == "serve")
                return Serve(args);
            if (args.Length > 1)
                return Print(args[1], args[0] == "status" ? null : string.Join("\n", args.Skip(2).Prepend(args[0])));
            Console.Error.WriteLine("usage: HpDevice.exe serve <port> <address> [<option>...]... | status <address>:<port> | <command> <address>:<port> [<argument>...]");
            return 2;
        }

        private static int Print(string device, string command)
        {
            try
            {
                using (WebClient web = new WebClient())
                {
                    string url = "https://" + device + (command == null ? "/status" : "/command");
                    Console.Write(command == null ? web.DownloadString(url) : web.UploadString(url, command));
                }
                return 0;
            }
            catch (WebException ex)
            {
                Console.Error.WriteLine("No HP device answers at " + device + ": " + ex.Message);
                return 1;
            }
        }

        private static int Serve(string[] args)
        {
            int port = int.Parse(args[1]);
            StandIns.HttpsCertificate.Make(port);
            Dictionary<string, Device> devices = new Dictionary<string, Device>();
            Device device = null;
            for (int i = 2; i < args.Length; i++)
            {
                IPAddress address;
                if (IPAddress.TryParse(args[i], out address))
                    devices[args[i]] = device = new Device(args[i], port);
                else if (device == null)
                    throw new ArgumentException("An option before the first address: " + args[i]);
                else
                    device.Set(args[i]);
            }
            HttpListener listener = new HttpListener();
            foreach (string address in devices.Keys)
                listener.Prefixes.Add("https://" + address + ":" + port + "/");
            listener.Start();
            foreach (Device each in devices.Values)
                Console.Write(each.Status());
            Console.WriteLine("HP device stand-in ready");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(state => Serve(context, devices));
            }
        }

        private static void Serve(HttpListenerContext context, Dictionary<string, Device> devices)
        {
            HttpListenerRequest request = context.Request;
            int status = 200;
            string answer;
            try
            {
                Device device;
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
                if (!devices.TryGetValue(request.Url.Host, out device))
                {
                    status = 404;
                    answer = "No device.";
                }
                else if (path[0] == "status")
                    answer = device.Status();
                else if (path[0] == "command")
                    answer = device.Command(body.Split('\n'));
                else if (path.Length == 2 && path[1] == "discovery")
                    answer = device.Discovery();
                else if (path[0] == "oxpd" && path.Length <= 3)
                    answer = device.Answer(path[1], path.Length == 3 ? path[2] : string.Empty, request.QueryString, body, request.Headers["Authorization"], out status);
                else
                {
                    status = 404;
                    answer = "No such resource.";
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message + "\n";
            }
            byte[] data = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Net;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;

// Stand-in for the server side of the DRADEVIO OpenAPI SDK's common library (a device SDK that can't be
// had here). An application's OpenAPI server listens on its receive port (DevServices.DeviceRequestReceivers)
// and the MFP calls it over HTTP: here the MFP stand-in (stubs/DradevioMfp) posts each panel request as an
// MfpMessage. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade
{
    /// <summary>An application server the MFPs call back.</summary>
    public interface IOpenAPIServer
    {
        void StartService();
        void StopService();
        bool IsStarted { get; }
    }

    /// <summary>
    /// A device function an application serves; the value is the device's function code (several
    /// names of one function share it). NetworkDeviceAuthenticationAgent and ScanCounter are this
    /// stand-in's codes for the network card-reader agent and the counting (charging) device.
    /// </summary>
    public enum ApplicationType
    {
        Scan = 1,
        Pull = 3,
        Job = 4,
        JobLogSync = 4,
        Authentication = 5,
        Auth = 5,
        AuthenticationServer = 5,
        Setup = 6,
        NetworkDeviceAuthenticationAgent = 12,
        ScanCounter = 13
    }

    /// <summary>The SSL/TLS versions a server accepts.</summary>
    [Flags]
    public enum SslProtocolType
    {
        SystemDefault = 0,
        Ssl3 = 1,
        Tls = 2,
        Tls11 = 4,
        Tls12 = 8,
        Tls13 = 16
    }

    /// <summary>How much the SDK logs.</summary>
    public enum SDKLogLevel { Normal }

    /// <summary>The settings the servers of this process start with.</summary>
    public static partial class SDKServicePointManager
    {
        /// <summary>How a server receives the devices' requests.</summary>
        public static class Server
        {
            public static int Port = 50003;
            public static bool Ssl;
            public static int ReceiveTimeout = 30000;
            public static int KeepAliveTimeout = 30000;
            public static string CertificateFilePath;
            public static bool ClientCertificateRequired;
            public static SslProtocolType SslProtocolType;
            public static bool UseProxy;
        }

        /// <summary>How the servers send to the devices.</summary>
        public static class Client
        {
            public static int Port = 50001;
            public static bool Ssl;
            public static string CertificateFile;
            public static int RequestTimeout = 30000;
            public static Uri ProxyUri;
            public static System.Net.ICredentials ProxyCredentials;
            /// <summary>Whether requests first ask the device's description for its port and SSL (this stand-in always uses Port and Ssl).</summary>
            public static bool UseDeviceDescription;
        }

        /// <summary>The device login the servers use.</summary>
        public static class OpenAPIAuthentication
        {
            public static string LoginName;
            public static string Password;
        }

        public static class OpenAPIVersion
        {
            public static int Major = 2;
            public static int Minor;
        }

        public static class Log
        {
            public static SDKLogLevel LogLevel;
            public static string OutputDirectory;
            public static int MaxFileSize;
        }
    }

    /// <summary>An error the SDK reports to the application.</summary>
    public class SDKLibraryException : Exception
    {
        public SDKLibraryException(string message) : base(message) { }
    }
}

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Exceptions
{
    /// <summary>Raised by a server start when another server already receives on that port and function.</summary>
    public class ReceivePortInUseException : SDKLibraryException
    {
        public ReceivePortInUseException(string message) : base(message) { }
    }
}

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices
{
    using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Exceptions;

    /// <summary>A started server that takes the requests of one device function.</summary>
    public interface IDeviceRequestReceiver
    {
        /// <summary>The event data of a device request of this name, its answer empty; null for a request the server does not know.</summary>
        EventArgs CreateRequest(string name);

        /// <summary>Raises the request's event, whose handler fills the answer; false when the server does not take it.</summary>
        bool Receive(EventArgs e);
    }

    /// <summary>
    /// The receive ports of the started servers in this process. Each port listens on HTTP while a server
    /// receives there; a device posts its request for a function (3 PullPrint, 5 Authentication, 9 PullPrint
    /// Browser...) to /&lt;function&gt;/&lt;request name&gt;, as an MfpMessage of the request's event data, and
    /// gets the event data back with the application's answer. The device's address is the caller's.
    /// </summary>
    public static class DeviceRequestReceivers
    {
        private class ReceivePort
        {
            public MfpHttpServer Listener;
            public readonly Dictionary<int, IDeviceRequestReceiver> Servers = new Dictionary<int, IDeviceRequestReceiver>();
        }

        private static readonly Dictionary<int, ReceivePort> s_Ports = new Dictionary<int, ReceivePort>();

        public static void Open(int port, int functionType, IDeviceRequestReceiver server)
        {
            lock (s_Ports)
            {
                ReceivePort open;
                if (s_Ports.TryGetValue(port, out open) && open.Servers.ContainsKey(functionType))
                    throw new ReceivePortInUseException("Port " + port + " already receives function " + functionType + ".");
                if (open == null)
                {
                    open = new ReceivePort();
                    ReceivePort answering = open;
                    open.Listener = new MfpHttpServer(new string[] { "http://*:" + port + "/" }, (request, body) => Answer(answering, request, body));
                    open.Listener.Start();
                    s_Ports[port] = open;
                }
                open.Servers[functionType] = server;
            }
        }

        public static void Close(int port, int functionType, IDeviceRequestReceiver server)
        {
            lock (s_Ports)
            {
                ReceivePort open;
                IDeviceRequestReceiver receiving;
                if (!s_Ports.TryGetValue(port, out open) || !open.Servers.TryGetValue(functionType, out receiving) || receiving != server)
                    return;
                open.Servers.Remove(functionType);
                if (open.Servers.Count > 0)
                    return;
                open.Listener.Stop();
                s_Ports.Remove(port);
            }
        }

        private static string Answer(ReceivePort port, HttpListenerRequest request, string body)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
            int functionType;
            IDeviceRequestReceiver server = null;
            lock (s_Ports)
                if (path.Length == 2 && int.TryParse(path[0], out functionType))
                    port.Servers.TryGetValue(functionType, out server);
            EventArgs e = server == null ? null : server.CreateRequest(path[1]);
            MfpMessage answer = new MfpMessage();
            if (e == null)
                return Refuse(answer, "No application receives " + request.Url.AbsolutePath + ".");
            MfpMessage.Parse(body).ReadInto(string.Empty, e);
            System.Reflection.FieldInfo address = e.GetType().GetField("IPAddress");
            if (address != null)
                address.SetValue(e, request.RemoteEndPoint.Address.ToString());
            try
            {
                if (!server.Receive(e))
                    return Refuse(answer, "The application does not take " + path[1] + " from " + request.RemoteEndPoint.Address + ".");
            }
            catch (Exception ex)
            {
                return Refuse(answer, ex.Message);
            }
            answer["result"] = "Ack";
            return answer.Write(string.Empty, e).ToString();
        }

        private static string Refuse(MfpMessage answer, string description)
        {
            answer["result"] = "Refused";
            answer["description"] = description;
            return answer.ToString();
        }
    }
}

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Utility
{
    // Imported by callers; none of its members is called.
    internal static class NamespaceMarker { }
}

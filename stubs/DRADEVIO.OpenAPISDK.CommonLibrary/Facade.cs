using System;
using System.Collections.Generic;

// Stand-in for the server side of the DRADEVIO OpenAPI SDK's common library (a device SDK that can't be
// had here). In the real SDK an application's OpenAPI server listens on a TCP port and the MFP calls it
// over HTTP(S). Here a started server opens its port in DevServices.DeviceRequestReceivers instead, and
// the simulated panels of the in-memory devices (CommonLibrary.DeviceModel.MfpDevice) find it there and
// hand it their requests in-process. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade
{
    /// <summary>An application server the MFPs call back.</summary>
    public interface IOpenAPIServer
    {
        void StartService();
        void StopService();
        bool IsStarted { get; }
    }

    /// <summary>A device function an application serves; the value is the device's function code.</summary>
    public enum ApplicationType
    {
        Authentication = 5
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
    public enum SDKLogLevel { }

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

    /// <summary>
    /// The receive ports of the started servers in this process, by port and device function type (3
    /// PullPrint, 5 Authentication, 9 PullPrint Browser...): where a device's request for that function
    /// on that port arrives.
    /// </summary>
    public static class DeviceRequestReceivers
    {
        private static readonly Dictionary<string, object> s_Receivers = new Dictionary<string, object>();

        public static void Open(int port, int functionType, object server)
        {
            lock (s_Receivers)
            {
                if (s_Receivers.ContainsKey(port + "/" + functionType))
                    throw new ReceivePortInUseException("Port " + port + " already receives function " + functionType + ".");
                s_Receivers[port + "/" + functionType] = server;
            }
        }

        public static void Close(int port, int functionType, object server)
        {
            lock (s_Receivers)
            {
                object open;
                if (s_Receivers.TryGetValue(port + "/" + functionType, out open) && open == server)
                    s_Receivers.Remove(port + "/" + functionType);
            }
        }

        /// <summary>The server receiving the function on the port, or null when none does.</summary>
        public static object Find(int port, int functionType)
        {
            object server;
            lock (s_Receivers)
                s_Receivers.TryGetValue(port + "/" + functionType, out server);
            return server;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.Utility
{
    // Imported by callers; none of its members is called.
    internal static class NamespaceMarker { }
}

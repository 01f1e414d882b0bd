// Stand-in for the Cassini web server library (Cassini.Server), which no registry serves: serves an
// ASP.NET application folder on http://127.0.0.1:<port>/ through System.Net.HttpListener and the
// ASP.NET runtime (System.Web.Hosting.ApplicationHost). As with Cassini, the ASP.NET application
// domain must find this assembly (its Host): in the application's bin folder, or on MONO_PATH. Only
// the members 115 calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Cassini
{
    public class Server
    {
        private readonly int port;
        private readonly string virtualPath;
        private readonly string physicalPath;
        private HttpListener listener;
        private Host host;

        public Server(int port, string virtualPath, string physicalPath)
        {
            this.port = port;
            this.virtualPath = virtualPath;
            this.physicalPath = Path.GetFullPath(physicalPath);
        }

        public void Start()
        {
            host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), virtualPath, physicalPath);
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Only the listener is closed here. The ASP.NET application domain created in Start stays
        /// loaded, unlike Cassini, whose Stop also shuts its host down.
        /// </summary>
        public void Stop()
        {
            if (listener != null)
                listener.Close();
            listener = null;
        }

        private void Listen()
        {
            while (listener != null)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                byte[] body;
                using (MemoryStream stream = new MemoryStream())
                {
                    request.InputStream.CopyTo(stream);
                    body = stream.ToArray();
                }
                List<string[]> headers = new List<string[]>();
                foreach (string name in request.Headers.AllKeys)
                    headers.Add(new[] { name, request.Headers[name] });
                Response response = host.Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'),
                    request.ProtocolVersion.ToString(), headers.ToArray(), body, request.RemoteEndPoint.Address.ToString());
                context.Response.StatusCode = response.Status;
                foreach (string[] header in response.Headers)
                {
                    if (header[0].Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        continue;
                    context.Response.AddHeader(header[0], header[1]);
                }
                context.Response.ContentLength64 = response.Body.Length;
                context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Console.Error.WriteLine(ex);
            }
            finally
            {
                context.Response.Close();
            }
        }
    }

    /// <summary>A response of the application, as it crosses back from its domain.</summary>
    [Serializable]
    public class Response
    {
        public int Status = 200;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body = new byte[0];
    }

    /// <summary>Runs requests in the ASP.NET application's domain.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Response Process(string verb, string path, string query, string protocol, string[][] headers, byte[] body, string remoteAddress)
        {
            Response response = new Response();
            MemoryStream output = new MemoryStream();
            Request request = new Request(verb, path, query, protocol, headers, body, remoteAddress, response, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            response.Body = output.ToArray();
            return response;
        }
    }

    internal class Request : SimpleWorkerRequest
    {
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        private readonly string verb, path, query, protocol, remoteAddress;
        private readonly string[][] headers;
        private readonly byte[] body;
        private readonly Response response;
        private readonly MemoryStream output;

        public Request(string verb, string path, string query, string protocol, string[][] headers, byte[] body, string remoteAddress, Response response, MemoryStream output)
            : base(path.TrimStart('/'), query, new StringWriter())
        {
            this.verb = verb;
            this.path = path;
            this.query = query;
            this.protocol = protocol;
            this.headers = headers;
            this.body = body;
            this.remoteAddress = remoteAddress;
            this.response = response;
            this.output = output;
        }

        public override string GetHttpVerbName() { return verb; }
        public override string GetUriPath() { return path; }
        // The file's path ends with the first segment that has an extension, the rest is path info
        // (SimpleWorkerRequest would take what follows the first folder for path info).
        public override string GetFilePath() { return FileEnd() < 0 ? path : path.Substring(0, FileEnd()); }
        public override string GetPathInfo() { return FileEnd() < 0 ? string.Empty : path.Substring(FileEnd()); }

        private int FileEnd()
        {
            int dot = path.IndexOf('.');
            return dot < 0 ? -1 : path.IndexOf('/', dot);
        }

        public override string GetFilePathTranslated()
        {
            string appPath = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            return Path.Combine(HttpRuntime.AppDomainAppPath, GetFilePath().Substring(appPath.Length).TrimStart('/'));
        }
        public override string GetHttpVersion() { return "HTTP/" + protocol; }
        public override string GetQueryString() { return query; }
        public override string GetRawUrl() { return string.IsNullOrEmpty(query) ? path : path + "?" + query; }
        public override string GetRemoteAddress() { return remoteAddress; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override string GetKnownRequestHeader(int index)
        {
            return Header(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return Header(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> unknown = new List<string[]>();
            foreach (string[] h in headers)
                if (GetKnownRequestHeaderIndex(h[0]) < 0)
                    unknown.Add(h);
            return unknown.ToArray();
        }

        private string Header(string name)
        {
            foreach (string[] h in headers)
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase))
                    return h[1];
            return null;
        }

        public override void SendStatus(int statusCode, string statusDescription) { response.Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value }); }
        public override void SendUnknownResponseHeader(string name, string value) { response.Headers.Add(new[] { name, value }); }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] data = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(data, 0, data.Length);
                output.Write(data, 0, read);
            }
        }

        /// <summary>
        /// Nothing is sent on a flush here. The whole response is collected in memory and written
        /// to the client only after EndOfRequest, whereas Cassini writes buffered output to the
        /// connection each time the runtime flushes.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }
}

// Stand-in for a PrintUsage print server's content download, which the MFP sites preview held jobs
// with: GET http://127.0.0.1:<contentPort>/Content/<job>?format=...&dpi=...&color=... answers the
// job's spool file, <dataFolder>/content/<job>.* (404 when there is none). Started by
// `PrintUsageServer.exe <dataFolder> <port> <contentPort>`.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace PrintUsageServer
{
    public class ContentServer
    {
        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();

        public ContentServer(string folder, int port)
        {
            this.folder = Path.Combine(folder, "content");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/Content/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    string job = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring("/Content/".Length));
                    string file = Directory.Exists(folder) && job.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                        ? Directory.GetFiles(folder, job + ".*").FirstOrDefault() : null;
                    if (file == null)
                        context.Response.StatusCode = 404;
                    else
                        using (FileStream content = File.OpenRead(file))
                            content.CopyTo(context.Response.OutputStream);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }
    }
}

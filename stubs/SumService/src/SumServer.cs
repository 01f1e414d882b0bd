// Stand-in for the Abacus SUM server, the central accounting server that takes the activities
// (print, copy, scan and fax jobs) the devices report; it is not in the repo. It takes the
// ActivityList XML that AbacusMFPCommonLib's ActivityUploader posts to
// http://<server>:<port>/AbacusSUM/UploadActivities, records each upload in its records file as one
// line, and answers OK with the count of activities taken, or 400 when the body is no activity list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace SumService
{
    public class SumServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string recordsFile;
        private readonly List<XmlDocument> uploads = new List<XmlDocument>();

        public SumServer(int port, string recordsFile)
        {
            this.recordsFile = recordsFile;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/AbacusSUM/");
        }

        /// <summary>
        /// The activity lists taken so far, oldest first.
        /// </summary>
        public XmlDocument[] Uploads
        {
            get { lock (uploads) return uploads.ToArray(); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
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
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string reply;
            try
            {
                if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/UploadActivities", StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException("only POST /AbacusSUM/UploadActivities is served");
                XmlDocument upload = new XmlDocument();
                upload.Load(context.Request.InputStream);
                XmlNodeList activities = upload.SelectNodes("/activities/activity");
                if (activities.Count == 0)
                    throw new InvalidDataException("no activities in the upload");
                lock (uploads)
                {
                    uploads.Add(upload);
                    if (!string.IsNullOrEmpty(recordsFile))
                        File.AppendAllText(recordsFile, upload.OuterXml + Environment.NewLine);
                }
                reply = "<uploadresult status=\"ok\" count=\"" + activities.Count + "\"/>";
            }
            catch (Exception ex)
            {
                status = 400;
                reply = "<uploadresult status=\"error\" message=\"" + System.Security.SecurityElement.Escape(ex.Message) + "\"/>";
            }
            byte[] data = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}

// Stand-in for the print client's tracking agent, the desktop program that holds follow-me jobs and
// prints them when a device releases them; it is not in the repo. It takes the job-control requests
// that AbacusFollowmeJobProcessor posts to http://<client>:<port>/jobcontrol (the request XML between
// <!--DataRequestStart--> and <!--DataRequestEnd-->), records each one in its records file as one
// line, and answers OK. Nothing is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace TrackingAgent
{
    public class TrackingAgentServer
    {
        private const string StartMarker = "<!--DataRequestStart-->";
        private const string EndMarker = "<!--DataRequestEnd-->";

        private readonly HttpListener listener = new HttpListener();
        private readonly string recordsFile;
        private readonly List<XmlDocument> requests = new List<XmlDocument>();

        public TrackingAgentServer(int port, string recordsFile)
        {
            this.recordsFile = recordsFile;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/jobcontrol/");
        }

        /// <summary>
        /// The job-control requests taken so far, oldest first.
        /// </summary>
        public XmlDocument[] Requests
        {
            get { lock (requests) return requests.ToArray(); }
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
            string reply = "<jobcontrolresponse status=\"ok\"/>";
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                int start = body.IndexOf(StartMarker, StringComparison.Ordinal);
                int end = body.IndexOf(EndMarker, StringComparison.Ordinal);
                if (context.Request.HttpMethod != "POST" || start < 0 || end < start)
                    throw new InvalidDataException("no job-control request in the body");
                string xml = body.Substring(start + StartMarker.Length, end - start - StartMarker.Length);
                XmlDocument request = new XmlDocument();
                request.LoadXml(xml);
                if (request.SelectSingleNode("/jobcontrolrequest/job") == null)
                    throw new InvalidDataException("no job in the request");
                lock (requests)
                {
                    requests.Add(request);
                    if (!string.IsNullOrEmpty(recordsFile))
                        File.AppendAllText(recordsFile, request.OuterXml + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                status = 400;
                reply = "<jobcontrolresponse status=\"error\" message=\"" + System.Security.SecurityElement.Escape(ex.Message) + "\"/>";
            }
            byte[] data = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}

// Stand-in for the e-mail processor, the server that sends the mails of the site's scan to e-mail
// (AbacusAuth's ScanToEmailRequestHandler posts a <mail_request> to the setting scantoemailweblink); it
// is not in the repo and no mail is sent here. It takes the mail request at
// http://127.0.0.1:<port>/EmailProcessor, checks that it names a sender, a recipient and its attachments,
// records it as one line of its records file, and answers OK; a body that is no mail request gets 400.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace EmailProcessor
{
    public class EmailProcessorServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string recordsFile;

        public EmailProcessorServer(int port, string recordsFile)
        {
            this.recordsFile = recordsFile;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/EmailProcessor/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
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
                if (context.Request.HttpMethod != "POST")
                    throw new InvalidDataException("only POST /EmailProcessor is served");
                XmlDocument mail = new XmlDocument();
                mail.Load(context.Request.InputStream);
                if (mail.SelectSingleNode("/mail_request/from/address/@id") == null || mail.SelectSingleNode("/mail_request/to/address/@id") == null)
                    throw new InvalidDataException("the mail request names no sender or no recipient");
                XmlNodeList attachments = mail.SelectNodes("/mail_request/attchments/attachment");
                foreach (XmlElement attachment in attachments)
                    Convert.FromBase64String(attachment.GetAttribute("data"));
                lock (listener)
                    File.AppendAllText(recordsFile, mail.DocumentElement.OuterXml + Environment.NewLine);
                reply = "<mail_response status=\"ok\" attachments=\"" + attachments.Count + "\"/>";
            }
            catch (Exception ex)
            {
                status = 400;
                reply = "<mail_response status=\"error\" message=\"" + SecurityElement.Escape(ex.Message) + "\"/>";
            }
            byte[] data = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml";
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}

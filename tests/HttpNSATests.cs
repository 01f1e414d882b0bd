/*
 * Tests NSAHandler two ways: in-process, where Post wraps a form body in a SimpleWorkerRequest and
 * returns what the handler wrote; and over HTTP, where scripts/start-httpnsa serves the site on a
 * free port. The operation is chosen by the theOperation field and paths are sent in destDir and
 * destName. Success answers with an empty body or the listing or file text, and failures answer
 * with XRX codes.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using HttpNSA;
using Xunit;

namespace Backend.Tests
{
    public class HttpNSATests
    {
        // A POST of form fields to the handler, as ASP.NET hands it on.
        class FormPost : SimpleWorkerRequest
        {
            readonly byte[] body;
            readonly string type;
            public FormPost(byte[] body, string type, TextWriter output)
                : base("/", Path.GetTempPath(), "nsa.ashx", "", output) { this.body = body; this.type = type; }
            public override string GetHttpVerbName() => "POST";
            /// <summary>
            /// Content-Type and Content-Length come from the body given; every other header is left
            /// to the base class.
            /// </summary>
            public override string GetKnownRequestHeader(int index) =>
                index == HeaderContentType ? type : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
            public override byte[] GetPreloadedEntityBody() => body;
            /// <summary>
            /// Declaring the body entirely preloaded means the request reads the form only from
            /// GetPreloadedEntityBody.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() => true;
        }

        /// <summary>
        /// A body passed in replaces the fields, so the same helper can send multipart data;
        /// otherwise the fields are sent as ASCII.
        /// </summary>
        static string Post(string fields, byte[] body = null, string type = "application/x-www-form-urlencoded")
        {
            var output = new StringWriter();
            var context = new HttpContext(new FormPost(body ?? Encoding.ASCII.GetBytes(fields), type, output));
            new NSAHandler().ProcessRequest(context);
            // Flush is needed, since the response goes to the StringWriter only when flushed.
            context.Response.Flush();
            return output.ToString();
        }

        static string Q(string s) => HttpUtility.UrlEncode(s);

        /// <summary>
        /// Walks up from the base directory until a directory holding scripts/start-httpnsa is
        /// found; scripts are started from there.
        /// </summary>
        static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "scripts", "start-httpnsa"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        // The site as scripts/start-httpnsa serves it (nginx + fastcgi-mono-server4), driven over HTTP.
        [Fact]
        public void ServedSiteFilesListsReadsAndDeletes()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string root = Path.Combine(Path.GetTempPath(), "nsa" + Guid.NewGuid().ToString("N"));
            var start = new System.Diagnostics.ProcessStartInfo("bash", "scripts/start-httpnsa " + port)
                { WorkingDirectory = Root(), UseShellExecute = false, RedirectStandardOutput = true };
            // SERVE_ASPNET_RUN is set under the test's own temp root, so the Directory.Delete in
            // finally removes everything the site created.
            start.EnvironmentVariables["SERVE_ASPNET_RUN"] = Path.Combine(root, "run");
            var site = System.Diagnostics.Process.Start(start);
            try
            {
                string url = "http://127.0.0.1:" + port + "/scan/nsa";
                Func<string, byte[], string> post = (type, body) =>
                {
                    using (var web = new System.Net.WebClient())
                    {
                        web.Headers[System.Net.HttpRequestHeader.ContentType] = type;
                        return Encoding.ASCII.GetString(web.UploadData(url, body));
                    }
                };
                Func<string, string> form = fields => post("application/x-www-form-urlencoded", Encoding.ASCII.GetBytes(fields));
                string dir = Path.Combine(root, "box.xsm");
                // A WebException is retried for up to 120 tries, about 60 s, while the site
                // starts; at i = 120 the filter is false and the exception fails the test, and an
                // assert failure is not a WebException, so it fails at once.
                for (int i = 0; ; i++)
                {
                    try { Assert.Equal("", form("theOperation=MakeDir&destDir=" + Q(dir))); break; }
                    catch (System.Net.WebException) when (i < 120) { System.Threading.Thread.Sleep(500); }
                }
                Assert.True(Directory.Exists(dir));

                string boundary = "BOUNDARY";
                // Four parts: the operation, the target folder and name, and the file part with
                // content "line1\nline2" whose CRLF ends the part.
                string multipart = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"theOperation\"\r\n\r\nPutFile\r\n"
                    + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"destDir\"\r\n\r\n" + dir + "\r\n"
                    + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"destName\"\r\n\r\njob.txt\r\n"
                    + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"f\"; filename=\"job.txt\"\r\nContent-Type: text/plain\r\n\r\nline1\nline2\r\n"
                    + "--" + boundary + "--\r\n";
                Assert.Equal("", post("multipart/form-data; boundary=" + boundary, Encoding.ASCII.GetBytes(multipart)));

                // ListDir answers with one name per line, each ended by "\n".
                Assert.Equal("job.txt\n", form("theOperation=ListDir&destDir=" + Q(dir)));
                Assert.Equal("line1\nline2\n", form("theOperation=GetFile&destName=job.txt&destDir=" + Q(dir)));
                Assert.Equal("", form("theOperation=DeleteFile&destName=job.txt&destDir=" + Q(dir)));
                Assert.False(File.Exists(Path.Combine(dir, "job.txt")));
                File.WriteAllText(Path.Combine(dir, "left.dat"), "x");
                // With delDir=0 only the contents go and the folder stays, which the next assert
                // checks before RemoveDir deletes it.
                Assert.Equal("", form("theOperation=DeleteDirContents&delDir=0&destDir=" + Q(dir)));
                Assert.Empty(Directory.GetFileSystemEntries(dir));
                Assert.Equal("", form("theOperation=RemoveDir&destDir=" + Q(dir)));
                Assert.False(Directory.Exists(dir));
            }
            finally
            {
                // The site is stopped with the kill command and given up to 10 s to exit before
                // its run folder is deleted.
                System.Diagnostics.Process.Start("kill", site.Id.ToString()).WaitForExit();
                site.WaitForExit(10000);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void RefusedNamesAndUnknownOperationsAnswerWithErrorCodes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nsa" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "keep.exe"), "x");
            // A .exe name is refused for deletion, and so is clearing a folder that holds it; the
            // last assert shows keep.exe still exists.
            Assert.Equal("XRXBADNAME", Post("theOperation=DeleteFile&destName=keep.exe&destDir=" + Q(dir)));
            Assert.Equal("XRXBADNAME", Post("theOperation=DeleteDirContents&delDir=0&destDir=" + Q(dir)));
            Assert.Equal("XRXNOTFOUND", Post("theOperation=ListDir&destDir=" + Q(dir + "/none")));
            Assert.Equal("XRXNOTFOUND", Post("theOperation=DeleteDirContents&delDir=0&destDir=" + Q(dir + "/none.lck")));
            // An unknown operation, sent without other fields, answers XRXERROR.
            Assert.Equal("XRXERROR", Post("theOperation=Format"));
            Assert.True(File.Exists(Path.Combine(dir, "keep.exe")));
            Directory.Delete(dir, true);
        }
    }
}

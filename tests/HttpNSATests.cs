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
            public override string GetKnownRequestHeader(int index) =>
                index == HeaderContentType ? type : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
            public override byte[] GetPreloadedEntityBody() => body;
            public override bool IsEntireEntityBodyIsPreloaded() => true;
        }

        static string Post(string fields, byte[] body = null, string type = "application/x-www-form-urlencoded")
        {
            var output = new StringWriter();
            var context = new HttpContext(new FormPost(body ?? Encoding.ASCII.GetBytes(fields), type, output));
            new NSAHandler().ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        static string Q(string s) => HttpUtility.UrlEncode(s);

        [Fact]
        public void FilesAreFiledListedReadAndDeleted()
        {
            string root = Path.Combine(Path.GetTempPath(), "nsa" + Guid.NewGuid().ToString("N"));
            string dir = Path.Combine(root, "box.xsm");
            Assert.Equal("", Post("theOperation=MakeDir&destDir=" + Q(dir)));
            Assert.True(Directory.Exists(dir));

            string boundary = "BOUNDARY";
            string multipart = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"theOperation\"\r\n\r\nPutFile\r\n"
                + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"destDir\"\r\n\r\n" + dir + "\r\n"
                + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"destName\"\r\n\r\njob.txt\r\n"
                + "--" + boundary + "\r\nContent-Disposition: form-data; name=\"f\"; filename=\"job.txt\"\r\nContent-Type: text/plain\r\n\r\nline1\nline2\r\n"
                + "--" + boundary + "--\r\n";
            Assert.Equal("", Post(null, Encoding.ASCII.GetBytes(multipart), "multipart/form-data; boundary=" + boundary));

            Assert.Equal("job.txt\n", Post("theOperation=ListDir&destDir=" + Q(dir)));
            Assert.Equal("line1\nline2\n", Post("theOperation=GetFile&destName=job.txt&destDir=" + Q(dir)));
            Assert.Equal("", Post("theOperation=DeleteFile&destName=job.txt&destDir=" + Q(dir)));
            Assert.False(File.Exists(Path.Combine(dir, "job.txt")));
            Assert.Equal("", Post("theOperation=RemoveDir&destDir=" + Q(dir)));
            Assert.False(Directory.Exists(dir));
            Directory.Delete(root, true);
        }

        [Fact]
        public void RefusedNamesAndUnknownOperationsAnswerWithErrorCodes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nsa" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "keep.exe"), "x");
            Assert.Equal("XRXBADNAME", Post("theOperation=DeleteFile&destName=keep.exe&destDir=" + Q(dir)));
            Assert.Equal("XRXBADNAME", Post("theOperation=DeleteDirContents&delDir=0&destDir=" + Q(dir)));
            Assert.Equal("XRXNOTFOUND", Post("theOperation=ListDir&destDir=" + Q(dir + "/none")));
            Assert.Equal("XRXNOTFOUND", Post("theOperation=DeleteDirContents&delDir=0&destDir=" + Q(dir + "/none.lck")));
            Assert.Equal("XRXERROR", Post("theOperation=Format"));
            Assert.True(File.Exists(Path.Combine(dir, "keep.exe")));
            Directory.Delete(dir, true);
        }
    }
}

/*
 * Logs raw HTTP request and response bodies to a file by wrapping the ASP.NET filter streams. Each
 * subclass takes the request's or response's current Filter as the inner stream, along with a
 * header line, and the shared base passes every chunk through while appending it to the log file.
 */
using System;
using System.IO;
using System.Web;

namespace AbacusAuth
{
    /// <summary>
    /// Request filter of the HTTP log: hands the request body on unchanged and appends what it reads
    /// to the log file.
    /// </summary>
    public class TORVALIXRequestFilter : TORVALIXHttpLogFilter
    {
        /// <summary>
        /// The header names the method and raw URL, so request bodies can be matched to their calls
        /// in the log.
        /// </summary>
        public TORVALIXRequestFilter(HttpRequest request, string logFileName)
            : base(request.Filter, logFileName, "REQUEST " + request.HttpMethod + " " + request.RawUrl)
        {
        }
    }

    /// <summary>
    /// Response filter of the HTTP log: writes the response body on unchanged and appends it to the log file.
    /// </summary>
    public class TORVALIXResponseFilter : TORVALIXHttpLogFilter
    {
        public TORVALIXResponseFilter(HttpResponse response, string logFileName)
            : base(response.Filter, logFileName, "RESPONSE")
        {
        }
    }

    public abstract class TORVALIXHttpLogFilter : Stream
    {
        private readonly Stream m_oInner;
        private readonly string m_sLogFileName;
        private bool m_bHeaderWritten;
        private readonly string m_sHeader;

        protected TORVALIXHttpLogFilter(Stream inner, string logFileName, string header)
        {
            m_oInner = inner;
            m_sLogFileName = logFileName;
            m_sHeader = header;
        }

        private void Log(byte[] buffer, int offset, int count)
        {
            // Locks on the type, one lock for every filter instance, so chunks from concurrent
            // requests do not mix within a write; the file is opened per chunk in append mode with
            // sharing, so other readers and writers can keep it open.
            lock (typeof(TORVALIXHttpLogFilter))
            {
                using (FileStream log = new FileStream(m_sLogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    // The header, with a local timestamp in sortable format, goes out once per
                    // filter instance, before its first chunk; a body that is never read or
                    // written leaves no header.
                    if (!m_bHeaderWritten)
                    {
                        byte[] header = System.Text.Encoding.UTF8.GetBytes(Environment.NewLine + DateTime.Now.ToString("s") + " " + m_sHeader + Environment.NewLine);
                        log.Write(header, 0, header.Length);
                        m_bHeaderWritten = true;
                    }
                    log.Write(buffer, offset, count);
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = m_oInner.Read(buffer, offset, count);
            // Logs only the bytes actually read; a 0 at end of stream logs nothing.
            if (read > 0)
                Log(buffer, offset, read);
            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Logs before passing on, so a chunk appears in the log even when the inner write then
            // throws.
            Log(buffer, offset, count);
            m_oInner.Write(buffer, offset, count);
        }

        public override bool CanRead { get { return m_oInner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return m_oInner.CanWrite; } }
        public override long Length { get { return m_oInner.Length; } }
        public override long Position { get { return m_oInner.Position; } set { throw new NotSupportedException(); } }
        public override void Flush() { m_oInner.Flush(); }
        /// <summary>
        /// Closes the wrapped stream as well as this one.
        /// </summary>
        public override void Close() { m_oInner.Close(); base.Close(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}

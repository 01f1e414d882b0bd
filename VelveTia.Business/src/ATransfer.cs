using System;
using System.IO;
using System.Net;

namespace VelveTia.Business
{
    /// <summary>
    /// Downloads a job's spool content from its print server, which gives it over HTTP at
    /// http://server:port/&lt;type&gt;/&lt;job&gt;?format=&lt;Format&gt;&amp;dpi=&lt;dpi&gt;&amp;color=&lt;color&gt;
    /// (type "Content" for a held job).
    /// </summary>
    public abstract class ATransfer
    {
        /// <summary>The spool format the transfer asks the server for.</summary>
        protected abstract string Format { get; }

        /// <summary>Saves the content to savePath; false when the server has none.</summary>
        public bool TransferFile(string jobId, string serverName, string httpPort, string savePath, string type, int dpi, string color)
        {
            string url = string.Format("http://{0}:{1}/{2}/{3}?format={4}&dpi={5}&color={6}", serverName, httpPort, type,
                Uri.EscapeDataString(jobId), Format, dpi, Uri.EscapeDataString(color ?? string.Empty));
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] content = client.DownloadData(url);
                    File.WriteAllBytes(savePath, content);
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }
    }

    /// <summary>Transfers a job's XPS content.</summary>
    public class TransferXPS : ATransfer
    {
        protected override string Format { get { return "XPS"; } }
    }

    /// <summary>Transfers a job's PCL, PostScript or PDF content as it was spooled.</summary>
    public class TransferPCLPS : ATransfer
    {
        protected override string Format { get { return "PCLPS"; } }
    }
}

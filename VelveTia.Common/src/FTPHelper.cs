using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace VelveTia.Common
{
    /// <summary>What DownloadFile does with a local file of the same name.</summary>
    public enum FTPLocalFileExistOperation
    {
        skip,
        write
    }

    /// <summary>
    /// A client of an FTP server's folder (RemotePath under the login's folder on RemoteHost:port):
    /// lists, downloads and deletes its files and makes folders. Failures throw the WebException of
    /// the server's answer.
    /// </summary>
    public class FTPHelper
    {
        private readonly string user;
        private readonly string password;
        private readonly int port;

        public string RemoteHost { get; set; }
        public string RemotePath { get; set; }
        public FTPLocalFileExistOperation LocalFileExistOperation { get; set; }

        public FTPHelper(string remoteHost, string remotePath, string user, string password, int port)
        {
            RemoteHost = remoteHost;
            RemotePath = remotePath;
            this.user = user;
            this.password = password;
            this.port = port;
            LocalFileExistOperation = FTPLocalFileExistOperation.write;
        }

        private FtpWebRequest Request(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(string.Format("ftp://{0}:{1}/{2}", RemoteHost, port, path)));
            request.Method = method;
            request.Credentials = string.IsNullOrEmpty(user) ? new NetworkCredential("anonymous", "anonymous@") : new NetworkCredential(user, password);
            return request;
        }

        private string InFolder(string name)
        {
            return string.IsNullOrEmpty(RemotePath) ? name : RemotePath.TrimEnd('/') + "/" + name;
        }

        /// <summary>Makes a folder, named from the login's folder.</summary>
        public void MakeDir(string dirName)
        {
            Request(dirName, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
        }

        /// <summary>The names of the files in the folder.</summary>
        public string[] GetFileList()
        {
            return List(string.IsNullOrEmpty(RemotePath) ? string.Empty : RemotePath.TrimEnd('/') + "/");
        }

        /// <summary>The names in the folder that the name or mask matches; the server refuses a name that is not there.</summary>
        public string[] GetFileList(string mask)
        {
            return List(InFolder(mask));
        }

        private string[] List(string path)
        {
            List<string> names = new List<string>();
            using (WebResponse response = Request(path, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    if (line.Trim().Length > 0)
                        names.Add(Path.GetFileName(line.Trim()));
            }
            return names.ToArray();
        }

        /// <summary>Downloads a file of the folder into localPath (a folder), over a local file of the same name unless LocalFileExistOperation is skip.</summary>
        public void DownloadFile(string localPath, string fileName)
        {
            string local = Path.Combine(localPath, fileName);
            if (File.Exists(local) && LocalFileExistOperation == FTPLocalFileExistOperation.skip)
                return;
            using (WebResponse response = Request(InFolder(fileName), WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream remote = response.GetResponseStream())
            using (FileStream file = File.Create(local))
                remote.CopyTo(file);
        }

        public void DeleteFile(string fileName)
        {
            Request(InFolder(fileName), WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
        }
    }
}

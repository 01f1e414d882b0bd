using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace MirrorPlus.FrameWork.LogManagement
{
    /// <summary>
    /// Writes one trace line per call: time, category, source and messages. Every line goes to the
    /// System.Diagnostics trace listeners; when appSettings "LogPath" names a folder, the line is
    /// also appended to Trace.log in that folder. Logging never throws to its caller.
    /// </summary>
    public static class LogManager
    {
        private static readonly object fileLock = new object();

        public static void Trace(string source)
        {
            Write("General", source, null);
        }

        public static void Trace(string source, TraceCategoryType category, params string[] messages)
        {
            Write(category.ToString(), source, messages);
        }

        public static void Trace(string source, Exception exception, params string[] messages)
        {
            string[] all = new string[(messages == null ? 0 : messages.Length) + 1];
            if (messages != null)
                messages.CopyTo(all, 0);
            all[all.Length - 1] = exception == null ? string.Empty : exception.ToString();
            Write("Exception", source, all);
        }

        private static void Write(string category, string source, string[] messages)
        {
            try
            {
                StringBuilder line = new StringBuilder();
                line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                line.Append(" [").Append(category).Append("] ").Append(source);
                if (messages != null)
                {
                    foreach (string message in messages)
                        line.Append(' ').Append(message);
                }
                string text = line.ToString();
                System.Diagnostics.Trace.WriteLine(text);

                string folder = ConfigurationManager.AppSettings["LogPath"];
                if (!string.IsNullOrEmpty(folder))
                {
                    lock (fileLock)
                    {
                        Directory.CreateDirectory(folder);
                        File.AppendAllText(Path.Combine(folder, "Trace.log"), text + Environment.NewLine);
                    }
                }
            }
            catch (Exception)
            {
                // A failing log write must not break the caller, which often logs from a catch block.
            }
        }
    }
}

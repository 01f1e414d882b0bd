using System;
using System.IO;
using System.Globalization;
using System.Threading;

namespace Obrefen
{
    public class ObrefenLog
    {
        private string serverLocation;
        private Boolean date;
        private string extenstion = ".log";
        private string fileName = "DebugLog";
        private int debugLevel = 1;
        /// <summary>
        /// This flag is static, so switching it turns logging on or off for every instance.
        /// </summary>
        private static Boolean debugFlag = true;

        /// <summary>
        /// create an instance of the new file class.
        /// </summary>
        /// <param name="location">The directory to write the file in.</param>
        public ObrefenLog(String location)
        {

            serverLocation = location;
            try
            {

                // Failure to create the directory is ignored, and the later writes then fail
                // through their retries.
                if (!Directory.Exists(serverLocation))
                {
                    Directory.CreateDirectory(serverLocation);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Name of the file
        /// </summary>
        public string FileName
        {
            // The value must contain a '.', otherwise Substring receives -1 and throws.
            // "trace.txt" splits into the name "trace" and the extension ".txt".
            set { fileName = value.Substring(0, value.LastIndexOf('.')); extenstion = value.Substring(value.LastIndexOf('.')); }
            get { return fileName + extenstion; }
        }
        /// <summary>
        /// Flag with value of true to wite the debug file with a date appended to the end of the file. 
        /// If flag is set to true a file will be created for every day.
        /// </summary>
        public Boolean Date
        {
            set { date = value; }
            get { return date; }
        }
        /// <summary>
        /// Sets the level of debuging. So if the file debug level is set to 2. All sever calls with level 1 and 2 will be written.
        /// </summary>
        public int DebugLevel
        {
            set { debugLevel = value; }
            get { return debugLevel; }
        }



        /// <summary>
        /// Sets The onoff flag to enable/disable logging
        /// </summary>
        public static bool DebugFlag
        {
            set { debugFlag = value; }
            get { return debugFlag; }

        }


        /// <summary>
        /// Write files with a default level of 1
        /// </summary>
        /// <param name="msg">Message to be written</param>
        public void WriteLine(String msg)
        {
            WriteLine("", msg, 1);
        }


        /// <summary>
        /// Write the message with a certain level. Anything in this level and above is written. 
        /// </summary>
        /// <param name="msg">Message to be written</param>
        /// <param name="level">Level of the message</param>
        public void WriteLine(String msg, int level)
        {
            WriteLine("", msg, level);
        }

        /// <summary>
        /// Write the message with a process tag at the beginning of the message.
        /// </summary>
        /// <param name="process">The process that is writing this message</param>
        /// <param name="msg">Message to the written</param>
        public void WriteLine(String process, String msg)
        {
            WriteLine(process, msg, 1);
        }

        /// <summary>
        /// Write the message with a process tag at the beginning of the message and level tags at the end.
        /// </summary>
        /// <param name="process">The process that is writing this message</param>
        /// <param name="msg">Message to the written</param>
        /// <param name="level">Level the message has to be read at.</param>
        public void WriteLine(String process, String msg, int level)
        {
            String outString = msg;
            // A message is written only when its level is at or below DebugLevel and the shared
            // static flag is on. Level 0 passes whenever DebugLevel is 0 or higher.
            if (level <= debugLevel && isDebugOn())
            {
                String path;
                if (date)
                {
                  
					// With Date set, each day gets its own file. For example, DebugLog with ".log"
					// on 5 March 2024 gives DebugLog2024_03_05.log.
					path = serverLocation + "\\" + fileName + System.DateTime.Now.ToString("yyyy_MM_dd",CultureInfo.InvariantCulture) + extenstion;
                }
                else
                {
                    path = serverLocation + "\\" + fileName + extenstion;
                }

                StreamWriter sw = null;
                int count = 0;
                // The loop makes up to five attempts, 100 ms apart when one fails. If the file
                // stays locked, the message is dropped silently.
                while (sw == null && count <= 3)
                {
                    try
                    {
                        sw = new StreamWriter(path, true);
                    }
                    catch
                    {
                        count++;
                        System.Threading.Thread.Sleep(100);
                    }
                }

                if (sw == null)
                {
                    return;
                }

                // A null process throws here. The overloads without a process pass an empty
                // string, which leaves the message with no prefix.
                if (process.Length > 0)
                {
                    outString = process + ": " + msg;
                }
                else
                {
                    outString = msg;
                }
                // The line takes the form "[ 2024_03_05 14:02:07:123 1 ] proc: msg", using
                // invariant culture so the format does not vary with the server locale.
                sw.WriteLine(DateTime.Now.ToString("[ yyyy_MM_dd HH:mm:ss:fff",CultureInfo.InvariantCulture) +" "+ level.ToString(CultureInfo.InvariantCulture) + " ] " + outString);
                sw.Close();
            }
        }

        protected bool isDebugOn()
        {
            return debugFlag;
        }


        /// <summary>
        /// Archive the debug file.
        /// </summary>
        /// <param name="fileName">Name of the archive file</param>
        public void archive(String fileName)
        {
            // This uses the file name without the date suffix, so daily files are not archived.
            // File.Copy throws if the archive name already exists.
            String location = serverLocation + "\\" + FileName;
            File.Copy(location, serverLocation + "\\" + fileName);

            // Truncating after the copy leaves the live log holding one empty line.
            StreamWriter sw = new StreamWriter(location, false);
            sw.WriteLine("");
            sw.Close();
        }
    }


}

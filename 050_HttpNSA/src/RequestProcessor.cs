/*
 * Exposes a small file-management protocol over HTTP. NSAHandler passes each request to
 * RequestProcessor, which reads the "theOperation" form field and dispatches to one static method
 * per operation. Each operation takes its paths from the destDir and destName form fields,
 * validates them, performs the file-system action and writes either content or a short error code
 * to the response. Most operations signal success by writing nothing. Reading and deleting files
 * depend on a file-extension whitelist, and removing directories depends on a directory-name
 * whitelist.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;

namespace HttpNSA
{
	public class NSAHandler : IHttpHandler
	{
		public void ProcessRequest(HttpContext context)
		{
			RequestProcessor.ProcessRequest(context);
		}
		/// <summary>
		/// Returning true lets ASP.NET reuse one instance across requests, which holds because
		/// ProcessRequest keeps no instance state and delegates to a static method.
		/// </summary>
		public bool IsReusable
		{
			get { return true; }
		}
    }

	public class RequestProcessor
	{
        private const string att_constFormVarNameTheOperation      = "theOperation";
        private const string att_constFormVarNameDestinationName   = "destName";
		private const string att_constFormVarNameDestinationDirectory = "destDir";
		private const string att_constFormVarNameDeleteDirectory = "delDir";
        /// <summary>
        /// Upper bound on the length of each input string; directory and name are checked
        /// separately, so a combined path can be longer than this.
        /// </summary>
        private const int    att_constMaxPath                      = 248;
        /// <summary>
        /// The error codes are written as plain-text response bodies, so the client must compare
        /// the body against these strings.
        /// </summary>
        private const string att_constError                        = "XRXERROR";
        private const string att_constErrorBadName                 = "XRXBADNAME";
        private const string att_constErrorNotFound                = "XRXNOTFOUND";
		private const string att_constErrorDirExists               = "XRXDIREXISTS";


        public const string VBLF = "\n";
        public const string DIR_SEPARATOR = "/";

		public static void ProcessRequest(HttpContext arg_context)
		{
            // A null context returns without writing anything, since there is no response to write
            // to.
            if (arg_context == null)  {return;}

			try
			{
				String theOperation = arg_context.Request.Form[att_constFormVarNameTheOperation];

				// A missing operation field gives null, which matches no case and falls to the
				// default branch, writing XRXERROR.
				switch (theOperation)
				{
				case "DeleteFile":
					DeleteFile(arg_context);
					break;
				case "MakeDir":
					MakeDirectory(arg_context);
					break;
				case "RemoveDir":
					RemoveDirectory(arg_context);
					break;
				case "DeleteDirContents":
					DeleteDirectoryContents(arg_context);
					break;
				case "GetFile":
					GetFile(arg_context);
					break;
				case "PutFile":
					SaveFiles(arg_context);
					break;
				case "ListDir":
					ListDirectory(arg_context);
					break;
				default:
					arg_context.Response.Write(att_constError);
					break;
				}
			}
			catch
			{
                // Exceptions not handled inside an operation end up here, so the client sees the
                // generic XRXERROR instead of an error page.
                arg_context.Response.Write(att_constError);
			}
		}

        private static void DeleteFile(HttpContext arg_context)
        {
			String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
			String destName = arg_context.Request.Form[att_constFormVarNameDestinationName];

            String filePath = BuildFullyQualifiedPath(destDir, destName);

            // An empty path is BuildFullyQualifiedPath's marker for invalid input, and it is
            // tested first so that File.Exists never sees it.
            if (!filePath.Equals(String.Empty) && File.Exists(filePath) && CheckFileExtension(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch(System.Exception)
                {
					arg_context.Response.Write(att_constErrorBadName);
                }
            }
            else
            {
                arg_context.Response.Write(att_constErrorBadName);
            }
        }

		private static void MakeDirectory(HttpContext arg_context)
		{
			String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
			if ((destDir != null) && !destDir.Equals(String.Empty) && (destDir.Length <= att_constMaxPath))
			{
				try
				{
					// CreateDirectory also creates any missing parent directories, and it does not
					// fail when the directory already exists.
					Directory.CreateDirectory(destDir);
				}
				catch (System.Exception)
				{
					arg_context.Response.Write(att_constErrorBadName);
				}
			}
			else
			{
				arg_context.Response.Write(att_constErrorBadName);
			}
		}
		
		private static void RemoveDirectory(HttpContext arg_context)
		{
			String formVarNameDestinationDirectory = RequestProcessor.att_constFormVarNameDestinationDirectory;
			String destDir = arg_context.Request.Form.Get(formVarNameDestinationDirectory);
			// The form is read here so that DeleteDirectoryContents can reuse this same entry
			// point.
			RemoveDirectory(arg_context, destDir);
		}

		private static void RemoveDirectory(HttpContext arg_context, String arg_str)
		{
			String destDir = arg_str;
			// The whole path is checked, so only a directory whose own name ends in .lck or .xsm
			// passes; for example "C:\data\job1.lck" passes and "C:\data" does not.
			if (CheckDirectoryExtension(destDir))
			{
				try
				{
					// Passing true removes the directory together with everything inside it.
					Directory.Delete(destDir, true);
				}
				catch (System.Exception)
				{
					arg_context.Response.Write(att_constErrorBadName);
				}
			}
			else
			{
				arg_context.Response.Write(att_constErrorBadName);
			}
		}

		private static void DeleteDirectoryContents(HttpContext arg_context)
		{
			String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
			String delDir = arg_context.Request.Form[att_constFormVarNameDeleteDirectory];
			
            // "1" removes the directory itself and skips the content-only path. A request without
            // delDir makes this call throw, and ProcessRequest turns that into XRXERROR.
            if (delDir.Equals("1"))
			{
				RemoveDirectory(arg_context);
				return;
			}

            if (CheckDirectoryExtension(destDir))
            {
                DirectoryInfo dir = new DirectoryInfo(destDir);
                if (dir.Exists)
                {
                    DirectoryInfo[] directories = dir.GetDirectories();

                    for (int i = 0, n = directories.Length; i < n; i++)
                    {
                        try
                        {
							// Each failure is swallowed so that one undeletable entry does not
							// stop the rest, and nothing is reported to the client.
							Directory.Delete(directories[i].FullName, true);
						}
						catch
						{
						}
					}

					// Files are removed after the subdirectories, leaving the directory itself in
					// place but empty where the deletes succeed.
					FileInfo[] files = dir.GetFiles();

					for (int i = 0, n = files.Length; i < n; i++)
					{
						try
						{
							File.Delete(files[i].FullName);
						}
						catch
						{
						}
					}
                }
                else
				{
					arg_context.Response.Write(att_constErrorNotFound);
				}
            }
			else
			{
				arg_context.Response.Write(att_constErrorBadName);
			}
		}

        private static void GetFile(HttpContext arg_context)
        {
            String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
            String destName = arg_context.Request.Form[att_constFormVarNameDestinationName];

            String filePath = BuildFullyQualifiedPath(destDir, destName);
            // The extension is checked on destName here, whereas DeleteFile checks it on the
            // combined path.
            if (!filePath.Equals(String.Empty) && File.Exists(filePath) && CheckFileExtension(destName))
            {
                try
                {
					String line = String.Empty;
					StreamReader reader = new StreamReader(filePath);
					// ReadLine strips line endings and each line is re-terminated with "\n", so
					// CRLF files are returned with LF only, and a final line always ends with
					// "\n".
					while ((line = reader.ReadLine()) != null)
					{
						arg_context.Response.Write(line + VBLF);
					}
					reader.Close();
                }
                catch (System.Exception)
                {
					arg_context.Response.Write(att_constErrorBadName);
                }
            }
            else
            { 
                arg_context.Response.Write(att_constErrorBadName);
            }
        }

		private static void SaveFiles(HttpContext arg_context)
		{
			String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
			String destName = arg_context.Request.Form[att_constFormVarNameDestinationName];

			String filePath = BuildFullyQualifiedPath(destDir, destName);
			// No extension check is applied here, so any name that passes BuildFullyQualifiedPath
			// is written.
			if (!filePath.Equals(String.Empty))
			{
				try
				{
					HttpFileCollection files = arg_context.Request.Files;
					if (0 < files.Count)
					{
						// Only the first uploaded file is saved, and any further parts are
						// ignored.
						HttpPostedFile file = files[0];
						file.SaveAs(filePath);
					}
					else
					{
						// A request with no uploaded file returns the generic code rather than
						// XRXBADNAME.
						arg_context.Response.Write(att_constError);
					}
				}
				catch (System.Exception)
				{
					arg_context.Response.Write(att_constError);
				}
			}
			else
			{ 
				arg_context.Response.Write(att_constErrorBadName);
			}
		}

		private static void ListDirectory(HttpContext arg_context)
		{
			String destDir = arg_context.Request.Form[att_constFormVarNameDestinationDirectory];
			// A missing, empty or overlong destDir writes nothing at all, so the client receives
			// an empty body.
			if ((destDir != null) && !destDir.Equals(String.Empty) && (destDir.Length <= att_constMaxPath))
			{
				DirectoryInfo dir = new DirectoryInfo(destDir);
				if (dir.Exists)
				{
					DirectoryInfo[] directories = dir.GetDirectories();

					for (int i = 0, n = directories.Length; i < n; i++)
					{
						// Directories are listed first with a "/" suffix so the client can tell
						// them apart from the files that follow.
						arg_context.Response.Write(directories[i].Name + DIR_SEPARATOR + VBLF);
					}

					FileInfo[] files = dir.GetFiles();

					for (int i = 0, n = files.Length; i < n; i++)
					{
						arg_context.Response.Write(files[i].Name + VBLF);
					}
				}
				else
				{
					arg_context.Response.Write(att_constErrorNotFound);
				}
			}
		}

        private static Boolean CheckFileExtension(String arg_strPath)
        {
			// The Hashtable is used as a set of lowercase keys, matching the lowercasing in
			// CheckExtension, and it is rebuilt on every call.
			Hashtable hash = new Hashtable();
			hash.Add(".xst", null);
			hash.Add(".dat", null);
			hash.Add(".txt", null);

			return CheckExtension(hash, arg_strPath);
        }

		private static Boolean CheckDirectoryExtension(String arg_strPath)
		{
			Hashtable hash = new Hashtable();
			hash.Add(".lck", null);
			hash.Add(".xsm", null);

			return CheckExtension(hash, arg_strPath);
		}

        private static Boolean CheckExtension(Hashtable arg_ht, String arg_strPath)
        {
			// The dot may appear anywhere in the path: for "a.b\file" this guard passes, but
			// GetExtension returns an empty string, which is not a key, so the result is false.
			if ((arg_strPath == null) || (arg_ht == null) || (arg_strPath.Length == 0) || (-1 == arg_strPath.IndexOf(".")))
			{
				return false;
			}

			String ext = Path.GetExtension(arg_strPath);
			// Lowercasing makes the match case-insensitive, for example "report.TXT" gives ".TXT",
			// then ".txt", which is found.
			ext = ext.ToLower();

			if ((ext != null) && arg_ht.ContainsKey(ext))
			{
				return true;
			}

			return false;
        }

        private static String BuildFullyQualifiedPath(String arg_dirName, String arg_fileName)
        {
            // An empty string is returned to signal invalid input, and callers test for it with
            // Equals(String.Empty). For example, "C:\data" and "a.txt" combine to "C:\data\a.txt".
            String strReturnValue = String.Empty;
            if ((arg_dirName != null) && (arg_fileName != null)
                && (arg_dirName.Length <= att_constMaxPath)
                && (arg_fileName.Length <= att_constMaxPath)
                && !arg_dirName.Equals(String.Empty)
                && !arg_fileName.Equals(String.Empty))
            {
					strReturnValue = Path.Combine(arg_dirName, arg_fileName);
            }
            return strReturnValue;
		}
	}
}

/*
 * Defines XML-serializable data objects for satellite servers and a helper that turns a
 * SatelliteCache into zipped bytes and back. Serilaze writes the cache as XML to a GUID-named file
 * under a caller-supplied temp folder, and ZipFileAndGetBytes packs that file into a one-entry zip
 * and returns the archive's bytes. DeSerilaze reverses this: SaveZipFileAndExtract writes the
 * bytes to a temporary .zip and extracts its file entries into the same folder, the first
 * extracted file is deserialized, and then every extracted file is deleted. Both directions need a
 * writable temp folder, and they log failures and return false instead of throwing.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using MirrorPlus.FrameWork.LogManagement;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using System.Collections;
using MirrorPlus.FrameWork.HighResolutionClock;

namespace Abacus.Data.Objects
{
	#region Satellites Services Objects
	
	#region SatelliteServerInfo
	/// <summary>
	/// Identifies a satellite server; all four values are strings written as attributes and default
	/// to empty.
	/// </summary>
	[XmlRoot("SatelliteServerInfo")]
	public class SatelliteServerInfo
	{
		[XmlAttribute("name")]
		public string Name	= string.Empty;
		
		[XmlAttribute("ipaddress")]
		public string IpAddress		= string.Empty;

		[XmlAttribute("port")]
		public string Port			= string.Empty;
		
		[XmlAttribute("version")]
		public string Version		= string.Empty;
	}
	#endregion

	#region SatelliteCache
	/// <summary>
	/// Payload handled by SatelliteCacheSerilazer: the two flags become attributes and the two
	/// DataSets become child elements of the abacussatellitecache root.
	/// </summary>
	[XmlRoot("abacussatellitecache")]
	public class SatelliteCache
	{
		[XmlAttribute("usersdatachanged")]
		public bool		IsUsersDataChanged	= false;
		
		[XmlElement("user_cache")]
		public DataSet	Users				= null;

		[XmlAttribute("devicecachechanged")]
		public bool		IsDeviceCacheChanged = false;

		[XmlElement("devices_cache")]
		public DataSet	Devices				= null;
	}
	#endregion

	#region SatelliteNetPackCacheSerilazer
	/// <summary>
	/// Converts a SatelliteCache to and from zipped bytes through temporary files; it holds no
	/// per-call state, only the constant buffer size.
	/// </summary>
	public class SatelliteCacheSerilazer
	
	{
		/// <summary>
		/// Chunk size in bytes used when copying each extracted entry to disk.
		/// </summary>
		private const int g_nBufferSize = 4096;
		
		#region Public Methods
		/// <summary>
		/// Returns true only when zipping succeeded and bytedata was filled; null oData, an empty
		/// TempPath or any caught exception gives false.
		/// </summary>
		public bool Serilaze(SatelliteCache oData,ref byte [] bytedata,string TempPath)
		{
			try
			{
				if(oData == null)
				{
					LogManager.Trace ("Serilaze", TraceCategoryType.WebError,"Serilaze object is null");
					return false;
				}
				// Only the empty string is rejected here; a null path fails later when its last
				// character is read and ends in the catch block.
				if(TempPath == string.Empty)
				{
					LogManager.Trace ("Serilaze", TraceCategoryType.WebError,"Temp path is  invalid");
					return false ;
				}
				HighResolutionClock oClk = new HighResolutionClock();
				oClk.Start();
				LogManager.Trace ("Serilaze", TraceCategoryType.WebDebug,"temppath=",TempPath);
				string FileName = TempPath ;
				// Adds a separator only when missing, so "C:\temp" and "C:\temp\" both give
				// "C:\temp\<guid>.xml".
				if (FileName[FileName.Length-1] != '\\')		//To avoid two '\'
					FileName += '\\' ;
				// The ".xml" extension matters because ZipFileAndGetBytes derives the zip name by
				// replacing ".xml" with ".zip".
				FileName = FileName + Guid.NewGuid().ToString() +".xml" ;
				System.IO.TextWriter textWriter = new System.IO.StreamWriter(FileName);
				System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(SatelliteCache));
				s.Serialize(textWriter,oData);
				// The writer is closed before zipping so the whole XML is on disk when
				// ZipFileAndGetBytes reads it.
				textWriter.Close();

				bool bStatus = ZipFileAndGetBytes(FileName,ref bytedata);
				LogManager.Trace ("Serilaze", TraceCategoryType.WebDebug,"ZtoBytesstatus=",bStatus.ToString());

				// The XML file is deleted only after a successful zip; on failure it stays in the
				// temp folder.
				if(bStatus)
				{
					LogManager.Trace ("Serilaze", TraceCategoryType.WebDebug,"bytessize=",bytedata.Length.ToString());
					System.IO.File.Delete(FileName);
				}
				oClk.End();
				LogManager.Trace ("TIME:Serialize", TraceCategoryType.WebDebug,"T:",oClk.GetTimeDifference().ToString());
				return bStatus;
			}
			catch(Exception ex)
			{
				LogManager.Trace ("Serilaze", ex);
			}
			return false;
		}
		/// <summary>
		/// Returns true only when at least one file was extracted and the first one was
		/// deserialized into oData; otherwise oData keeps its old value.
		/// </summary>
		public bool DeSerilaze (byte [] data,ref SatelliteCache oData,string TempPath)
		{
			bool bRet = false;
			try
			{
				if(data == null)
				{
					LogManager.Trace ("DeSerilaze", TraceCategoryType.WebError,"invalid data");
					return false;
				}
				if(data.Length <= 0)
				{
					LogManager.Trace ("DeSerilaze", TraceCategoryType.WebError,"invalid data data has 0 length");
					return false;
				}
				if(TempPath == string.Empty)
				{
					LogManager.Trace ("DeSerilaze", TraceCategoryType.WebError,"invalid temppath");
					return false;
				}
				HighResolutionClock oClk = new HighResolutionClock();
				oClk.Start();
				ArrayList files = new ArrayList();
				// Files collects the full paths of extracted entries; if nothing is extracted the
				// list stays empty and the method returns false.
				SaveZipFileAndExtract(data,TempPath,ref files);
				if(files.Count < 0)
				{
					LogManager.Trace ("DeSerilaze", TraceCategoryType.WebError,"o files in unzip");
					return false;
				}
				// Only the first extracted file is read, in archive order; Serilaze produces
				// archives with exactly one entry.
				if(files.Count > 0)
				{
					string filepath = (files[0] as string).ToString();
					System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(SatelliteCache));
					System.IO.FileStream f = new System.IO.FileStream(filepath,System.IO.FileMode.Open);
					oData = (SatelliteCache) x.Deserialize(f);
					f.Close();	
					bRet = true ;
				}
				// Extracted files are removed after reading so nothing from the archive stays in
				// the temp folder.
				foreach(string file in files)
				{
					System.IO.File.Delete(file);
				}
				oClk.End();
				LogManager.Trace ("TIME:DeSerilaze", TraceCategoryType.WebDebug,"T:",oClk.GetTimeDifference().ToString());
				return bRet ;
			}
			catch(Exception ex)
			{
				LogManager.Trace ("DeSerilaze", ex);
			}
			return false;
		}
		
		#endregion
		#region Private Methods
		/// <summary>
		/// Returns true once the zip bytes were written to disk, even if extraction stopped
		/// partway; oFiles then holds only the files extracted before the failure.
		/// </summary>
		public bool SaveZipFileAndExtract(Byte[] zipfiledata,string TempPath,ref ArrayList oFiles)
		{
			try
			{
				if(zipfiledata == null)
				{
					LogManager.Trace ("SaveZipFileAndExtract", TraceCategoryType.WebError,"invalid zip data");
					return false;
				}
				if(zipfiledata.Length <= 0)
				{
					LogManager.Trace ("SaveZipFileAndExtract", TraceCategoryType.WebError,"invalid zip data 0 length");
					return false;
				}
				if(TempPath == string.Empty)
				{
					LogManager.Trace ("SaveZipFileAndExtract", TraceCategoryType.WebError,"invalid temppath");
				}
				//Save to temp file
				string zipfilename = TempPath ;
				if (zipfilename[zipfilename.Length-1] != '\\')		//To avoid two '\'
					zipfilename += '\\' ;
				zipfilename = zipfilename + Guid.NewGuid().ToString() +".zip" ;
				System.IO.FileStream oZipFile = null;
				try
				{
					// FileMode.Create overwrites any file of that name, though the GUID name makes
					// a clash unlikely.
					oZipFile = new System.IO.FileStream(zipfilename,System.IO.FileMode.Create);
					oZipFile.Write(zipfiledata,0,zipfiledata.Length);
					oZipFile.Close();
				}
				catch(Exception ex)
				{
					LogManager.Trace ("SaveZipFileAndExtract", ex);
					return false;
				}
				
					//Decompress
				try
				{
					System.IO.FileStream oZipFileStream = new System.IO.FileStream(zipfilename,System.IO.FileMode.Open,System.IO.FileAccess.Read);
					ZipInputStream oZipInputStream = new ZipInputStream(oZipFileStream);
					ZipEntry oZipEntry = null;
					LogManager.Trace ("UnzipFiles", TraceCategoryType.WebDebug,"Filecount =",oZipFileStream.Length.ToString());
					// Directory entries are skipped; only entries with IsFile are written out.
					while((oZipEntry = oZipInputStream.GetNextEntry()) != null)
					{
						if(oZipEntry.IsFile)
						{
							//Make saved path
							string unzipfilename = TempPath ;
							if (unzipfilename[unzipfilename.Length-1] != '\\')		//To avoid two '\'
								unzipfilename += '\\' ;
							// An entry whose resolved path does not start with the temp folder,
							// such as a name beginning with "..\", is logged and skipped.
							string unzipfolder = System.IO.Path.GetFullPath(unzipfilename);
							unzipfilename +=  oZipEntry.Name; 
							if(!System.IO.Path.GetFullPath(unzipfilename).StartsWith(unzipfolder, StringComparison.OrdinalIgnoreCase))
							{
								LogManager.Trace ("SaveZipFileAndExtract", TraceCategoryType.WebError,"invalid entry name=",oZipEntry.Name);
								continue;
							}
							//Save file
							System.IO.FileStream oUnZipFile = new System.IO.FileStream(unzipfilename,System.IO.FileMode.Create,System.IO.FileAccess.Write);
							int size;
							byte[] data = new byte[g_nBufferSize];
							// Copies 4096-byte chunks until Read returns 0; the last Write with
							// size 0 writes nothing.
							do
							{
								size = oZipInputStream.Read(data, 0, data.Length);
								oUnZipFile.Write(data, 0, size);
							} while(size>0);

							oUnZipFile.Close();
							oFiles.Add(unzipfilename);
							LogManager.Trace ("SaveZipFileAndExtract", TraceCategoryType.WebDebug,"unzipfile=",unzipfilename);
						}
					}
					oZipInputStream.Close();
				}
				catch(Exception ex)
				{
					LogManager.Trace ("SaveZipFileAndExtract", ex);
					
				}
				//Cleanup ,you can cleanup as u dont need these file ,data is in satellitecache
				System.IO.File.Delete(zipfilename);
				return true;
			}
			catch(Exception ex)
			{
				LogManager.Trace ("SaveZipFileAndExtract", ex);
				return false;
			}
		}
		/// <summary>
		/// Compresses one file at level 9 into a single-entry zip beside it, reads the whole
		/// archive into bytedata and deletes the zip; the source file is kept. A missing source
		/// gives false.
		/// </summary>
		public  bool ZipFileAndGetBytes(string strFileName,ref byte[] bytedata)
		{
			try
			{
				if(!System.IO.File.Exists(strFileName))
				{
					LogManager.Trace ("ZipFileAndGetBytes", TraceCategoryType.WebError,"File not exists",strFileName);
					return false;
				}
				System.IO.FileInfo fileInfo 					= new System.IO.FileInfo(strFileName);
				// For Serilaze's "<guid>.xml" this yields "<guid>.zip" in the same folder.
				string zipfile 									= strFileName.Replace(".xml",".zip");
				Crc32 crc32                                     = new Crc32();
				ZipOutputStream zipOutputStream                 = new ZipOutputStream(System.IO.File.Create(zipfile));
				zipOutputStream.SetLevel(9);
				System.IO.FileStream fileStream                 = System.IO.File.OpenRead(strFileName);
				byte[] rawData 									= new byte[fileStream.Length];
				fileStream.Read(rawData, 0, rawData.Length);
				// The entry is named after the file name without its folder, so extraction puts it
				// straight into the temp folder.
				ZipEntry oZipEntry                              = new ZipEntry(fileInfo.Name);
				oZipEntry.DateTime                              = DateTime.Now;
				// Size and CRC are set on the entry before PutNextEntry, both computed from the
				// full in-memory copy of the file.
				oZipEntry.Size                                  = fileStream.Length;
				fileStream.Close();
				crc32.Reset();
				crc32.Update(rawData);
				oZipEntry.Crc                                   = crc32.Value;
				zipOutputStream.PutNextEntry(oZipEntry);
				zipOutputStream.Write(rawData, 0, rawData.Length);
				zipOutputStream.Finish();
				zipOutputStream.Close();
				if(!System.IO.File.Exists(zipfile))
				{
					LogManager.Trace ("ZipFileAndGetBytes", TraceCategoryType.WebError,"zip file created but not exists");
					return false;
				}
				// The whole archive is read into a new array sized to the file length, then the
				// zip file is removed.
				System.IO.FileStream Finalfile = System.IO.File.OpenRead(zipfile);
				bytedata = new byte[Finalfile.Length];
				Finalfile.Read(bytedata, 0, bytedata.Length);
				Finalfile.Close();
				System.IO.File.Delete(zipfile);
				return true;
			}
			catch(Exception ex)
			{
				LogManager.Trace ("ZipFileAndGetBytes", ex);
			}
			return false;
		}
		#endregion
	}
	#endregion
	#region JobStore
	/// <summary>
	/// One print job record written entirely as attributes; dates are kept as strings and counts
	/// and flags as integers defaulting to 0.
	/// </summary>
	[XmlRoot("jobstore")]
	public class JobStore
	{
		[XmlAttribute("storeid")]
		public string StoreId		= string.Empty ;
		
		[XmlAttribute("username")]
		public string UserName		= string.Empty ;

		[XmlAttribute("docname")]
		public string DocName		= string.Empty ;

		[XmlAttribute("copies")]
		public int Copies			= 0 ;

		[XmlAttribute("pages")]
		public int Pages			= 0 ;

		[XmlAttribute("colorpages")]
		public int ColorPages		= 0 ;

		[XmlAttribute("duplex")]
		public int Duplex			= 0 ;

		[XmlAttribute("collate")]
		public int Collate			= 0 ;

		[XmlAttribute("width")]
		public double Width			= 0 ;

		[XmlAttribute("length")]
		public double Length		= 0 ;

		[XmlAttribute("submitdate")]
		public string SubitmDate		= string.Empty ;

		[XmlAttribute("machinename")]
		public string MachineName	= string.Empty ;

		[XmlAttribute("application")]
		public string Application	= string.Empty ;

		[XmlAttribute("jobidentifier")]
		public string JobIdentifier	= string.Empty ;

		[XmlAttribute("printerdriver")]
		public string PrinterDriver	= string.Empty ;

		[XmlAttribute("filepath")]
		public string FilePath		= string.Empty ;

		[XmlAttribute("filesize")]
		public long FileSize			= 0 ;

		[XmlAttribute("language")]
		public int Language			= 0 ;

		[XmlAttribute("entrytype")]
		public int EntryType		= 0 ;

		[XmlAttribute("createdate")]
		public string CreateDate		= string.Empty ;

		[XmlAttribute("trackmodule")]
		public string TrackModule	= string.Empty ;

		[XmlAttribute("printed")]
		public int Printed			= 0 ;

		/// <summary>
		/// Unlike the other numeric fields, this one defaults to 9091 rather than 0.
		/// </summary>
		[XmlAttribute("clientmoduleport")]
		public int ClientModule_Port		= 9091 ;

		[XmlAttribute("processed")]
		public int Processed			= 0 ;
	}
	#endregion
	#region SatelliteWSResponse
	/// <summary>
	/// ErrorMessage and Information have no initializer, so they stay null until assigned.
	/// </summary>
	[XmlRoot("response")]
	public class SatelliteWSResponse
	{
		[XmlAttribute("errormessage")]
			public string ErrorMessage ;

		[XmlAttribute("info")]
			public string Information;

		[XmlAttribute("status")]
		public bool Status = false ;

		[XmlAttribute("errornumber")]
		public string ErrorNumber = string.Empty ;

		/// <summary>
		/// Builds a one-line summary; Status false, ErrorNumber "12" and ErrorMessage "x" give
		/// "S:False EN:12 ERR:x", and a null ErrorMessage adds nothing after "ERR:".
		/// </summary>
		public string GetString
		{
			get
			{
				return "S:" + Status.ToString() +" EN:"+ ErrorNumber.ToString() +" ERR:" + ErrorMessage;
			}
		}
	}
	#endregion

	#region SatelliteDataPublishRequest
	/// <summary>
	/// Names a server and uses two boolean attributes, devices and users, to choose which data to
	/// publish.
	/// </summary>
	[XmlRoot("SatelliteDataPublishRequest")]
	public class SatelliteDataPublishRequest
	{
		[XmlAttribute("serverid")]
		public string ServerID			= string.Empty;
		
		[XmlAttribute("servername")]
		public string ServerName		= string.Empty;

		[XmlAttribute("devices")]
		public bool PushDevices			= false;
		
		[XmlAttribute("users")]
		public bool PushUsers			= false;

		[XmlAttribute("port")]
		public string Port				= string.Empty;
	}
	#endregion
	#endregion
}

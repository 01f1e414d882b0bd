/*
 * Answers device authorization requests by turning the logged-on user held in a device session
 * into a flat array of permission id strings. AuthorizeUser finds the session for the server
 * context id and rejects null input or an incomplete session with a sender fault. It then hands
 * the session's user to GetAuthorizeUserResult. That method loads an HPPermissionList from an XML
 * file in the LogPath folder, creating the file from the built-in defaults when it is absent. It
 * grants the Others ids to every user and adds the Admin ids only when the user's DeviceOperation
 * permissions lack one flag. HPPermissionList and HPPermission are the XmlSerializer shapes of
 * that file.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using System.Xml;
using System.Web.Security;

using AbacusSessionManager;
using AbacusSessionManager.Common;
using AbacusSessionManager.eFeature;
using MirrorPlus.FrameWork.LogManagement;
using OXPd.Domain.Security;
using OXPd.Faults;
using OXPd.Service.AuthorizationAgent;
using Abacus.DataAccess;
using System.Configuration;



namespace Abacus.HP.AgentServices
{
	public class AuthorizationAgentService : IAuthorizationAgentService
	{
        /// <summary>
        /// Shared by both faults AuthorizeUser throws. FaultCode.CreateSenderFaultCode wraps it, so
        /// the caller receives a Sender fault carrying InvalidParameter as its subcode, with the
        /// subcode namespace taken from GetFaultsUri.
        /// </summary>
        private static readonly FaultCode invalidParameterFaultCode = new FaultCode(FaultSubCode.InvalidParameter.ToString(), GetFaultsUri());
		private static string GetFaultsUri()
		{
			return string.Empty;
		}


		#region IAuthorizationAgentService members



        /// <summary>
		/// Authorize a user on the device.
		/// </summary>
		/// <param name="userAuthorizationData">Object containing credentials of the user to authorize.</param>
		/// <param name="serverContextId">Container LibraryE server context ID.</param>
		/// <returns>User permissions and device/physician overrides.</returns>
		public UserAuthorizationResult AuthorizeUser(UserAuthorizationData userAuthorizationData
			, string serverContextId)
		{
			// Traces the context id on entry before any check, so calls that go on to fault still
			// leave a trace of the id they used.
			string logId = string.Format("AuthorizeUser Invoked : with serverContextId={0}", serverContextId);
			LogManager.Trace(logId);

			UserAuthorizationResult userAuthResult = new UserAuthorizationResult();
			userAuthResult.userPermissionSet = null;

			// Get session associated with the serverContextId
			AbacusSessionManager.AbacusSharpSession deviceSession =
			  (AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(serverContextId);

			// The session lookup above runs before this check, so a null userAuthorizationData
			// still causes a lookup. Beyond this null test the credentials in the object are not
			// read; permissions come from the session's user instead.
			if (userAuthorizationData == null)
			{
				FaultException fe = new FaultException("userAuthorizationData is null", FaultCode.CreateSenderFaultCode(invalidParameterFaultCode));
				LogManager.Trace("AuthorizeUser: userAuthorizationData is null; " + fe.ToString());
				throw fe;
			}

            // All three must be present or the call faults, with one shared message and fault code
            // for every case. Only User is passed on to GetAuthorizeUserResult.
            if (deviceSession == null || deviceSession.User == null || deviceSession.Device == null)
            {
                FaultException fe = new FaultException("either device session or device info or user  in device session is null", FaultCode.CreateSenderFaultCode(invalidParameterFaultCode));
                LogManager.Trace(fe.ToString());
                throw fe;
            }


			// Get permissions from permissions file
			userAuthResult = GetAuthorizeUserResult(deviceSession.User);

            
            // Holds the id array built by GetAuthorizeUserResult, with authorizedUserOverrides set
            // to null.
            return userAuthResult;
		}

        /// <param name="changeNotificationEventData">
		/// Object containing the change event code that indicates the nature of the 
		/// change event. For example, changeNotificationEventCode.UserModified indicates
		/// that a user's account information has been modified in some way.
		/// </param>
		/// <param name="serverContextId">Container LibraryE server context ID.</param>
        public void ChangeNotification(ChangeNotificationEventData changeNotificationEventData, string serverContextId)
        {
            string.Format("changeNotificationEventCode={0}, serverContextId={1}", changeNotificationEventData, serverContextId);
            
        }
		#endregion



        

	/// <summary>
		/// Gets Permissions for the authenticated user
		/// </summary>
		private UserAuthorizationResult GetAuthorizeUserResult(LoggedonUser user)
		{
			// Built fresh on every call and nothing is cached, so each authorization rereads the
			// permission file and edits to it take effect on the next request.
			var result = new UserAuthorizationResult();

            // Not null here, because ReadPermissionDetailsFromFile falls back to the built-in
            // defaults when the file is missing, unreadable or fails to deserialize.
            HPPermissionList hpPermissions = ReadPermissionDetailsFromFile();

            var lstPermissions = new List<string>();

            // Others ids are granted to every user and come first in the result, in list order.
            // ConvertToArray needs a non-null list, so Others must be set in the file or the
            // defaults.
            lstPermissions.AddRange(ConvertToArray(hpPermissions.Others));

            // The flag is built by casting a raw value to eDeviceOperationPermissions. When the
            // user's DeviceOperation permissions do not include it, the Admin ids are appended
            // after the Others ids; when they do, the user gets Others only. With the built-in
            // defaults this yields 110 entries against 80, duplicates included.
            var restriction = (eDeviceOperationPermissions)256;
            if (!user.Permissions.DeviceOperation.HasPermission(restriction))
            {
                lstPermissions.AddRange(ConvertToArray(hpPermissions.Admin));
            }

            // The array keeps the order built above: all Others ids, then any Admin ids.
            result.userPermissionSet = lstPermissions.ToArray();

			//Return Null As Overide option is not Supported
			result.authorizedUserOverrides = null;

			return result;
		}

		/// <summary>
		/// Reads permissions from permission set file
		/// </summary>
		private HPPermissionList ReadPermissionDetailsFromFile()
		{
			HPPermissionList hp = null;

			try
			{
				//Folder path where permission set file is created with the list of permission set
				string logPath = System.Configuration.ConfigurationSettings.AppSettings["LogPath"];
				// A missing or empty LogPath setting falls back to a fixed folder, so the file
				// lookup always has a directory to combine with.
				if (string.IsNullOrEmpty(logPath))
				{
					logPath = @"C:\Temp";
				}

				string path = System.IO.Path.Combine(logPath, "HPXmlFiles");



				// The permission file is HPConfig.xml directly inside the LogPath folder. This is
				// the path that is both checked and written below.
				path = System.IO.Path.Combine(logPath, "HPConfig.xml");



				// When no file exists, the defaults are returned and also written out, so later
				// calls read the file and the granted ids can be edited there. If the folder
				// itself is missing, the StreamWriter throws and the catch logs it. Because hp
				// already holds the defaults by then, they are still returned.
				if (!System.IO.File.Exists(path))
				{
					LogManager.Trace("HPAuthorization.ReadPermissionDetailsFromFile: HP Permission set file does not exsist in Appsettings specified location :{0}", TraceCategoryType.Verbose, path);

					hp = GetDefaultPermission();

					LogManager.Trace("HPAuthorization.ReadPermissionDetailsFromFile: Creating new Permission set file with default permission set in Appsettings specified location : {0}", TraceCategoryType.Verbose, path);

					TextWriter textWriter = new StreamWriter(path);
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(HPPermissionList));
					// Writes both lists with each entry as id and name elements, the same shape
					// the else branch reads back.
					xmlSerializer.Serialize(textWriter, hp);

					textWriter.Close();

				}
				else
				{
					// An existing file replaces the defaults entirely: whatever lists it holds are
					// used as they are, with no merge.
					TextReader textReader = new StreamReader(path);

					XmlSerializer xmlSerializer = new XmlSerializer(typeof(HPPermissionList));
					// Malformed XML makes Deserialize throw InvalidOperationException. The catch
					// below logs it and hp stays null.
					hp = (HPPermissionList)xmlSerializer.Deserialize(textReader);


					textReader.Close();
				}

			}
			catch (Exception ex)
			{
				// Any I/O or serialization error is only logged and not rethrown, so authorization
				// continues with whatever hp holds.
				LogManager.Trace("HPAuthorization.ReadPermissionDetailsFromFile -- Failed", ex);
			}

			// Covers every failure that happens before hp is assigned, so the caller receives a
			// list object.
			if (hp == null)
			{
				hp = GetDefaultPermission();
			}
			return hp;
		}

		/// <summary>
		/// Gets Default Permission Set
		/// </summary>
		private HPPermissionList GetDefaultPermission()
		{
			// Returned even if an Add throws, because the catch only logs; in that case the caller
			// gets a partly filled list.
			HPPermissionList hp = new HPPermissionList();

			try
			{
				//Default Admin Permissions
				hp.Admin = new List<HPPermission>();
				// Admin holds 30 entries, added to the result only for users lacking the flag
				// checked in GetAuthorizeUserResult. Only the id string reaches the result; the
				// name is stored only in the XML file.
				hp.Admin.Add(new HPPermission("3c40cf32-1d3d-4051-9ba2-0a7b839b0288", "Details or Cancel any user s job"));
				hp.Admin.Add(new HPPermission("4068badd-7fa0-4c8f-b875-bf7e04dec26e", "Ability to Promote any users job"));
				hp.Admin.Add(new HPPermission("ef4dbcd9-34d5-46e2-af53-1bacda9e2a34", "Ability to view other specific users’ jobs in the Job Log"));

				hp.Admin.Add(new HPPermission("3dfe6950-5cf9-41c2-a3b2-6154868ab45d", "Settings"));
				hp.Admin.Add(new HPPermission("a062b6d9-8475-4663-8bbf-c9ed15e8d460", "General"));
				hp.Admin.Add(new HPPermission("defd075a-d6a7-498e-9efb-4b9465a8c091", "Date / Time"));
				hp.Admin.Add(new HPPermission("fdc59fb8-3a54-426d-9f5a-2d9087233bb0", "Energy Settings"));
				hp.Admin.Add(new HPPermission("b532012c-4017-472a-97d7-625f628bf75b", "Restore Factory Settings"));
				hp.Admin.Add(new HPPermission("1a2d31a0-b6c8-4497-a708-707792bd2609", "Manage Supplies "));
				hp.Admin.Add(new HPPermission("8e5bbd50-c488-4791-9bd1-c84b339014e5", "Reset Supplies "));
				hp.Admin.Add(new HPPermission("74425807-8557-49ae-820c-ce203f15e96b", "Enable Device USB "));
				hp.Admin.Add(new HPPermission("cdd8157e-c605-473d-939b-98994607a436", "Display Settings"));

				hp.Admin.Add(new HPPermission("4fdcd8b2-6e7e-44da-924a-85981a727c1b", "Networking "));
				hp.Admin.Add(new HPPermission("4692a241-8998-4aa8-9d31-1f8ccb43ea14", "Network Protocols"));

				hp.Admin.Add(new HPPermission("bca81cac-3f14-4f32-ac00-185dd58dc3e1", "Fax Setup Wizard "));
				hp.Admin.Add(new HPPermission("cca06313-14f0-4e13-a2cf-97c38abb1d73", "Fax Receive Setup"));
				hp.Admin.Add(new HPPermission("5f85357c-1202-4d1b-8445-e0224456c57a", "Blocked Fax Numbers"));
				hp.Admin.Add(new HPPermission("91241b7e-cc42-11d7-b4b1-00306e482828", "Fax Receive Settings "));

				hp.Admin.Add(new HPPermission("7389ff49-20e5-41ff-9b96-5c1df60d7e67", "PCL and PostScript Settings "));

				hp.Admin.Add(new HPPermission("52099d81-6fd5-481f-84ef-588c8ce39a3c", "Email Setup"));

				hp.Admin.Add(new HPPermission("1d370ecf-fb74-44ae-8934-39740a6911ed", "Support Tools "));
				hp.Admin.Add(new HPPermission("a9e3da1b-8173-419f-bd6a-2cc325567c4c", "Troubleshooting menu"));
				hp.Admin.Add(new HPPermission("e4835c1f-7f0e-446b-9fc2-f18ef145698f", "Retrieve Diagnostic Data"));
				hp.Admin.Add(new HPPermission("efb5ad4c-591c-4c94-bacf-be5d87c917a3", "Retrieve Fax Diagnostic Data"));

				hp.Admin.Add(new HPPermission("7e162dc5-a9af-4af2-b3a3-48c2d6e6bb7b", "Usage Page "));
				hp.Admin.Add(new HPPermission("8591cb93-584c-43db-af22-eb9a817add9c", "Fax Activity Log"));

				hp.Admin.Add(new HPPermission("535ea693-db6d-4beb-b548-f1693460eab3", "Ability to view other specific users' jobs and folders "));
				hp.Admin.Add(new HPPermission("a4dfaedc-7724-48ea-948a-5cd7b11407f0", "Delete protected jobs without entering the password or PIN"));

				hp.Admin.Add(new HPPermission("56ce9217-377d-4d5c-a950-a2ad37c07882", "Job Log and Active Jobs"));
				hp.Admin.Add(new HPPermission("ff217942-3d41-4c9d-b270-a49b987fe104", "Color Usage Job Log"));

				//Default Other Permissions
				hp.Others = new List<HPPermission>();

				// Others holds 80 entries, granted to every authorized user. Some ids are listed
				// more than once, with the same or another name. No step removes duplicates, so a
				// repeated id appears that many times in the result.
				hp.Others.Add(new HPPermission("e402dfff-566a-45c9-a0d3-18350436666e", "Ability to modify tray size and type settings "));
				hp.Others.Add(new HPPermission("965dabb4-8d1a-42df-943a-74c368a4c144", "Fax "));
				hp.Others.Add(new HPPermission("44aa632b-cfa3-4c10-8cab-697a9bef610b", "Fax "));
				hp.Others.Add(new HPPermission("eca4c819-4f03-458c-9aff-62f4be730e0b", "Fax Send Settings"));
				hp.Others.Add(new HPPermission("69dd2781-34e5-4abe-b170-c7bf2ef5696c", "General Fax Send Settings "));
				hp.Others.Add(new HPPermission("aa531833-f8e7-453b-b81d-fb827098c5f0", "Fax Forwarding "));
				hp.Others.Add(new HPPermission("68147198-5521-46ed-bec1-1b395f993f1a", "Fax Printing Schedule "));
				hp.Others.Add(new HPPermission("8b99a8ad-9432-48a1-baca-22b0df6c65e4", "Load Fax Quick Set "));
				hp.Others.Add(new HPPermission("c33fdc04-682f-43ab-9f70-fdedfdc1d74b", "Save new Quick Set for Fax "));
				hp.Others.Add(new HPPermission("016d46c6-5a3a-4646-910d-0ede122b949e", "Save defaults for Fax "));
				hp.Others.Add(new HPPermission("ed979c88-86e4-422a-9842-6da6d53b431b", "Ability to edit a Speed Dial"));
				hp.Others.Add(new HPPermission("5d1f0b3f-131e-4901-9807-a17d21ed11ba", "Blocked Fax List"));
				hp.Others.Add(new HPPermission("d13fe446-6403-40c4-8f95-c734978d3dd3", "Last Fax Call Report"));
				hp.Others.Add(new HPPermission("f22bab25-0bde-4983-9e28-24e536f13981", "Fax Reports"));
				hp.Others.Add(new HPPermission("d544b0ba-a3fb-4911-a82b-bf4f891b3308", "Stored Faxes"));

				hp.Others.Add(new HPPermission("3c06acc4-f0e9-4248-8933-4aa500cee7b8", "Copy / Print"));
				hp.Others.Add(new HPPermission("3a9de7c7-5e0d-469c-849a-5920881810b4", "Default Job Options"));
				hp.Others.Add(new HPPermission("dceabb35-81d0-4c5f-a2f8-4c9c318b043b", "Print Quality"));
				hp.Others.Add(new HPPermission("fbd10c44-f550-498a-bfa0-b7e634afa551", "Manage Stored Jobs"));
				hp.Others.Add(new HPPermission("07799ea1-52ea-4cc8-8dbf-1458dc2f39d1", "Default Print Options"));
				hp.Others.Add(new HPPermission("d41cc382-c023-46dc-b722-4178a599901a", "Manage Trays "));

				hp.Others.Add(new HPPermission("7b8e9297-1c88-4316-b1c8-ed7a5b8eb4c7", "Enable Print from USB Drive"));
				hp.Others.Add(new HPPermission("87550e5e-f927-11df-950b-00306e48bff7", "Print from Job Storage"));
				hp.Others.Add(new HPPermission("12642a24-5e74-41a2-a154-20d20436abee", "Print from USB Drive"));

				hp.Others.Add(new HPPermission("922cd28d-77a8-47a8-85c4-f117f5f69c82", "Ability to edit the billing code"));
				hp.Others.Add(new HPPermission("68bccf58-bfd7-422e-9788-29a36dc061cd", "Print in color"));

				hp.Others.Add(new HPPermission("e8f5236e-b6ec-4b91-a99f-938d57755c6c", "Stapler/Stacker"));
				hp.Others.Add(new HPPermission("68bccf58-9078-4728-9a91-9a7298be8ae0", "Color Print"));

				hp.Others.Add(new HPPermission("cedab422-33b3-4638-b6a1-604e54525215", "Copy "));
				hp.Others.Add(new HPPermission("8a31ba78-dd0d-11d9-83a3-00306e2bb999", "Color Copy"));
				hp.Others.Add(new HPPermission("1fc3f42a-f887-461c-a27a-66a73156308a", "Load Copy Quick Set"));
				hp.Others.Add(new HPPermission("6b27ea0c-5311-4ce7-b0a8-aa4d21afe76b", "Save new Quick Set for Copy"));
				hp.Others.Add(new HPPermission("7deecd46-5c05-4ce7-9c23-0c6fa1d5fc01", "1-sided copy output"));
				hp.Others.Add(new HPPermission("57325ed2-49cd-4253-86f4-dc9af7103bda", "Save defaults for Copy and Scan to Job Storage"));
				hp.Others.Add(new HPPermission("8a31ba78-dd0d-11d9-83a3-00306e2bb999", "Make a Color Copy"));
				hp.Others.Add(new HPPermission("e8f5236e-b6ec-4b91-a99f-938d57755c6c", "Stapler/Stacker"));


				hp.Others.Add(new HPPermission("2565f335-e4ad-4cde-966d-30d9f3f1999f", "Scan / Digital Send"));
				hp.Others.Add(new HPPermission("c980a35a-3e93-4971-b8c6-f76cbfbeedcf", "Digital Sending Software(DSS) Setup"));
				hp.Others.Add(new HPPermission("74d83bcd-0cd0-4f89-aca5-39df93cb0b0d", "Network Folder Settings"));
				hp.Others.Add(new HPPermission("4d1dc259-0d38-4bfd-b121-b11c22bc67bc", "Scan to USB Drive Settings"));

				hp.Others.Add(new HPPermission("b8460c9e-43c8-4290-a0f8-8ce450867f09", "Email"));
				hp.Others.Add(new HPPermission("a639160a-7b18-4c02-b4a4-00b9026f00d6", "Email Settings"));
				hp.Others.Add(new HPPermission("5a707440-966b-4598-9c9b-29b08838d9a7", "Ability to edit the From field for email"));
				hp.Others.Add(new HPPermission("b35a7519-0680-46cd-834c-3096ab8a8692", "Ability to edit the To field for email"));
				hp.Others.Add(new HPPermission("eb70fc52-81a7-4261-9978-f31c09ed87dc", "Ability to edit the CC field for email"));
				hp.Others.Add(new HPPermission("1502c3b6-db02-4010-ab27-a9a11f353ff0", "Ability to edit the BCC field for email"));
				hp.Others.Add(new HPPermission("e56b78b2-5081-4473-9761-f90c79cca974", "Ability to edit the Subject field for email"));
				hp.Others.Add(new HPPermission("1d073e3c-7bd1-4269-b029-4e26c17c65b8", "Ability to edit the body of an email"));
				hp.Others.Add(new HPPermission("d8a96619-9aba-4249-afac-b2db90d0ca8b", "Load Email Quick Set"));
				hp.Others.Add(new HPPermission("5af2a754-d27c-40a4-a56d-2e7191def383", "Save new Quick Set for Email"));
				hp.Others.Add(new HPPermission("d5e988c7-c39c-4e77-b53f-51c6fdea210a", "Save defaults for Scan to Email"));

				hp.Others.Add(new HPPermission("900a0d59-533a-497e-8e89-2b5bc898d5cc", "Contacts"));
				hp.Others.Add(new HPPermission("1047e094-c564-4bcc-8a14-370bfddfb796", "Ability to manage contacts in a Personal address book "));
				hp.Others.Add(new HPPermission("6d777dcb-f62b-4cec-b536-c39078e14fc5", "Ability to manage contacts in shared address books "));

				hp.Others.Add(new HPPermission("a3d696df-b7ff-4d3d-9969-5cd7f18c0c92", "Scan to SharePoint "));
				hp.Others.Add(new HPPermission("19363c7c-235e-4c78-8be3-fb4673d59b25", "Ability to edit the SharePoint® path "));

				hp.Others.Add(new HPPermission("65acca51-619d-4e29-b1d0-6414e52f908b", "Scan to Network Folder "));
				hp.Others.Add(new HPPermission("ee19ffb2-d93c-42ab-a23b-b868a63304a3", "Ability to edit the network folder path "));
				hp.Others.Add(new HPPermission("3ecf76a7-4ebe-4265-8cdf-22f4f359daf9", "Load Scan to Network Folder Quick Set "));
				hp.Others.Add(new HPPermission("f753d9a7-c4fc-47c8-abd3-49d901528f29", "Save new Quick Set for Scan to Network Folder "));
				hp.Others.Add(new HPPermission("f69557b5-82f6-4269-894c-1b4046a0a92a", "Save defaults for Scan to Network Folder "));

				hp.Others.Add(new HPPermission("09866970-7133-404f-bb20-440b9148e8e2", "Scan to USB Drive "));
				hp.Others.Add(new HPPermission("1bd63e89-82c9-4360-82c6-1fe9b4241247", "Load Scan to USB Drive Quick Set "));
				hp.Others.Add(new HPPermission("4044fe20-84a3-4314-a708-35626144609b", "Save new Quick Set for Scan to USB Drive "));
				hp.Others.Add(new HPPermission("00aed7aa-fc3b-4d18-81dd-e46365576f6a", "Save defaults for Scan to USB Drive "));

				hp.Others.Add(new HPPermission("d6c8dbb4-0cea-4147-b8a7-0cffd9c3ca90", "Scan to Job Storage "));
				hp.Others.Add(new HPPermission("573619b2-7527-48b7-9ef7-ea0dcca519b5", "Remote Scan Request"));

				hp.Others.Add(new HPPermission("34876b06-05be-4044-b61c-40cca9dfe4cb", "Reports"));
				hp.Others.Add(new HPPermission("7bb1b399-d731-4f3e-a013-82ce9ea9434f", "Configuration / Status Pages"));
				hp.Others.Add(new HPPermission("c4fc5dcf-d03f-46e0-8e42-085ec5c3c108", "Configuration Page"));
				hp.Others.Add(new HPPermission("a12676bb-aa09-44bf-9608-a8d14cde50d7", "File Directory"));
				hp.Others.Add(new HPPermission("84fc50f6-338d-4f5c-baba-e3a90418f364", "Billing Codes Report "));
				hp.Others.Add(new HPPermission("81fbf819-ac36-481d-8736-c66a20a3ce75", "Other Pages"));
				hp.Others.Add(new HPPermission("978af7de-4501-4709-b4e6-ecc056d41917", "Supplies Status Page"));
				hp.Others.Add(new HPPermission("a5e59604-d216-4977-a901-4774fcacbcb4", "Supplies"));

				hp.Others.Add(new HPPermission("4443C06A-0B8A-4442-AAD7-AC773C9B9CEE", "App Gallery "));

				//Abacus
				hp.Others.Add(new HPPermission("8a31ba78-dd0d-11d9-83a3-00306e2bb999", "Make a Color Copy"));
				hp.Others.Add(new HPPermission("68bccf58-bfd7-422e-9788-29a36dc061cd", "Print in color"));
				hp.Others.Add(new HPPermission("7deecd46-5c05-4ce7-9c23-0c6fa1d5fc01", "1-sided copy output"));

				hp.Others.Add(new HPPermission("dad01d38-50fa-4a7d-9054-27e30937d9d4", "Abacus"));
			}
			catch (Exception ex)
			{
				LogManager.Trace("HPAuthorization.GetDefaultPermission -- Failed", ex);
			}

			// Hands back the list whether it is fully filled or cut short by a caught exception.
			return hp;
		}





        //Convert List of permission to Array
        public List<string> ConvertToArray(List<HPPermission> permissions)
        {
            // Copies each id in list order into a new list, keeping duplicates and dropping names.
            // A null permissions list makes the foreach throw NullReferenceException. The caller
            // joins the returned lists and converts them to an array once.
            List<string> id = new List<string>();

            foreach (HPPermission perm in permissions)
            {
                 id.Add(perm.id);
            }
            return id;
        }
    }


    /// <summary>
    /// XmlSerializer shape of the permission file: root element HPPermissionList with Admin and
    /// Others child elements, each holding one HPPermission element per entry. The public
    /// properties carry the data, and a list absent from the file is left null.
    /// </summary>
    [Serializable]
	[XmlRoot(ElementName = "HPPermissionList")]
	public class HPPermissionList
	{
		[XmlIgnore]
		private List<HPPermission> _admin;
		[XmlIgnore]
		private List<HPPermission> _others;

		/// <summary>
		/// Ids granted only to users whose DeviceOperation permissions lack the restriction flag.
		/// </summary>
		public List<HPPermission> Admin
		{
			get { return _admin; }
			set { _admin = value; }
		}

		/// <summary>
		/// Ids granted to every authorized user, placed first in the result.
		/// </summary>
		public List<HPPermission> Others
		{
			get { return _others; }
			set { _others = value; }
		}
	}

	/// <summary>
	/// One permission entry. Only id is sent in the authorization result; name is kept for readers
	/// of the XML file.
	/// </summary>
	[XmlRoot(ElementName = "HPPermission")]
	public class HPPermission
	{
		//ID
		[XmlIgnore]
		private string s_id;

		[XmlElement(ElementName = "id")]
		public string id
		{
			get { return s_id; }
			set { s_id = value; }

		}

		//Name
		[XmlIgnore]
		private string s_name;

		[XmlElement(ElementName = "name")]
		public string name
		{
			get { return s_name; }
			set { s_name = value; }
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild entries when reading
		/// the file; the id and name properties are then set from their elements.
		/// </summary>
		public HPPermission()
		{
		}

		/// <summary>
		/// Used by GetDefaultPermission. It sets the backing fields directly, with the same effect
		/// as the property setters.
		/// </summary>
		public HPPermission(string sid, string sname)
		{
			this.s_id = sid;
			this.s_name = sname;
		}
	}
}

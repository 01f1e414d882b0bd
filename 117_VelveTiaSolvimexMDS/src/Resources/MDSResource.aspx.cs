/*
 * Generated, strongly typed access to the Default global resource strings used by the login and
 * user-entrance screens. Each property looks up the key spelled in its string literal through one
 * lazily built ResourceManager, passing the shared Culture override. With Culture left null,
 * lookups follow the thread's CurrentUICulture. Values come from the compiled App_GlobalResources
 * assembly, falling back from a specific culture to its parent and then to the neutral resources.
 * A key that is absent everywhere returns null.
 */
using System.Web;
namespace Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Default
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// The internal constructor is never called in this class; the suppression keeps code
        /// analysis from reporting it as uncalled code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Default()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first use. Two threads arriving together may each create
                // one; the field keeps the last, and both answer the same lookups.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // "Resources.Default" is the base name inside the App_GlobalResources
                    // assembly. Assembly.Load throws if that assembly cannot be found, and the
                    // field then stays null, so the next access tries again.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Default", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// This property is static, so a value set here changes lookups for every request and
        /// thread in the application, not just for the caller.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Assigning null restores lookups by the thread's CurrentUICulture.
            set
            {
                resourceCulture = value;
            }
        }
        internal static string Default_CardLoginFailed
        {
            get
            {
                // The literal, not the property name, is the key that is searched. Renaming the
                // property leaves lookups intact, while changing the literal needs a matching
                // resource entry.
                return ResourceManager.GetString("Default_CardLoginFailed", resourceCulture);
            }
        }
        internal static string Default_Copyright
        {
            get
            {
                // Like every getter here, this one reads resourceCulture at call time, so a later
                // Culture change affects the next read.
                return ResourceManager.GetString("Default_Copyright", resourceCulture);
            }
        }
        internal static string Default_DownloadClient
        {
            get
            {
                return ResourceManager.GetString("Default_DownloadClient", resourceCulture);
            }
        }
        /// <summary>
        /// The key features title and content sit under separate keys and are looked up
        /// independently, so each may resolve from a different fallback culture.
        /// </summary>
        internal static string Default_KeyFeatures_Content
        {
            get
            {
                return ResourceManager.GetString("Default_KeyFeatures_Content", resourceCulture);
            }
        }
        internal static string Default_KeyFeatures_Title
        {
            get
            {
                return ResourceManager.GetString("Default_KeyFeatures_Title", resourceCulture);
            }
        }
        /// <summary>
        /// Its value depends on the culture resolved at call time, so it differs between threads
        /// with different UI cultures.
        /// </summary>
        internal static string Default_Language
        {
            get
            {
                return ResourceManager.GetString("Default_Language", resourceCulture);
            }
        }
        internal static string Default_LoginFailed
        {
            get
            {
                return ResourceManager.GetString("Default_LoginFailed", resourceCulture);
            }
        }
        internal static string Default_LoginTitle
        {
            get
            {
                return ResourceManager.GetString("Default_LoginTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Returns the label text for the password field, not any password value.
        /// </summary>
        internal static string Default_Password
        {
            get
            {
                return ResourceManager.GetString("Default_Password", resourceCulture);
            }
        }
        /// <summary>
        /// PIN login has two keys, one for a failed attempt and one for a PIN code error, and each
        /// is resolved separately.
        /// </summary>
        internal static string Default_PinLoginFailed
        {
            get
            {
                return ResourceManager.GetString("Default_PinLoginFailed", resourceCulture);
            }
        }
        internal static string Default_PinLoginPinCodeError
        {
            get
            {
                return ResourceManager.GetString("Default_PinLoginPinCodeError", resourceCulture);
            }
        }
        /// <summary>
        /// The numbered suffix is part of the key; a further mode text would need both a resource
        /// entry and a new property.
        /// </summary>
        internal static string Default_SelectAuthMode1
        {
            get
            {
                return ResourceManager.GetString("Default_SelectAuthMode1", resourceCulture);
            }
        }
        internal static string Default_SelectAuthMode2
        {
            get
            {
                return ResourceManager.GetString("Default_SelectAuthMode2", resourceCulture);
            }
        }
        internal static string Default_SelectWebSite
        {
            get
            {
                return ResourceManager.GetString("Default_SelectWebSite", resourceCulture);
            }
        }
        /// <summary>
        /// Returns null rather than throwing when the key is missing everywhere, so a missing entry
        /// reaches the caller as null.
        /// </summary>
        internal static string Default_SessionOut
        {
            get
            {
                return ResourceManager.GetString("Default_SessionOut", resourceCulture);
            }
        }
        /// <summary>
        /// The three Sum keys return label text only; the totals themselves are not computed here.
        /// </summary>
        internal static string Default_Sum_TotalCost
        {
            get
            {
                return ResourceManager.GetString("Default_Sum_TotalCost", resourceCulture);
            }
        }
        internal static string Default_Sum_TotalJobs
        {
            get
            {
                return ResourceManager.GetString("Default_Sum_TotalJobs", resourceCulture);
            }
        }
        internal static string Default_Sum_TotalPages
        {
            get
            {
                return ResourceManager.GetString("Default_Sum_TotalPages", resourceCulture);
            }
        }
        internal static string Default_Support
        {
            get
            {
                return ResourceManager.GetString("Default_Support", resourceCulture);
            }
        }
        internal static string Default_TitleAuthentication
        {
            get
            {
                return ResourceManager.GetString("Default_TitleAuthentication", resourceCulture);
            }
        }
        internal static string Default_UninstallClient
        {
            get
            {
                return ResourceManager.GetString("Default_UninstallClient", resourceCulture);
            }
        }
        /// <summary>
        /// Keys under Default_UserEntrance share a prefix, but each is a separate resource entry
        /// with its own fallback.
        /// </summary>
        internal static string Default_UserEntrance
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_Balance
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_Balance", resourceCulture);
            }
        }
        /// <summary>
        /// The key ends in ChangePwb as it stands, and the resource files must use the same
        /// spelling.
        /// </summary>
        internal static string Default_UserEntrance_ChangePwb
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_ChangePwb", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_Date
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_Date", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_JobType
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_JobType", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_Quota
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_Quota", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_QuotaType
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_QuotaType", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_Title
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_Title", resourceCulture);
            }
        }
        internal static string Default_UserEntrance_UserName
        {
            get
            {
                return ResourceManager.GetString("Default_UserEntrance_UserName", resourceCulture);
            }
        }
        internal static string Default_UserName
        {
            get
            {
                return ResourceManager.GetString("Default_UserName", resourceCulture);
            }
        }
        /// <summary>
        /// The IsNew and IsOld texts are separate keys; nothing here decides which one applies.
        /// </summary>
        internal static string Default_Version_IsNew
        {
            get
            {
                return ResourceManager.GetString("Default_Version_IsNew", resourceCulture);
            }
        }
        internal static string Default_Version_IsOld
        {
            get
            {
                return ResourceManager.GetString("Default_Version_IsOld", resourceCulture);
            }
        }
    }
}

/*
 * Gives typed read access to the MDSLogin string resources, where each property looks up the key
 * of its own name through one shared ResourceManager. The manager is built on first use from the
 * resource set named Resources.MDSLogin in the assembly loaded by the name App_GlobalResources.
 * Every lookup uses the Culture value, which is static and so shared by all callers.
 */
using System.Web;
namespace Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MDSLogin
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MDSLogin()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creation is lazy and takes no lock, so two threads arriving at once may each
                // build a manager, and the later assignment stays.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Assembly.Load throws when no assembly of that name can be loaded, so the
                    // failure surfaces on the first property read.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.MDSLogin", global::System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                // Setting this changes the language of every later lookup in the process. Null,
                // the default, makes the ResourceManager use the current thread's UI culture.
                resourceCulture = value;
            }
        }
        internal static string CardBinding_BindingSuccess
        {
            get
            {
                // Returns null when the key is found in neither the requested culture nor its
                // fallbacks.
                return ResourceManager.GetString("CardBinding_BindingSuccess", resourceCulture);
            }
        }
        internal static string Msg_ContentNotFound
        {
            get
            {
                return ResourceManager.GetString("Msg_ContentNotFound", resourceCulture);
            }
        }
        internal static string Msg_PrinterNotFound
        {
            get
            {
                return ResourceManager.GetString("Msg_PrinterNotFound", resourceCulture);
            }
        }
        internal static string Msg_ServerNotFound
        {
            get
            {
                return ResourceManager.GetString("Msg_ServerNotFound", resourceCulture);
            }
        }
        internal static string PageMainPage_BlanceUnLimited
        {
            get
            {
                return ResourceManager.GetString("PageMainPage_BlanceUnLimited", resourceCulture);
            }
        }
        internal static string PageMainPage_ButtonDisabled
        {
            get
            {
                return ResourceManager.GetString("PageMainPage_ButtonDisabled", resourceCulture);
            }
        }
    }
}

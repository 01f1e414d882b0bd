using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Resources
{
    /// <summary>
    /// Strongly-typed and parameterized string resources.
    /// </summary>
    [DebuggerNonUserCode()]
    [GeneratedCode("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "14.0.0.0")]
    internal class SysLog
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysLog()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Resources.SysLog", Assembly.Load("App_GlobalResources"));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除Log日志参数:StartTime={0},EndTime={1},EntryType={2}.
        /// </summary>
        internal static string SysLog_DeleteLog
        {
            get
            {
                return ResourceManager.GetString("SysLog_DeleteLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除打印预览文章:printFileDir={0}.
        /// </summary>
        internal static string SysLog_DeletePrintPicture
        {
            get
            {
                return ResourceManager.GetString("SysLog_DeletePrintPicture", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 团体新增:{0}.
        /// </summary>
        internal static string SysLog_GroupAdd
        {
            get
            {
                return ResourceManager.GetString("SysLog_GroupAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除团体:GroupID={0},GroupName={1}.
        /// </summary>
        internal static string SysLog_GroupDelete
        {
            get
            {
                return ResourceManager.GetString("SysLog_GroupDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GroupID={0},GroupName={1},KeepOrChangeQuota={0},HighQuota={1},
        ///LowQuota={2},ResetQuota={3},NotifyQuota={4},CurrentQuota={5},ColorQuota={6},MonoQuota={7},ThrowPrintQuota={8},RedirectQuota={9},
        ///ScanQuota={10},FaxQuota={11}.
        /// </summary>
        internal static string SysLog_GroupQuotaUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_GroupQuotaUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 团体修改:{0}.
        /// </summary>
        internal static string SysLog_GroupUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_GroupUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 管理员登录失败:用户名:{0},密码:{1},原因：{2}.
        /// </summary>
        internal static string SysLog_LoginFailed
        {
            get
            {
                return ResourceManager.GetString("SysLog_LoginFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 管理员登录成功:UserName={0}.
        /// </summary>
        internal static string SysLog_LoginSuccess
        {
            get
            {
                return ResourceManager.GetString("SysLog_LoginSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 打印机新增:{0}.
        /// </summary>
        internal static string SysLog_PrinterAdd
        {
            get
            {
                return ResourceManager.GetString("SysLog_PrinterAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除打印机:PrinterName={0}.
        /// </summary>
        internal static string SysLog_PrinterDelete
        {
            get
            {
                return ResourceManager.GetString("SysLog_PrinterDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 打印机修改:{0}.
        /// </summary>
        internal static string SysLog_PrinterUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_PrinterUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 管理员重新计算账户:GroupIDOrUsers={0}.
        /// </summary>
        internal static string SysLog_Recalculate
        {
            get
            {
                return ResourceManager.GetString("SysLog_Recalculate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server新增:{0}.
        /// </summary>
        internal static string SysLog_ServerAdd
        {
            get
            {
                return ResourceManager.GetString("SysLog_ServerAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除Server:ServerName={0}.
        /// </summary>
        internal static string SysLog_ServerDelete
        {
            get
            {
                return ResourceManager.GetString("SysLog_ServerDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Server修改:{0}.
        /// </summary>
        internal static string SysLog_ServerUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_ServerUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 用户新增:{0} Balance:{1}.
        /// </summary>
        internal static string SysLog_UserAdd
        {
            get
            {
                return ResourceManager.GetString("SysLog_UserAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 管理员修改用户余额:UserName={0},CurBalance={1},ChangeBalance={2},令{1}={1}+{2}.
        /// </summary>
        internal static string SysLog_UserBalanceChange
        {
            get
            {
                return ResourceManager.GetString("SysLog_UserBalanceChange", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 删除用户:UserName={0}.
        /// </summary>
        internal static string SysLog_UserDelete
        {
            get
            {
                return ResourceManager.GetString("SysLog_UserDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to UserName={0},KeepOrChangeQuota={0},HighQuota={1},
        ///LowQuota={2},ResetQuota={3},NotifyQuota={4},CurrentQuota={5},ColorQuota={6},MonoQuota={7},ThrowPrintQuota={8},RedirectQuota={9},ScanQuota={10},FaxQuota={11}.
        /// </summary>
        internal static string SysLog_UserQuotaUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_UserQuotaUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 用户修改:{0}.
        /// </summary>
        internal static string SysLog_UserUpdate
        {
            get
            {
                return ResourceManager.GetString("SysLog_UserUpdate", resourceCulture);
            }
        }
    }
}

/*
 * Exposes the application's typed settings through one shared instance, and reads the web service
 * address of the sync service from configuration. When configuration holds no value for it, the
 * default from the attribute is used.
 */
namespace Abacus.FollowmeJobProcessor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the instance so that every caller using
        /// Default goes through a wrapper that synchronizes access across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/AbacusPCR/SyncServices/AbacusSyncServices.asmx")]
        public string Abacus_FollowmeJobProcessor_AbacusSyncWS_AbacusSyncService {
            get {
                // The indexer key must match the property name exactly, or the lookup will not
                // find the setting.
                return ((string)(this["Abacus_FollowmeJobProcessor_AbacusSyncWS_AbacusSyncService"]));
            }
        }
    }
}

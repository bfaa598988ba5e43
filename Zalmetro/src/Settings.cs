/*
 * Exposes two user-scoped application settings, the sender's host and port, through one shared
 * instance built on ApplicationSettingsBase.
 */
namespace Zalmetro {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so it can be shared across threads, and Default always
        /// returns this one object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User scope lets each user keep their own stored value; when none is stored, the default
        /// "localhost" is used.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string SenderHost {
            get {
                return ((string)(this["SenderHost"]));
            }
            set {
                this["SenderHost"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4343")]
        public int SenderPort {
            get {
                // The indexer returns object, so it is cast to int; with no stored value this
                // gives 4343, parsed from the attribute's string.
                return ((int)(this["SenderPort"]));
            }
            set {
                this["SenderPort"] = value;
            }
        }
    }
}

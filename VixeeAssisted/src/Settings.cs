namespace VixeeAssisted {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Folder of the current market tables; relative to the program's folder unless rooted,
        /// ending with a separator.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Trac/Current/")]
        public string TracCurrentFolder {
            get {
                return ((string)(this["TracCurrentFolder"]));
            }
            set {
                this["TracCurrentFolder"] = value;
            }
        }

        /// <summary>
        /// Folder of the past market tables (agreements.csv, ...); relative to the program's
        /// folder unless rooted, ending with a separator.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Trac/Past/")]
        public string TracPastFolder {
            get {
                return ((string)(this["TracPastFolder"]));
            }
            set {
                this["TracPastFolder"] = value;
            }
        }

        /// <summary>
        /// Project holding the "Assistant Manager" avatar and its server, read when the host has
        /// loaded no project (the console); relative to the program's folder unless rooted.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Assistant.exo")]
        public string ProjectFile {
            get {
                return ((string)(this["ProjectFile"]));
            }
            set {
                this["ProjectFile"] = value;
            }
        }
    }
}

/*
 * Keeps two per-user settings, the scan mode and the last scan path, in a single shared instance
 * that the static constructor creates and Default returns. Each property reads and writes the base
 * class's string-keyed store and casts the stored object back on read.
 */
namespace ixraRa.Properties
{
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance;
        
        public static Settings Default
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User scope lets the value be changed at run time and saved for each user; QuickScan
        /// applies until one is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QuickScan")]
        public global::Reason.mpEngine.Scanner.sScanMode ScanMode
        {
            get { return ((global::Reason.mpEngine.Scanner.sScanMode)(this["ScanMode"])); }
            set { this["ScanMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastScanPath
        {
            get { return ((string)(this["LastScanPath"])); }
            set { this["LastScanPath"] = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Settings()
        {
            // Synchronized wraps the instance so that calls from several threads go through it one
            // at a time.
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }
    }
}

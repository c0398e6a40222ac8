namespace WelneZo.HDDUtility.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(MyLocalSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedPrinter {
            get {
                return ((string)(this["SelectedPrinter"]));
            }
            set {
                this["SelectedPrinter"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40000")]
        public int JobGetIntervalDefault {
            get {
                return ((int)(this["JobGetIntervalDefault"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int JobGetIntervalUser {
            get {
                return ((int)(this["JobGetIntervalUser"]));
            }
            set {
                this["JobGetIntervalUser"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public ushort JobDisplaySumDefault {
            get {
                return ((ushort)(this["JobDisplaySumDefault"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort JobDisplaySumUser {
            get {
                return ((ushort)(this["JobDisplaySumUser"]));
            }
            set {
                this["JobDisplaySumUser"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int IsLengthUnitMmDefault {
            get {
                return ((int)(this["IsLengthUnitMmDefault"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int IsLengthUnitMmUser {
            get {
                return ((int)(this["IsLengthUnitMmUser"]));
            }
            set {
                this["IsLengthUnitMmUser"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>EPSON SC-T3000 Series</string>
  <string>EPSON SC-T5000 Series</string>
  <string>EPSON SC-T7000 Series</string>
  <string>EPSON SC-T3200 Series</string>
  <string>EPSON SC-T5200 Series</string>
  <string>EPSON SC-T7200 Series</string>
  <string>EPSON SC-T5200D Series</string>
  <string>EPSON SC-T7200D Series</string>
  <string>EPSON SC-T3200PS Series</string>
  <string>EPSON SC-T5200PS Series</string>
  <string>EPSON SC-T7200PS Series</string>
  <string>EPSON SC-T5200DPS Series</string>
  <string>EPSON SC-T7200DPS Series</string>
  <string>EPSON SC-P6000 Series</string>
  <string>EPSON SC-P7000 Series</string>
  <string>EPSON SC-P8000 Series</string>
  <string>EPSON SC-P9000 Series</string>
  <string>EPSON SC-P10000 Series</string>
  <string>EPSON SC-P20000 Series</string>
  <string>EPSON SC-P10000PS Series</string>
  <string>EPSON SC-P20000PS Series</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SupportPrinters {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SupportPrinters"]));
            }
        }
    }
}

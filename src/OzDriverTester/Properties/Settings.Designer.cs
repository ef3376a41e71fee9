namespace OzDriverTester.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0" +
            ".0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  " +
            "<string>en-US</string>\r\n  <string>ja-JP</string>\r\n  <string>zh-CHS</string>\r\n  " +
            "<string>pt-BR</string>\r\n  <string>ar-BH</string>\r\n  <string>ru-RU</string>\r\n  <s" +
            "tring>fa-IR</string>\r\n  <string>fr-FR</string>\r\n  <string>it-IT</string>\r\n  <st" +
            "ring>de-DE</string>\r\n  <string>es-ES</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection UICultureList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["UICultureList"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7890 GC")]
        public string GCType {
            get {
                return ((string)(this["GCType"]));
            }
            set {
                this["GCType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public global::System.Globalization.CultureInfo UICulture {
            get {
                return ((global::System.Globalization.CultureInfo)(this["UICulture"]));
            }
            set {
                this["UICulture"] = value;
            }
        }
    }
}

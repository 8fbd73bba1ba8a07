using System.Diagnostics;

namespace alrorio.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db01.example;Initial Catalog=ENT_CENTRAL_DB;Integrated Security=True")]
        public string ENT_CENTRAL_DBConnectionString {
            get {
                return ((string)(this["ENT_CENTRAL_DBConnectionString"]));
            }
        }

        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db01.example;Initial Catalog=PTF_CENTRAL_DB;Integrated Security=True")]
        public string PTF_CENTRAL_DBConnectionString {
            get {
                return ((string)(this["PTF_CENTRAL_DBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db01.example;Initial Catalog=PTF_STANDARD_DB;Integrated Security=True")]
        public string PTF_STANDARD_DBConnectionString {
            get {
                return ((string)(this["PTF_STANDARD_DBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db01.example;Initial Catalog=LORMEZA_CENTRAL_DB;Integrated Security=True")]
        public string LORMEZA_CENTRAL_DBConnectionString {
            get {
                return ((string)(this["LORMEZA_CENTRAL_DBConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sql2k805.discountasp.net;Initial Catalog=SQL2008R2_837641_swhcentraldb;" +
            "User ID=<db-user>;Password=<db-password>")]
        public string SQL2008R2_837641_swhcentraldbConnectionString {
            get {
                return ((string)(this["SQL2008R2_837641_swhcentraldbConnectionString"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/PTF_CentralInformationService")]
        public string PTF_CentralInformationServiceUrl {
            get {
                return ((string)(this["PTF_CentralInformationServiceUrl"]));
            }
            set {
                this["PTF_CentralInformationServiceUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/PTF_CentralDictionaryService")]
        public string PTF_CentralDictionaryServiceUrl {
            get {
                return ((string)(this["PTF_CentralDictionaryServiceUrl"]));
            }
            set {
                this["PTF_CentralDictionaryServiceUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/ENT_CentralInformationService")]
        public string ENT_CentralInformationServiceUrl {
            get {
                return ((string)(this["ENT_CentralInformationServiceUrl"]));
            }
            set {
                this["ENT_CentralInformationServiceUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/SWH_CentralService")]
        public string SWH_CentralServiceUrl {
            get {
                return ((string)(this["SWH_CentralServiceUrl"]));
            }
            set {
                this["SWH_CentralServiceUrl"] = value;
            }
        }
    }
}

namespace alrorio.SWH_CentralService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlatformUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/draretra.versioning")]
    [System.SerializableAttribute()]
    public partial class PlatformUpdateRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssemblyVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ModuleIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private alrorio.SWH_CentralService.ModuleOperatingSystem[] OperatingSystemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlatformModuleInstanceNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlatformModuleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private alrorio.SWH_CentralService.ProductKind ProductKindField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecificFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SpecificFileSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StandardFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long StandardFileSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private alrorio.SWH_CentralService.UpdateLevel UpdateLevelField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssemblyVersion {
            get {
                return this.AssemblyVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.AssemblyVersionField, value) != true)) {
                    this.AssemblyVersionField = value;
                    this.RaisePropertyChanged("AssemblyVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileVersion {
            get {
                return this.FileVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.FileVersionField, value) != true)) {
                    this.FileVersionField = value;
                    this.RaisePropertyChanged("FileVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ModuleId {
            get {
                return this.ModuleIdField;
            }
            set {
                if ((this.ModuleIdField.Equals(value) != true)) {
                    this.ModuleIdField = value;
                    this.RaisePropertyChanged("ModuleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public alrorio.SWH_CentralService.ModuleOperatingSystem[] OperatingSystems {
            get {
                return this.OperatingSystemsField;
            }
            set {
                if ((object.ReferenceEquals(this.OperatingSystemsField, value) != true)) {
                    this.OperatingSystemsField = value;
                    this.RaisePropertyChanged("OperatingSystems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlatformModuleInstanceName {
            get {
                return this.PlatformModuleInstanceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PlatformModuleInstanceNameField, value) != true)) {
                    this.PlatformModuleInstanceNameField = value;
                    this.RaisePropertyChanged("PlatformModuleInstanceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlatformModuleName {
            get {
                return this.PlatformModuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PlatformModuleNameField, value) != true)) {
                    this.PlatformModuleNameField = value;
                    this.RaisePropertyChanged("PlatformModuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public alrorio.SWH_CentralService.ProductKind ProductKind {
            get {
                return this.ProductKindField;
            }
            set {
                if ((this.ProductKindField.Equals(value) != true)) {
                    this.ProductKindField = value;
                    this.RaisePropertyChanged("ProductKind");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecificFileName {
            get {
                return this.SpecificFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecificFileNameField, value) != true)) {
                    this.SpecificFileNameField = value;
                    this.RaisePropertyChanged("SpecificFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SpecificFileSize {
            get {
                return this.SpecificFileSizeField;
            }
            set {
                if ((this.SpecificFileSizeField.Equals(value) != true)) {
                    this.SpecificFileSizeField = value;
                    this.RaisePropertyChanged("SpecificFileSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StandardFileName {
            get {
                return this.StandardFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StandardFileNameField, value) != true)) {
                    this.StandardFileNameField = value;
                    this.RaisePropertyChanged("StandardFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long StandardFileSize {
            get {
                return this.StandardFileSizeField;
            }
            set {
                if ((this.StandardFileSizeField.Equals(value) != true)) {
                    this.StandardFileSizeField = value;
                    this.RaisePropertyChanged("StandardFileSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public alrorio.SWH_CentralService.UpdateLevel UpdateLevel {
            get {
                return this.UpdateLevelField;
            }
            set {
                if ((this.UpdateLevelField.Equals(value) != true)) {
                    this.UpdateLevelField = value;
                    this.RaisePropertyChanged("UpdateLevel");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace alrorio.SWH_CentralService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RequestUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RequestUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public draretra.business.services.WebRequestResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
            }
        }
    }
}

namespace alrorio.SWH_CentralService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInformationRequest", Namespace="http://schemas.datacontract.org/2004/07/draretra.versioning")]
    [System.SerializableAttribute()]
    public partial class UpdateInformationRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long PlatformModuleIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long PlatformModuleInstanceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SetupFileSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SetupFileUrlField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((object.ReferenceEquals(this.CreationDateField, value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewVersion {
            get {
                return this.NewVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.NewVersionField, value) != true)) {
                    this.NewVersionField = value;
                    this.RaisePropertyChanged("NewVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PlatformModuleId {
            get {
                return this.PlatformModuleIdField;
            }
            set {
                if ((this.PlatformModuleIdField.Equals(value) != true)) {
                    this.PlatformModuleIdField = value;
                    this.RaisePropertyChanged("PlatformModuleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PlatformModuleInstanceId {
            get {
                return this.PlatformModuleInstanceIdField;
            }
            set {
                if ((this.PlatformModuleInstanceIdField.Equals(value) != true)) {
                    this.PlatformModuleInstanceIdField = value;
                    this.RaisePropertyChanged("PlatformModuleInstanceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SetupFileSize {
            get {
                return this.SetupFileSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.SetupFileSizeField, value) != true)) {
                    this.SetupFileSizeField = value;
                    this.RaisePropertyChanged("SetupFileSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SetupFileUrl {
            get {
                return this.SetupFileUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.SetupFileUrlField, value) != true)) {
                    this.SetupFileUrlField = value;
                    this.RaisePropertyChanged("SetupFileUrl");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

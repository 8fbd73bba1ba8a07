namespace alrorio.SWH_CentralService {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CentralServiceClient : System.ServiceModel.ClientBase<ICentralService>, ICentralService {

        private System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate beginRequestUpdateOperationDelegate;

        private System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate endRequestUpdateOperationDelegate;

        private System.Threading.SendOrPostCallback onBeginRequestUpdateCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate beginGetLastPlatformVersionsOperationDelegate;

        private System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate endGetLastPlatformVersionsOperationDelegate;

        private System.Threading.SendOrPostCallback onBeginGetLastPlatformVersionsCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate beginGetLastStandAloneVersionsOperationDelegate;

        private System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate endGetLastStandAloneVersionsOperationDelegate;

        private System.Threading.SendOrPostCallback onBeginGetLastStandAloneVersionsCompletedDelegate;

        private System.EventHandler<RequestUpdateCompletedEventArgs> requestUpdateCompletedHandler;

        private System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> getLastPlatformVersionsCompletedHandler;

        private System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> getLastStandAloneVersionsCompletedHandler;

        public CentralServiceClient() : this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(Properties.Settings.Default.SWH_CentralServiceUrl)) {
        }

        public CentralServiceClient(string endpointConfigurationName) : 
                this() {
        }

        public CentralServiceClient(string endpointConfigurationName, string remoteAddress) : 
                this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }

        public CentralServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(CentralServiceBinding.Create(), remoteAddress) {
        }

        public CentralServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<RequestUpdateCompletedEventArgs> RequestUpdateCompleted {
            add {
                System.EventHandler<RequestUpdateCompletedEventArgs> inValue;
                System.EventHandler<RequestUpdateCompletedEventArgs> combined;
                do {
                    inValue = this.requestUpdateCompletedHandler;
                    combined = ((System.EventHandler<RequestUpdateCompletedEventArgs>)(System.Delegate.Combine(inValue, value)));
                }
                while ((((System.EventHandler<RequestUpdateCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.requestUpdateCompletedHandler, combined, inValue))) 
                            != inValue));
            }
            remove {
                System.EventHandler<RequestUpdateCompletedEventArgs> inValue;
                System.EventHandler<RequestUpdateCompletedEventArgs> removed;
                do {
                    inValue = this.requestUpdateCompletedHandler;
                    removed = ((System.EventHandler<RequestUpdateCompletedEventArgs>)(System.Delegate.Remove(inValue, value)));
                }
                while ((((System.EventHandler<RequestUpdateCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.requestUpdateCompletedHandler, removed, inValue))) 
                            != inValue));
            }
        }

        public event System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> GetLastPlatformVersionsCompleted {
            add {
                System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> inValue;
                System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> combined;
                do {
                    inValue = this.getLastPlatformVersionsCompletedHandler;
                    combined = ((System.EventHandler<GetLastPlatformVersionsCompletedEventArgs>)(System.Delegate.Combine(inValue, value)));
                }
                while ((((System.EventHandler<GetLastPlatformVersionsCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.getLastPlatformVersionsCompletedHandler, combined, inValue))) 
                            != inValue));
            }
            remove {
                System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> inValue;
                System.EventHandler<GetLastPlatformVersionsCompletedEventArgs> removed;
                do {
                    inValue = this.getLastPlatformVersionsCompletedHandler;
                    removed = ((System.EventHandler<GetLastPlatformVersionsCompletedEventArgs>)(System.Delegate.Remove(inValue, value)));
                }
                while ((((System.EventHandler<GetLastPlatformVersionsCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.getLastPlatformVersionsCompletedHandler, removed, inValue))) 
                            != inValue));
            }
        }

        public event System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> GetLastStandAloneVersionsCompleted {
            add {
                System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> inValue;
                System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> combined;
                do {
                    inValue = this.getLastStandAloneVersionsCompletedHandler;
                    combined = ((System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs>)(System.Delegate.Combine(inValue, value)));
                }
                while ((((System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.getLastStandAloneVersionsCompletedHandler, combined, inValue))) 
                            != inValue));
            }
            remove {
                System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> inValue;
                System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs> removed;
                do {
                    inValue = this.getLastStandAloneVersionsCompletedHandler;
                    removed = ((System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs>)(System.Delegate.Remove(inValue, value)));
                }
                while ((((System.EventHandler<GetLastStandAloneVersionsCompletedEventArgs>)(System.Threading.Interlocked.CompareExchange(ref this.getLastStandAloneVersionsCompletedHandler, removed, inValue))) 
                            != inValue));
            }
        }

        public draretra.business.services.WebRequestResult RequestUpdate(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests) {
            return base.Channel.RequestUpdate(aUserLogin, aUserPassword, somePlatformUpdateRequests);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRequestUpdate(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestUpdate(aUserLogin, aUserPassword, somePlatformUpdateRequests, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndRequestUpdate(System.IAsyncResult result) {
            return base.Channel.EndRequestUpdate(result);
        }
        
        private System.IAsyncResult OnBeginRequestUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aUserLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            PlatformUpdateRequest[] somePlatformUpdateRequests = ((PlatformUpdateRequest[])(inValues[2]));
            return this.BeginRequestUpdate(aUserLogin, aUserPassword, somePlatformUpdateRequests, callback, asyncState);
        }
        
        private object[] OnEndRequestUpdate(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndRequestUpdate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRequestUpdateCompleted(object state) {
            if ((this.requestUpdateCompletedHandler != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.requestUpdateCompletedHandler(this, new RequestUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RequestUpdateAsync(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests) {
            this.RequestUpdateAsync(aUserLogin, aUserPassword, somePlatformUpdateRequests, null);
        }
        
        public void RequestUpdateAsync(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests, object userState) {
            if ((this.beginRequestUpdateOperationDelegate == null)) {
                this.beginRequestUpdateOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate(this.OnBeginRequestUpdate);
            }
            if ((this.endRequestUpdateOperationDelegate == null)) {
                this.endRequestUpdateOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate(this.OnEndRequestUpdate);
            }
            if ((this.onBeginRequestUpdateCompletedDelegate == null)) {
                this.onBeginRequestUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestUpdateCompleted);
            }
            base.InvokeAsync(this.beginRequestUpdateOperationDelegate, new object[] {
                        aUserLogin,
                        aUserPassword,
                        somePlatformUpdateRequests}, this.endRequestUpdateOperationDelegate, this.onBeginRequestUpdateCompletedDelegate, userState);
        }
        
        public draretra.business.services.WebRequestResult GetLastPlatformVersions(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests) {
            return base.Channel.GetLastPlatformVersions(aLogUserCompleteLogin, aLogUserPassword, someUpdateInformationRequests);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLastPlatformVersions(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLastPlatformVersions(aLogUserCompleteLogin, aLogUserPassword, someUpdateInformationRequests, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetLastPlatformVersions(System.IAsyncResult result) {
            return base.Channel.EndGetLastPlatformVersions(result);
        }
        
        private System.IAsyncResult OnBeginGetLastPlatformVersions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aLogUserCompleteLogin = ((string)(inValues[0]));
            string aLogUserPassword = ((string)(inValues[1]));
            UpdateInformationRequest[] someUpdateInformationRequests = ((UpdateInformationRequest[])(inValues[2]));
            return this.BeginGetLastPlatformVersions(aLogUserCompleteLogin, aLogUserPassword, someUpdateInformationRequests, callback, asyncState);
        }
        
        private object[] OnEndGetLastPlatformVersions(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetLastPlatformVersions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLastPlatformVersionsCompleted(object state) {
            if ((this.getLastPlatformVersionsCompletedHandler != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getLastPlatformVersionsCompletedHandler(this, new GetLastPlatformVersionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLastPlatformVersionsAsync(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests) {
            this.GetLastPlatformVersionsAsync(aLogUserCompleteLogin, aLogUserPassword, someUpdateInformationRequests, null);
        }
        
        public void GetLastPlatformVersionsAsync(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests, object userState) {
            if ((this.beginGetLastPlatformVersionsOperationDelegate == null)) {
                this.beginGetLastPlatformVersionsOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate(this.OnBeginGetLastPlatformVersions);
            }
            if ((this.endGetLastPlatformVersionsOperationDelegate == null)) {
                this.endGetLastPlatformVersionsOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate(this.OnEndGetLastPlatformVersions);
            }
            if ((this.onBeginGetLastPlatformVersionsCompletedDelegate == null)) {
                this.onBeginGetLastPlatformVersionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLastPlatformVersionsCompleted);
            }
            base.InvokeAsync(this.beginGetLastPlatformVersionsOperationDelegate, new object[] {
                        aLogUserCompleteLogin,
                        aLogUserPassword,
                        someUpdateInformationRequests}, this.endGetLastPlatformVersionsOperationDelegate, this.onBeginGetLastPlatformVersionsCompletedDelegate, userState);
        }
        
        public draretra.business.services.WebRequestResult GetLastStandAloneVersions(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems) {
            return base.Channel.GetLastStandAloneVersions(aUserLogin, aUserPassword, aCurrencyCode, someLanguageCodes, someModuleNames, someModuleGroupNames, someOperatingSystems);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLastStandAloneVersions(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLastStandAloneVersions(aUserLogin, aUserPassword, aCurrencyCode, someLanguageCodes, someModuleNames, someModuleGroupNames, someOperatingSystems, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetLastStandAloneVersions(System.IAsyncResult result) {
            return base.Channel.EndGetLastStandAloneVersions(result);
        }
        
        private System.IAsyncResult OnBeginGetLastStandAloneVersions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aUserLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            string aCurrencyCode = ((string)(inValues[2]));
            string[] someLanguageCodes = ((string[])(inValues[3]));
            string[] someModuleNames = ((string[])(inValues[4]));
            string[] someModuleGroupNames = ((string[])(inValues[5]));
            string[] someOperatingSystems = ((string[])(inValues[6]));
            return this.BeginGetLastStandAloneVersions(aUserLogin, aUserPassword, aCurrencyCode, someLanguageCodes, someModuleNames, someModuleGroupNames, someOperatingSystems, callback, asyncState);
        }
        
        private object[] OnEndGetLastStandAloneVersions(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetLastStandAloneVersions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLastStandAloneVersionsCompleted(object state) {
            if ((this.getLastStandAloneVersionsCompletedHandler != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getLastStandAloneVersionsCompletedHandler(this, new GetLastStandAloneVersionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLastStandAloneVersionsAsync(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems) {
            this.GetLastStandAloneVersionsAsync(aUserLogin, aUserPassword, aCurrencyCode, someLanguageCodes, someModuleNames, someModuleGroupNames, someOperatingSystems, null);
        }
        
        public void GetLastStandAloneVersionsAsync(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems, object userState) {
            if ((this.beginGetLastStandAloneVersionsOperationDelegate == null)) {
                this.beginGetLastStandAloneVersionsOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.BeginOperationDelegate(this.OnBeginGetLastStandAloneVersions);
            }
            if ((this.endGetLastStandAloneVersionsOperationDelegate == null)) {
                this.endGetLastStandAloneVersionsOperationDelegate = new System.ServiceModel.ClientBase<ICentralService>.EndOperationDelegate(this.OnEndGetLastStandAloneVersions);
            }
            if ((this.onBeginGetLastStandAloneVersionsCompletedDelegate == null)) {
                this.onBeginGetLastStandAloneVersionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLastStandAloneVersionsCompleted);
            }
            base.InvokeAsync(this.beginGetLastStandAloneVersionsOperationDelegate, new object[] {
                        aUserLogin,
                        aUserPassword,
                        aCurrencyCode,
                        someLanguageCodes,
                        someModuleNames,
                        someModuleGroupNames,
                        someOperatingSystems}, this.endGetLastStandAloneVersionsOperationDelegate, this.onBeginGetLastStandAloneVersionsCompletedDelegate, userState);
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLastPlatformVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public GetLastPlatformVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetLastStandAloneVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public GetLastStandAloneVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace alrorio.PTF_CentralDictionaryService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CentralDictionaryServiceClient : System.ServiceModel.ClientBase<ICentralDictionaryService>, ICentralDictionaryService {
        
        public event System.EventHandler<GetCentralDictionaryCompletedEventArgs> GetCentralDictionaryCompleted;

        public event System.EventHandler<GetBusinessTaskDictionaryCompletedEventArgs> GetBusinessTaskDictionaryCompleted;

        public event System.EventHandler<GetScriptDictionaryCompletedEventArgs> GetScriptDictionaryCompleted;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate OnBeginGetCentralDictionaryDelegate;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate OnEndGetCentralDictionaryDelegate;
        
        private System.Threading.SendOrPostCallback OnGetCentralDictionaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate OnBeginGetBusinessTaskDictionaryDelegate;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate OnEndGetBusinessTaskDictionaryDelegate;
        
        private System.Threading.SendOrPostCallback OnGetBusinessTaskDictionaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate OnBeginGetScriptDictionaryDelegate;
        
        private System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate OnEndGetScriptDictionaryDelegate;
        
        private System.Threading.SendOrPostCallback OnGetScriptDictionaryCompletedDelegate;
        
        public CentralDictionaryServiceClient() : this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(Properties.Settings.Default.PTF_CentralDictionaryServiceUrl)) {
        }
        
        public CentralDictionaryServiceClient(string endpointConfigurationName) : 
                this() {
        }
        
        public CentralDictionaryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public CentralDictionaryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(CentralServiceBinding.Create(), remoteAddress) {
        }
        
        public CentralDictionaryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public draretra.business.services.WebRequestResult GetCentralDictionary(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility) {
            return base.Channel.GetCentralDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryVisibility);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCentralDictionary(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCentralDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryVisibility, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetCentralDictionary(System.IAsyncResult result) {
            return base.Channel.EndGetCentralDictionary(result);
        }
        
        private System.IAsyncResult OnBeginGetCentralDictionary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aUserCompleteLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility = ((draretra.business.objects.BusinessObjectVisibility)(inValues[2]));
            return this.BeginGetCentralDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryVisibility, callback, asyncState);
        }
        
        private object[] OnEndGetCentralDictionary(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetCentralDictionary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCentralDictionaryCompleted(object state) {
            if ((this.GetCentralDictionaryCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCentralDictionaryCompleted(this, new GetCentralDictionaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCentralDictionaryAsync(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility) {
            this.GetCentralDictionaryAsync(aUserCompleteLogin, aUserPassword, aBusinessLibraryVisibility, null);
        }
        
        public void GetCentralDictionaryAsync(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility, object userState) {
            if ((this.OnBeginGetCentralDictionaryDelegate == null)) {
                this.OnBeginGetCentralDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate(this.OnBeginGetCentralDictionary);
            }
            if ((this.OnEndGetCentralDictionaryDelegate == null)) {
                this.OnEndGetCentralDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate(this.OnEndGetCentralDictionary);
            }
            if ((this.OnGetCentralDictionaryCompletedDelegate == null)) {
                this.OnGetCentralDictionaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCentralDictionaryCompleted);
            }
            base.InvokeAsync(this.OnBeginGetCentralDictionaryDelegate, new object[] {
                        aUserCompleteLogin,
                        aUserPassword,
                        aBusinessLibraryVisibility}, this.OnEndGetCentralDictionaryDelegate, this.OnGetCentralDictionaryCompletedDelegate, userState);
        }
        
        public draretra.business.services.WebRequestResult GetBusinessTaskDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId) {
            return base.Channel.GetBusinessTaskDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBusinessTaskDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBusinessTaskDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetBusinessTaskDictionary(System.IAsyncResult result) {
            return base.Channel.EndGetBusinessTaskDictionary(result);
        }
        
        private System.IAsyncResult OnBeginGetBusinessTaskDictionary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aUserCompleteLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            string aBusinessLibraryId = ((string)(inValues[2]));
            return this.BeginGetBusinessTaskDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, callback, asyncState);
        }
        
        private object[] OnEndGetBusinessTaskDictionary(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetBusinessTaskDictionary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBusinessTaskDictionaryCompleted(object state) {
            if ((this.GetBusinessTaskDictionaryCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBusinessTaskDictionaryCompleted(this, new GetBusinessTaskDictionaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBusinessTaskDictionaryAsync(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId) {
            this.GetBusinessTaskDictionaryAsync(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, null);
        }
        
        public void GetBusinessTaskDictionaryAsync(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, object userState) {
            if ((this.OnBeginGetBusinessTaskDictionaryDelegate == null)) {
                this.OnBeginGetBusinessTaskDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate(this.OnBeginGetBusinessTaskDictionary);
            }
            if ((this.OnEndGetBusinessTaskDictionaryDelegate == null)) {
                this.OnEndGetBusinessTaskDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate(this.OnEndGetBusinessTaskDictionary);
            }
            if ((this.OnGetBusinessTaskDictionaryCompletedDelegate == null)) {
                this.OnGetBusinessTaskDictionaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessTaskDictionaryCompleted);
            }
            base.InvokeAsync(this.OnBeginGetBusinessTaskDictionaryDelegate, new object[] {
                        aUserCompleteLogin,
                        aUserPassword,
                        aBusinessLibraryId}, this.OnEndGetBusinessTaskDictionaryDelegate, this.OnGetBusinessTaskDictionaryCompletedDelegate, userState);
        }
        
        public draretra.business.services.WebRequestResult GetScriptDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId) {
            return base.Channel.GetScriptDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetScriptDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScriptDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetScriptDictionary(System.IAsyncResult result) {
            return base.Channel.EndGetScriptDictionary(result);
        }
        
        private System.IAsyncResult OnBeginGetScriptDictionary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aUserCompleteLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            string aBusinessLibraryId = ((string)(inValues[2]));
            return this.BeginGetScriptDictionary(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, callback, asyncState);
        }
        
        private object[] OnEndGetScriptDictionary(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetScriptDictionary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetScriptDictionaryCompleted(object state) {
            if ((this.GetScriptDictionaryCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralDictionaryService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetScriptDictionaryCompleted(this, new GetScriptDictionaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetScriptDictionaryAsync(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId) {
            this.GetScriptDictionaryAsync(aUserCompleteLogin, aUserPassword, aBusinessLibraryId, null);
        }
        
        public void GetScriptDictionaryAsync(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, object userState) {
            if ((this.OnBeginGetScriptDictionaryDelegate == null)) {
                this.OnBeginGetScriptDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.BeginOperationDelegate(this.OnBeginGetScriptDictionary);
            }
            if ((this.OnEndGetScriptDictionaryDelegate == null)) {
                this.OnEndGetScriptDictionaryDelegate = new System.ServiceModel.ClientBase<ICentralDictionaryService>.EndOperationDelegate(this.OnEndGetScriptDictionary);
            }
            if ((this.OnGetScriptDictionaryCompletedDelegate == null)) {
                this.OnGetScriptDictionaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetScriptDictionaryCompleted);
            }
            base.InvokeAsync(this.OnBeginGetScriptDictionaryDelegate, new object[] {
                        aUserCompleteLogin,
                        aUserPassword,
                        aBusinessLibraryId}, this.OnEndGetScriptDictionaryDelegate, this.OnGetScriptDictionaryCompletedDelegate, userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetBusinessTaskDictionaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetBusinessTaskDictionaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
        
        public draretra.business.services.WebRequestResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetCentralDictionaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetCentralDictionaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetScriptDictionaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetScriptDictionaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public draretra.business.services.WebRequestResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
			}
		}
    }
}

namespace alrorio.PTF_CentralInformationService
{
    using draretra.business.services;
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CentralInformationServiceClient : System.ServiceModel.ClientBase<ICentralInformationService>, ICentralInformationService
    {
        private BeginOperationDelegate onBeginGetApplicationInstanceInformationDelegate;
        private EndOperationDelegate onEndGetApplicationInstanceInformationDelegate;
        private System.Threading.SendOrPostCallback onGetApplicationInstanceInformationCompletedDelegate;
        private BeginOperationDelegate onBeginGetSessionInformationDelegate;
        private EndOperationDelegate onEndGetSessionInformationDelegate;
        private System.Threading.SendOrPostCallback onGetSessionInformationCompletedDelegate;
        private BeginOperationDelegate onBeginGetInstanceInformationDelegate;
        private EndOperationDelegate onEndGetInstanceInformationDelegate;
        private System.Threading.SendOrPostCallback onGetInstanceInformationCompletedDelegate;
        public event System.EventHandler<GetApplicationInstanceInformationCompletedEventArgs> GetApplicationInstanceInformationCompleted;
        public event System.EventHandler<GetSessionInformationCompletedEventArgs> GetSessionInformationCompleted;
        public event System.EventHandler<GetInstanceInformationCompletedEventArgs> GetInstanceInformationCompleted;
        public CentralInformationServiceClient() : this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(Properties.Settings.Default.PTF_CentralInformationServiceUrl))
        {
        }
        public CentralInformationServiceClient(string endpointConfigurationName) : 
                this()
        {
        }
        public CentralInformationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
        }
        public CentralInformationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(CentralServiceBinding.Create(), remoteAddress)
        {
        }
        public CentralInformationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        public draretra.business.services.WebRequestResult GetApplicationInstanceInformation(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName)
        {
            return base.Channel.GetApplicationInstanceInformation(aUserCompleteLogin, aUserPassword, aApplicationInstanceName);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetApplicationInstanceInformation(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetApplicationInstanceInformation(aUserCompleteLogin, aUserPassword, aApplicationInstanceName, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetApplicationInstanceInformation(System.IAsyncResult result)
        {
            return base.Channel.EndGetApplicationInstanceInformation(result);
        }
        private System.IAsyncResult OnBeginGetApplicationInstanceInformation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string aUserCompleteLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            string aApplicationInstanceName = ((string)(inValues[2]));
            return this.BeginGetApplicationInstanceInformation(aUserCompleteLogin, aUserPassword, aApplicationInstanceName, callback, asyncState);
        }
        private object[] OnEndGetApplicationInstanceInformation(System.IAsyncResult result)
        {
            draretra.business.services.WebRequestResult retVal = this.EndGetApplicationInstanceInformation(result);
            return new object[] {
                    retVal};
        }
        private void OnGetApplicationInstanceInformationCompleted(object state)
        {
            if ((this.GetApplicationInstanceInformationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetApplicationInstanceInformationCompleted(this, new GetApplicationInstanceInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void GetApplicationInstanceInformationAsync(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName)
        {
            this.GetApplicationInstanceInformationAsync(aUserCompleteLogin, aUserPassword, aApplicationInstanceName, null);
        }
        public void GetApplicationInstanceInformationAsync(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName, object userState)
        {
            if ((this.onBeginGetApplicationInstanceInformationDelegate == null))
            {
                this.onBeginGetApplicationInstanceInformationDelegate = new BeginOperationDelegate(this.OnBeginGetApplicationInstanceInformation);
            }
            if ((this.onEndGetApplicationInstanceInformationDelegate == null))
            {
                this.onEndGetApplicationInstanceInformationDelegate = new EndOperationDelegate(this.OnEndGetApplicationInstanceInformation);
            }
            if ((this.onGetApplicationInstanceInformationCompletedDelegate == null))
            {
                this.onGetApplicationInstanceInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetApplicationInstanceInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetApplicationInstanceInformationDelegate, new object[] {
                        aUserCompleteLogin,
                        aUserPassword,
                        aApplicationInstanceName}, this.onEndGetApplicationInstanceInformationDelegate, this.onGetApplicationInstanceInformationCompletedDelegate, userState);
        }
        public draretra.business.services.WebRequestResult GetSessionInformation(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId)
        {
            return base.Channel.GetSessionInformation(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aCurrentUserId);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSessionInformation(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetSessionInformation(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aCurrentUserId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetSessionInformation(System.IAsyncResult result)
        {
            return base.Channel.EndGetSessionInformation(result);
        }
        private System.IAsyncResult OnBeginGetSessionInformation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserPassword = ((string)(inValues[2]));
            long aCurrentUserId = ((long)(inValues[3]));
            return this.BeginGetSessionInformation(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aCurrentUserId, callback, asyncState);
        }
        private object[] OnEndGetSessionInformation(System.IAsyncResult result)
        {
            draretra.business.services.WebRequestResult retVal = this.EndGetSessionInformation(result);
            return new object[] {
                    retVal};
        }
        private void OnGetSessionInformationCompleted(object state)
        {
            if ((this.GetSessionInformationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSessionInformationCompleted(this, new GetSessionInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void GetSessionInformationAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId)
        {
            this.GetSessionInformationAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aCurrentUserId, null);
        }
        public void GetSessionInformationAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId, object userState)
        {
            if ((this.onBeginGetSessionInformationDelegate == null))
            {
                this.onBeginGetSessionInformationDelegate = new BeginOperationDelegate(this.OnBeginGetSessionInformation);
            }
            if ((this.onEndGetSessionInformationDelegate == null))
            {
                this.onEndGetSessionInformationDelegate = new EndOperationDelegate(this.OnEndGetSessionInformation);
            }
            if ((this.onGetSessionInformationCompletedDelegate == null))
            {
                this.onGetSessionInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSessionInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetSessionInformationDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserPassword,
                        aCurrentUserId}, this.onEndGetSessionInformationDelegate, this.onGetSessionInformationCompletedDelegate, userState);
        }
        public draretra.business.services.WebRequestResult GetInstanceInformation(string aUserCompleteLogin, string aUserPassword)
        {
            return base.Channel.GetInstanceInformation(aUserCompleteLogin, aUserPassword);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetInstanceInformation(string aUserCompleteLogin, string aUserPassword, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetInstanceInformation(aUserCompleteLogin, aUserPassword, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetInstanceInformation(System.IAsyncResult result)
        {
            return base.Channel.EndGetInstanceInformation(result);
        }
        private System.IAsyncResult OnBeginGetInstanceInformation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string aUserCompleteLogin = ((string)(inValues[0]));
            string aUserPassword = ((string)(inValues[1]));
            return this.BeginGetInstanceInformation(aUserCompleteLogin, aUserPassword, callback, asyncState);
        }
        private object[] OnEndGetInstanceInformation(System.IAsyncResult result)
        {
            draretra.business.services.WebRequestResult retVal = this.EndGetInstanceInformation(result);
            return new object[] {
                    retVal};
        }
        private void OnGetInstanceInformationCompleted(object state)
        {
            if ((this.GetInstanceInformationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetInstanceInformationCompleted(this, new GetInstanceInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        public void GetInstanceInformationAsync(string aUserCompleteLogin, string aUserPassword)
        {
            this.GetInstanceInformationAsync(aUserCompleteLogin, aUserPassword, null);
        }
        public void GetInstanceInformationAsync(string aUserCompleteLogin, string aUserPassword, object userState)
        {
            if ((this.onBeginGetInstanceInformationDelegate == null))
            {
                this.onBeginGetInstanceInformationDelegate = new BeginOperationDelegate(this.OnBeginGetInstanceInformation);
            }
            if ((this.onEndGetInstanceInformationDelegate == null))
            {
                this.onEndGetInstanceInformationDelegate = new EndOperationDelegate(this.OnEndGetInstanceInformation);
            }
            if ((this.onGetInstanceInformationCompletedDelegate == null))
            {
                this.onGetInstanceInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInstanceInformationCompleted);
            }
            base.InvokeAsync(this.onBeginGetInstanceInformationDelegate, new object[] {
                        aUserCompleteLogin,
                        aUserPassword}, this.onEndGetInstanceInformationDelegate, this.onGetInstanceInformationCompletedDelegate, userState);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetApplicationInstanceInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        public GetApplicationInstanceInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        public draretra.business.services.WebRequestResult Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetSessionInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        public GetSessionInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        public draretra.business.services.WebRequestResult Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetInstanceInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        public GetInstanceInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        public draretra.business.services.WebRequestResult Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((draretra.business.services.WebRequestResult)(this.results[0]));
            }
        }
    }
}

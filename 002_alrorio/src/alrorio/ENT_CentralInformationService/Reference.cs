namespace alrorio.ENT_CentralInformationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CentralInformationServiceClient : System.ServiceModel.ClientBase<ICentralInformationService>, ICentralInformationService {
        
        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginOpenSessionDelegate;
        
        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndOpenSessionDelegate;
        
        private System.Threading.SendOrPostCallback onOpenSessionCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetUnreadInternalMessagesDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetUnreadInternalMessagesDelegate;

        private System.Threading.SendOrPostCallback onGetUnreadInternalMessagesCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetNewsDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetNewsDelegate;

        private System.Threading.SendOrPostCallback onGetNewsCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetDocumentsDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetDocumentsDelegate;

        private System.Threading.SendOrPostCallback onGetDocumentsCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetEventsDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetEventsDelegate;

        private System.Threading.SendOrPostCallback onGetEventsCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetBusinessActionsDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetBusinessActionsDelegate;

        private System.Threading.SendOrPostCallback onGetBusinessActionsCompletedDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate onBeginGetProductPricing_StandAloneSoftwareDelegate;

        private System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate onEndGetProductPricing_StandAloneSoftwareDelegate;

        private System.Threading.SendOrPostCallback onGetProductPricing_StandAloneSoftwareCompletedDelegate;

        public CentralInformationServiceClient() : this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(Properties.Settings.Default.ENT_CentralInformationServiceUrl)) {
        }
        
        public CentralInformationServiceClient(string endpointConfigurationName) : 
                this() {
        }
        
        public CentralInformationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                this(CentralServiceBinding.Create(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public CentralInformationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                this(CentralServiceBinding.Create(), remoteAddress) {
        }
        
        public CentralInformationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<OpenSessionCompletedEventArgs> OpenSessionCompleted;

        public event System.EventHandler<GetUnreadInternalMessagesCompletedEventArgs> GetUnreadInternalMessagesCompleted;

        public event System.EventHandler<GetNewsCompletedEventArgs> GetNewsCompleted;

        public event System.EventHandler<GetDocumentsCompletedEventArgs> GetDocumentsCompleted;

        public event System.EventHandler<GetEventsCompletedEventArgs> GetEventsCompleted;

        public event System.EventHandler<GetBusinessActionsCompletedEventArgs> GetBusinessActionsCompleted;

        public event System.EventHandler<GetProductPricing_StandAloneSoftwareCompletedEventArgs> GetProductPricing_StandAloneSoftwareCompleted;

        public draretra.business.services.WebRequestResult OpenSession(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId) {
            return base.Channel.OpenSession(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aAliasUserId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginOpenSession(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOpenSession(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aAliasUserId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndOpenSession(System.IAsyncResult result) {
            return base.Channel.EndOpenSession(result);
        }
        
        private System.IAsyncResult OnBeginOpenSession(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserPassword = ((string)(inValues[2]));
            long aAliasUserId = ((long)(inValues[3]));
            return this.BeginOpenSession(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aAliasUserId, callback, asyncState);
        }
        
        private object[] OnEndOpenSession(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndOpenSession(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOpenSessionCompleted(object state) {
            if ((this.OpenSessionCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenSessionCompleted(this, new OpenSessionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenSessionAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId) {
            this.OpenSessionAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aAliasUserId, null);
        }
        
        public void OpenSessionAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId, object userState) {
            if ((this.onBeginOpenSessionDelegate == null)) {
                this.onBeginOpenSessionDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginOpenSession);
            }
            if ((this.onEndOpenSessionDelegate == null)) {
                this.onEndOpenSessionDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndOpenSession);
            }
            if ((this.onOpenSessionCompletedDelegate == null)) {
                this.onOpenSessionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenSessionCompleted);
            }
            base.InvokeAsync(this.onBeginOpenSessionDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserPassword,
                        aAliasUserId}, this.onEndOpenSessionDelegate, this.onOpenSessionCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetUnreadInternalMessages(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber) {
            return base.Channel.GetUnreadInternalMessages(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUnreadInternalMessages(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUnreadInternalMessages(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetUnreadInternalMessages(System.IAsyncResult result) {
            return base.Channel.EndGetUnreadInternalMessages(result);
        }
        
        private System.IAsyncResult OnBeginGetUnreadInternalMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserTokenValue = ((string)(inValues[2]));
            int aLimitNumber = ((int)(inValues[3]));
            return this.BeginGetUnreadInternalMessages(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, callback, asyncState);
        }
        
        private object[] OnEndGetUnreadInternalMessages(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetUnreadInternalMessages(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUnreadInternalMessagesCompleted(object state) {
            if ((this.GetUnreadInternalMessagesCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUnreadInternalMessagesCompleted(this, new GetUnreadInternalMessagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUnreadInternalMessagesAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber) {
            this.GetUnreadInternalMessagesAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, null);
        }
        
        public void GetUnreadInternalMessagesAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, object userState) {
            if ((this.onBeginGetUnreadInternalMessagesDelegate == null)) {
                this.onBeginGetUnreadInternalMessagesDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetUnreadInternalMessages);
            }
            if ((this.onEndGetUnreadInternalMessagesDelegate == null)) {
                this.onEndGetUnreadInternalMessagesDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetUnreadInternalMessages);
            }
            if ((this.onGetUnreadInternalMessagesCompletedDelegate == null)) {
                this.onGetUnreadInternalMessagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUnreadInternalMessagesCompleted);
            }
            base.InvokeAsync(this.onBeginGetUnreadInternalMessagesDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber}, this.onEndGetUnreadInternalMessagesDelegate, this.onGetUnreadInternalMessagesCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetNews(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords) {
            return base.Channel.GetNews(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguages, someNewsGroups, someKeyWords);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetNews(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNews(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguages, someNewsGroups, someKeyWords, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetNews(System.IAsyncResult result) {
            return base.Channel.EndGetNews(result);
        }
        
        private System.IAsyncResult OnBeginGetNews(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserTokenValue = ((string)(inValues[2]));
            int aLimitNumber = ((int)(inValues[3]));
            draretra.business.objects.BusinessObjectVisibility aVisibility = ((draretra.business.objects.BusinessObjectVisibility)(inValues[4]));
            string[] someLanguages = ((string[])(inValues[5]));
            string[] someNewsGroups = ((string[])(inValues[6]));
            string[] someKeyWords = ((string[])(inValues[7]));
            return this.BeginGetNews(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguages, someNewsGroups, someKeyWords, callback, asyncState);
        }
        
        private object[] OnEndGetNews(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetNews(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNewsCompleted(object state) {
            if ((this.GetNewsCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNewsCompleted(this, new GetNewsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNewsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords) {
            this.GetNewsAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguages, someNewsGroups, someKeyWords, null);
        }
        
        public void GetNewsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords, object userState) {
            if ((this.onBeginGetNewsDelegate == null)) {
                this.onBeginGetNewsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetNews);
            }
            if ((this.onEndGetNewsDelegate == null)) {
                this.onEndGetNewsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetNews);
            }
            if ((this.onGetNewsCompletedDelegate == null)) {
                this.onGetNewsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNewsCompleted);
            }
            base.InvokeAsync(this.onBeginGetNewsDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber,
                        aVisibility,
                        someLanguages,
                        someNewsGroups,
                        someKeyWords}, this.onEndGetNewsDelegate, this.onGetNewsCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetDocuments(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords) {
            return base.Channel.GetDocuments(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someResourceGroups, someKeyWords);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetDocuments(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocuments(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someResourceGroups, someKeyWords, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetDocuments(System.IAsyncResult result) {
            return base.Channel.EndGetDocuments(result);
        }
        
        private System.IAsyncResult OnBeginGetDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserTokenValue = ((string)(inValues[2]));
            int aLimitNumber = ((int)(inValues[3]));
            draretra.business.objects.BusinessObjectVisibility aVisibility = ((draretra.business.objects.BusinessObjectVisibility)(inValues[4]));
            string[] someLanguageCodes = ((string[])(inValues[5]));
            string[] someResourceGroups = ((string[])(inValues[6]));
            string[] someKeyWords = ((string[])(inValues[7]));
            return this.BeginGetDocuments(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someResourceGroups, someKeyWords, callback, asyncState);
        }
        
        private object[] OnEndGetDocuments(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetDocuments(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDocumentsCompleted(object state) {
            if ((this.GetDocumentsCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentsCompleted(this, new GetDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocumentsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords) {
            this.GetDocumentsAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someResourceGroups, someKeyWords, null);
        }
        
        public void GetDocumentsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords, object userState) {
            if ((this.onBeginGetDocumentsDelegate == null)) {
                this.onBeginGetDocumentsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetDocuments);
            }
            if ((this.onEndGetDocumentsDelegate == null)) {
                this.onEndGetDocumentsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetDocuments);
            }
            if ((this.onGetDocumentsCompletedDelegate == null)) {
                this.onGetDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentsDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber,
                        aVisibility,
                        someLanguageCodes,
                        someResourceGroups,
                        someKeyWords}, this.onEndGetDocumentsDelegate, this.onGetDocumentsCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetEvents(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords) {
            return base.Channel.GetEvents(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someEventsGroups, someKeyWords);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetEvents(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEvents(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someEventsGroups, someKeyWords, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetEvents(System.IAsyncResult result) {
            return base.Channel.EndGetEvents(result);
        }
        
        private System.IAsyncResult OnBeginGetEvents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserTokenValue = ((string)(inValues[2]));
            int aLimitNumber = ((int)(inValues[3]));
            draretra.business.objects.BusinessObjectVisibility aVisibility = ((draretra.business.objects.BusinessObjectVisibility)(inValues[4]));
            string[] someLanguageCodes = ((string[])(inValues[5]));
            string[] someEventsGroups = ((string[])(inValues[6]));
            string[] someKeyWords = ((string[])(inValues[7]));
            return this.BeginGetEvents(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someEventsGroups, someKeyWords, callback, asyncState);
        }
        
        private object[] OnEndGetEvents(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetEvents(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEventsCompleted(object state) {
            if ((this.GetEventsCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEventsCompleted(this, new GetEventsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEventsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords) {
            this.GetEventsAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility, someLanguageCodes, someEventsGroups, someKeyWords, null);
        }
        
        public void GetEventsAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords, object userState) {
            if ((this.onBeginGetEventsDelegate == null)) {
                this.onBeginGetEventsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetEvents);
            }
            if ((this.onEndGetEventsDelegate == null)) {
                this.onEndGetEventsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetEvents);
            }
            if ((this.onGetEventsCompletedDelegate == null)) {
                this.onGetEventsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEventsCompleted);
            }
            base.InvokeAsync(this.onBeginGetEventsDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber,
                        aVisibility,
                        someLanguageCodes,
                        someEventsGroups,
                        someKeyWords}, this.onEndGetEventsDelegate, this.onGetEventsCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetBusinessActions(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber) {
            return base.Channel.GetBusinessActions(aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBusinessActions(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBusinessActions(aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetBusinessActions(System.IAsyncResult result) {
            return base.Channel.EndGetBusinessActions(result);
        }
        
        private System.IAsyncResult OnBeginGetBusinessActions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string aLogUserCompleteLogin = ((string)(inValues[0]));
            string aLogUserTokenValue = ((string)(inValues[1]));
            int aLimitNumber = ((int)(inValues[2]));
            return this.BeginGetBusinessActions(aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, callback, asyncState);
        }
        
        private object[] OnEndGetBusinessActions(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetBusinessActions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBusinessActionsCompleted(object state) {
            if ((this.GetBusinessActionsCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBusinessActionsCompleted(this, new GetBusinessActionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBusinessActionsAsync(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber) {
            this.GetBusinessActionsAsync(aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, null);
        }
        
        public void GetBusinessActionsAsync(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, object userState) {
            if ((this.onBeginGetBusinessActionsDelegate == null)) {
                this.onBeginGetBusinessActionsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetBusinessActions);
            }
            if ((this.onEndGetBusinessActionsDelegate == null)) {
                this.onEndGetBusinessActionsDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetBusinessActions);
            }
            if ((this.onGetBusinessActionsCompletedDelegate == null)) {
                this.onGetBusinessActionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessActionsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBusinessActionsDelegate, new object[] {
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber}, this.onEndGetBusinessActionsDelegate, this.onGetBusinessActionsCompletedDelegate, userState);
        }

        public draretra.business.services.WebRequestResult GetProductPricing_StandAloneSoftware(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords) {
            return base.Channel.GetProductPricing_StandAloneSoftware(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aCurrencyCode, someKeyWords);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProductPricing_StandAloneSoftware(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductPricing_StandAloneSoftware(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aCurrencyCode, someKeyWords, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public draretra.business.services.WebRequestResult EndGetProductPricing_StandAloneSoftware(System.IAsyncResult result) {
            return base.Channel.EndGetProductPricing_StandAloneSoftware(result);
        }
        
        private System.IAsyncResult OnBeginGetProductPricing_StandAloneSoftware(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long aPlatformDomainId = ((long)(inValues[0]));
            string aLogUserCompleteLogin = ((string)(inValues[1]));
            string aLogUserTokenValue = ((string)(inValues[2]));
            int aLimitNumber = ((int)(inValues[3]));
            string aCurrencyCode = ((string)(inValues[4]));
            string[] someKeyWords = ((string[])(inValues[5]));
            return this.BeginGetProductPricing_StandAloneSoftware(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aCurrencyCode, someKeyWords, callback, asyncState);
        }
        
        private object[] OnEndGetProductPricing_StandAloneSoftware(System.IAsyncResult result) {
            draretra.business.services.WebRequestResult retVal = this.EndGetProductPricing_StandAloneSoftware(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductPricing_StandAloneSoftwareCompleted(object state) {
            if ((this.GetProductPricing_StandAloneSoftwareCompleted != null)) {
                System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICentralInformationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductPricing_StandAloneSoftwareCompleted(this, new GetProductPricing_StandAloneSoftwareCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductPricing_StandAloneSoftwareAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords) {
            this.GetProductPricing_StandAloneSoftwareAsync(aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aCurrencyCode, someKeyWords, null);
        }
        
        public void GetProductPricing_StandAloneSoftwareAsync(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords, object userState) {
            if ((this.onBeginGetProductPricing_StandAloneSoftwareDelegate == null)) {
                this.onBeginGetProductPricing_StandAloneSoftwareDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.BeginOperationDelegate(this.OnBeginGetProductPricing_StandAloneSoftware);
            }
            if ((this.onEndGetProductPricing_StandAloneSoftwareDelegate == null)) {
                this.onEndGetProductPricing_StandAloneSoftwareDelegate = new System.ServiceModel.ClientBase<ICentralInformationService>.EndOperationDelegate(this.OnEndGetProductPricing_StandAloneSoftware);
            }
            if ((this.onGetProductPricing_StandAloneSoftwareCompletedDelegate == null)) {
                this.onGetProductPricing_StandAloneSoftwareCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductPricing_StandAloneSoftwareCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductPricing_StandAloneSoftwareDelegate, new object[] {
                        aPlatformDomainId,
                        aLogUserCompleteLogin,
                        aLogUserTokenValue,
                        aLimitNumber,
                        aCurrencyCode,
                        someKeyWords}, this.onEndGetProductPricing_StandAloneSoftwareDelegate, this.onGetProductPricing_StandAloneSoftwareCompletedDelegate, userState);
        }
    }
}

namespace alrorio.ENT_CentralInformationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ENT_CentralInformationService.ICentralInformationService")]
    public interface ICentralInformationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/OpenSession", ReplyAction="http://tempuri.org/ICentralInformationService/OpenSessionResponse")]
        draretra.business.services.WebRequestResult OpenSession(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/OpenSession", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/OpenSessionResponse")]
        System.IAsyncResult BeginOpenSession(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aAliasUserId, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndOpenSession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetUnreadInternalMessages", ReplyAction="http://tempuri.org/ICentralInformationService/GetUnreadInternalMessagesResponse")]
        draretra.business.services.WebRequestResult GetUnreadInternalMessages(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetUnreadInternalMessages", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetUnreadInternalMessagesResponse")]
        System.IAsyncResult BeginGetUnreadInternalMessages(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetUnreadInternalMessages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetNews", ReplyAction="http://tempuri.org/ICentralInformationService/GetNewsResponse")]
        draretra.business.services.WebRequestResult GetNews(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetNews", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetNewsResponse")]
        System.IAsyncResult BeginGetNews(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguages, string[] someNewsGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetNews(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetDocuments", ReplyAction="http://tempuri.org/ICentralInformationService/GetDocumentsResponse")]
        draretra.business.services.WebRequestResult GetDocuments(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetDocuments", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetDocumentsResponse")]
        System.IAsyncResult BeginGetDocuments(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someResourceGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetDocuments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetEvents", ReplyAction="http://tempuri.org/ICentralInformationService/GetEventsResponse")]
        draretra.business.services.WebRequestResult GetEvents(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetEvents", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetEventsResponse")]
        System.IAsyncResult BeginGetEvents(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, draretra.business.objects.BusinessObjectVisibility aVisibility, string[] someLanguageCodes, string[] someEventsGroups, string[] someKeyWords, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetEvents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetBusinessActions", ReplyAction="http://tempuri.org/ICentralInformationService/GetBusinessActionsResponse")]
        draretra.business.services.WebRequestResult GetBusinessActions(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetBusinessActions", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetBusinessActionsResponse")]
        System.IAsyncResult BeginGetBusinessActions(string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetBusinessActions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetProductPricing_StandAloneSoftware" +
            "", ReplyAction="http://tempuri.org/ICentralInformationService/GetProductPricing_StandAloneSoftware" +
            "Response")]
        draretra.business.services.WebRequestResult GetProductPricing_StandAloneSoftware(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetProductPricing_StandAloneSoftware" +
            "", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetProductPricing_StandAloneSoftware" +
            "Response")]
        System.IAsyncResult BeginGetProductPricing_StandAloneSoftware(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserTokenValue, int aLimitNumber, string aCurrencyCode, string[] someKeyWords, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetProductPricing_StandAloneSoftware(System.IAsyncResult result);
    }
}

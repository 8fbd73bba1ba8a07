namespace alrorio.PTF_CentralDictionaryService {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "PTF_CentralDictionaryService.ICentralDictionaryService")]
    public interface ICentralDictionaryService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetCentralDictionary", ReplyAction="http://tempuri.org/ICentralDictionaryService/GetCentralDictionaryResponse")]
        draretra.business.services.WebRequestResult GetCentralDictionary(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetCentralDictionary", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralDictionaryService/GetCentralDictionaryResponse")]
        System.IAsyncResult BeginGetCentralDictionary(string aUserCompleteLogin, string aUserPassword, draretra.business.objects.BusinessObjectVisibility aBusinessLibraryVisibility, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetCentralDictionary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetBusinessTaskDictionary", ReplyAction="http://tempuri.org/ICentralDictionaryService/GetBusinessTaskDictionaryResponse" +
            "")]
        draretra.business.services.WebRequestResult GetBusinessTaskDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetBusinessTaskDictionary", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralDictionaryService/GetBusinessTaskDictionaryResponse" +
            "")]
        System.IAsyncResult BeginGetBusinessTaskDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetBusinessTaskDictionary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetScriptDictionary", ReplyAction="http://tempuri.org/ICentralDictionaryService/GetScriptDictionaryResponse")]
        draretra.business.services.WebRequestResult GetScriptDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralDictionaryService/GetScriptDictionary", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralDictionaryService/GetScriptDictionaryResponse")]
        System.IAsyncResult BeginGetScriptDictionary(string aUserCompleteLogin, string aUserPassword, string aBusinessLibraryId, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetScriptDictionary(System.IAsyncResult result);
    }
}

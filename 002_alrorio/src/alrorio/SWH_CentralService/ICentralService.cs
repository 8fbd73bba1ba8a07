namespace alrorio.SWH_CentralService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SWH_CentralService.ICentralService")]
    public interface ICentralService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/RequestUpdate", ReplyAction="http://tempuri.org/ICentralService/RequestUpdateResponse")]
        draretra.business.services.WebRequestResult RequestUpdate(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/RequestUpdate", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralService/RequestUpdateResponse")]
        System.IAsyncResult BeginRequestUpdate(string aUserLogin, string aUserPassword, PlatformUpdateRequest[] somePlatformUpdateRequests, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndRequestUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/GetLastPlatformVersions", ReplyAction="http://tempuri.org/ICentralService/GetLastPlatformVersionsResponse")]
        draretra.business.services.WebRequestResult GetLastPlatformVersions(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/GetLastPlatformVersions", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralService/GetLastPlatformVersionsResponse")]
        System.IAsyncResult BeginGetLastPlatformVersions(string aLogUserCompleteLogin, string aLogUserPassword, UpdateInformationRequest[] someUpdateInformationRequests, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetLastPlatformVersions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/GetLastStandAloneVersions", ReplyAction="http://tempuri.org/ICentralService/GetLastStandAloneVersionsResponse")]
        draretra.business.services.WebRequestResult GetLastStandAloneVersions(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralService/GetLastStandAloneVersions", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralService/GetLastStandAloneVersionsResponse")]
        System.IAsyncResult BeginGetLastStandAloneVersions(string aUserLogin, string aUserPassword, string aCurrencyCode, string[] someLanguageCodes, string[] someModuleNames, string[] someModuleGroupNames, string[] someOperatingSystems, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetLastStandAloneVersions(System.IAsyncResult result);
    }
}

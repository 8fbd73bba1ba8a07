namespace alrorio.PTF_CentralInformationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PTF_CentralInformationService.ICentralInformationService")]
    public interface ICentralInformationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetApplicationInstanceInformation", ReplyAction="http://tempuri.org/ICentralInformationService/GetApplicationInstanceInformation" +
            "Response")]
        draretra.business.services.WebRequestResult GetApplicationInstanceInformation(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetApplicationInstanceInformation", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetApplicationInstanceInformation" +
            "Response")]
        System.IAsyncResult BeginGetApplicationInstanceInformation(string aUserCompleteLogin, string aUserPassword, string aApplicationInstanceName, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetApplicationInstanceInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetSessionInformation", ReplyAction="http://tempuri.org/ICentralInformationService/GetSessionInformationResponse" +
            "")]
        draretra.business.services.WebRequestResult GetSessionInformation(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetSessionInformation", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetSessionInformationResponse" +
            "")]
        System.IAsyncResult BeginGetSessionInformation(long aPlatformDomainId, string aLogUserCompleteLogin, string aLogUserPassword, long aCurrentUserId, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetSessionInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetInstanceInformation", ReplyAction="http://tempuri.org/ICentralInformationService/GetInstanceInformationResponse")]
        draretra.business.services.WebRequestResult GetInstanceInformation(string aUserCompleteLogin, string aUserPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICentralInformationService/GetInstanceInformation", AsyncPattern=true, ReplyAction="http://tempuri.org/ICentralInformationService/GetInstanceInformationResponse")]
        System.IAsyncResult BeginGetInstanceInformation(string aUserCompleteLogin, string aUserPassword, System.AsyncCallback callback, object asyncState);
        
        draretra.business.services.WebRequestResult EndGetInstanceInformation(System.IAsyncResult result);
    }
}

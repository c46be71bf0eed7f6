namespace PelroVo.SMSServer {
    using System.Runtime.Serialization;
    using System;
    
    
#if false // repeat of ISMSServer in the full proxy, 003_ClinicOffice/src/SMSServer/Reference.cs, which is built here
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SMSServer.ISMSServer")]
    public interface ISMSServer {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SendSMS", ReplyAction="http://tempuri.org/ISMSServer/SendSMSResponse")]
        SendSMSResponse SendSMS(SendSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SendSMS", ReplyAction="http://tempuri.org/ISMSServer/SendSMSResponse")]
        System.Threading.Tasks.Task<SendSMSResponse> SendSMSAsync(SendSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetCredits", ReplyAction="http://tempuri.org/ISMSServer/GetCreditsResponse")]
        GetCreditsResponse GetCredits(GetCreditsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetCredits", ReplyAction="http://tempuri.org/ISMSServer/GetCreditsResponse")]
        System.Threading.Tasks.Task<GetCreditsResponse> GetCreditsAsync(GetCreditsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/AddCredits", ReplyAction="http://tempuri.org/ISMSServer/AddCreditsResponse")]
        AddCreditsResponse AddCredits(AddCreditsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/AddCredits", ReplyAction="http://tempuri.org/ISMSServer/AddCreditsResponse")]
        System.Threading.Tasks.Task<AddCreditsResponse> AddCreditsAsync(AddCreditsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetSMSRecharge", ReplyAction="http://tempuri.org/ISMSServer/GetSMSRechargeResponse")]
        GetSMSRechargeResponse GetSMSRecharge(GetSMSRechargeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetSMSRecharge", ReplyAction="http://tempuri.org/ISMSServer/GetSMSRechargeResponse")]
        System.Threading.Tasks.Task<GetSMSRechargeResponse> GetSMSRechargeAsync(GetSMSRechargeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/UpdateSMSRecharge", ReplyAction="http://tempuri.org/ISMSServer/UpdateSMSRechargeResponse")]
        eSMSResult UpdateSMSRecharge(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/UpdateSMSRecharge", ReplyAction="http://tempuri.org/ISMSServer/UpdateSMSRechargeResponse")]
        System.Threading.Tasks.Task<eSMSResult> UpdateSMSRechargeAsync(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SetSMSRechargeWPToken", ReplyAction="http://tempuri.org/ISMSServer/SetSMSRechargeWPTokenResponse")]
        eSMSResult SetSMSRechargeWPToken(string webcode, int client_id, string wptoken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SetSMSRechargeWPToken", ReplyAction="http://tempuri.org/ISMSServer/SetSMSRechargeWPTokenResponse")]
        System.Threading.Tasks.Task<eSMSResult> SetSMSRechargeWPTokenAsync(string webcode, int client_id, string wptoken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SMSAutoRechargeTEST", ReplyAction="http://tempuri.org/ISMSServer/SMSAutoRechargeTESTResponse")]
        eSMSResult SMSAutoRechargeTEST(int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SMSAutoRechargeTEST", ReplyAction="http://tempuri.org/ISMSServer/SMSAutoRechargeTESTResponse")]
        System.Threading.Tasks.Task<eSMSResult> SMSAutoRechargeTESTAsync(int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetInboxSMS", ReplyAction="http://tempuri.org/ISMSServer/GetInboxSMSResponse")]
        GetInboxSMSResponse GetInboxSMS(GetInboxSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetInboxSMS", ReplyAction="http://tempuri.org/ISMSServer/GetInboxSMSResponse")]
        System.Threading.Tasks.Task<GetInboxSMSResponse> GetInboxSMSAsync(GetInboxSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetDeliveryStatus", ReplyAction="http://tempuri.org/ISMSServer/GetDeliveryStatusResponse")]
        GetDeliveryStatusResponse GetDeliveryStatus(GetDeliveryStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetDeliveryStatus", ReplyAction="http://tempuri.org/ISMSServer/GetDeliveryStatusResponse")]
        System.Threading.Tasks.Task<GetDeliveryStatusResponse> GetDeliveryStatusAsync(GetDeliveryStatusRequest request);
    }
#endif
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eSMSResult", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eSMSResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid_Webcode = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Client_Not_Found = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SMS_Disabled = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Insufficient_Credits = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Insufficient_Provider_Credits = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid_Originator = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid_Destination = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid_Msg = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unsupported_CountryCode = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified_Error = 10,
    }
}

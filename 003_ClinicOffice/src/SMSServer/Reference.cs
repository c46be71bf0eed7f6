namespace PelroVo.SMSServer {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSMS", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendSMSRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string CountryCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Originator;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string Destination;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string Msg;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string OptionalRef;
        
        public SendSMSRequest() {
        }
        
        public SendSMSRequest(string webcode, int client_id, string CountryCode, string Originator, string Destination, string Msg, string OptionalRef) {
            this.webcode = webcode;
            this.client_id = client_id;
            this.CountryCode = CountryCode;
            this.Originator = Originator;
            this.Destination = Destination;
            this.Msg = Msg;
            this.OptionalRef = OptionalRef;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSMSResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SendSMSResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PelroVo.SMSServer.eSMSResult SendSMSResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string ResultText;
        
        public SendSMSResponse() {
        }
        
        public SendSMSResponse(PelroVo.SMSServer.eSMSResult SendSMSResult, string ResultText) {
            this.SendSMSResult = SendSMSResult;
            this.ResultText = ResultText;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCredits", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetCreditsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        public GetCreditsRequest() {
        }
        
        public GetCreditsRequest(string webcode, int client_id) {
            this.webcode = webcode;
            this.client_id = client_id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCreditsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetCreditsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PelroVo.SMSServer.eSMSResult GetCreditsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double Credits;
        
        public GetCreditsResponse() {
        }
        
        public GetCreditsResponse(PelroVo.SMSServer.eSMSResult GetCreditsResult, double Credits) {
            this.GetCreditsResult = GetCreditsResult;
            this.Credits = Credits;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddCredits", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class AddCreditsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int NumToAdd;
        
        public AddCreditsRequest() {
        }
        
        public AddCreditsRequest(string webcode, int client_id, int NumToAdd) {
            this.webcode = webcode;
            this.client_id = client_id;
            this.NumToAdd = NumToAdd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddCreditsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class AddCreditsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PelroVo.SMSServer.eSMSResult AddCreditsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double NewCreditBalance;
        
        public AddCreditsResponse() {
        }
        
        public AddCreditsResponse(PelroVo.SMSServer.eSMSResult AddCreditsResult, double NewCreditBalance) {
            this.AddCreditsResult = AddCreditsResult;
            this.NewCreditBalance = NewCreditBalance;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSMSRecharge", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSMSRechargeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        public GetSMSRechargeRequest() {
        }
        
        public GetSMSRechargeRequest(string webcode, int client_id) {
            this.webcode = webcode;
            this.client_id = client_id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSMSRechargeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSMSRechargeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PelroVo.SMSServer.eSMSResult GetSMSRechargeResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool Enabled;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public double RechargeThreshold;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int RechargePacksize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public double Credits;
        
        public GetSMSRechargeResponse() {
        }
        
        public GetSMSRechargeResponse(PelroVo.SMSServer.eSMSResult GetSMSRechargeResult, bool Enabled, double RechargeThreshold, int RechargePacksize, double Credits) {
            this.GetSMSRechargeResult = GetSMSRechargeResult;
            this.Enabled = Enabled;
            this.RechargeThreshold = RechargeThreshold;
            this.RechargePacksize = RechargePacksize;
            this.Credits = Credits;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboxSMS", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetInboxSMSRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime FromDT;
        
        public GetInboxSMSRequest() {
        }
        
        public GetInboxSMSRequest(string webcode, int client_id, System.DateTime FromDT) {
            this.webcode = webcode;
            this.client_id = client_id;
            this.FromDT = FromDT;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboxSMSResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetInboxSMSResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable GetInboxSMSResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public PelroVo.SMSServer.eSMSResult Result;
        
        public GetInboxSMSResponse() {
        }
        
        public GetInboxSMSResponse(System.Data.DataTable GetInboxSMSResult, PelroVo.SMSServer.eSMSResult Result) {
            this.GetInboxSMSResult = GetInboxSMSResult;
            this.Result = Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeliveryStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDeliveryStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string msg_id;
        
        public GetDeliveryStatusRequest() {
        }
        
        public GetDeliveryStatusRequest(string webcode, int client_id, string msg_id) {
            this.webcode = webcode;
            this.client_id = client_id;
            this.msg_id = msg_id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeliveryStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDeliveryStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PelroVo.SMSServer.eSMSResult GetDeliveryStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Status;
        
        public GetDeliveryStatusResponse() {
        }
        
        public GetDeliveryStatusResponse(PelroVo.SMSServer.eSMSResult GetDeliveryStatusResult, string Status) {
            this.GetDeliveryStatusResult = GetDeliveryStatusResult;
            this.Status = Status;
        }
    }
    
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
        PelroVo.SMSServer.eSMSResult UpdateSMSRecharge(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/UpdateSMSRecharge", ReplyAction="http://tempuri.org/ISMSServer/UpdateSMSRechargeResponse")]
        System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> UpdateSMSRechargeAsync(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SetSMSRechargeWPToken", ReplyAction="http://tempuri.org/ISMSServer/SetSMSRechargeWPTokenResponse")]
        PelroVo.SMSServer.eSMSResult SetSMSRechargeWPToken(string webcode, int client_id, string wptoken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SetSMSRechargeWPToken", ReplyAction="http://tempuri.org/ISMSServer/SetSMSRechargeWPTokenResponse")]
        System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> SetSMSRechargeWPTokenAsync(string webcode, int client_id, string wptoken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SMSAutoRechargeTEST", ReplyAction="http://tempuri.org/ISMSServer/SMSAutoRechargeTESTResponse")]
        PelroVo.SMSServer.eSMSResult SMSAutoRechargeTEST(int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/SMSAutoRechargeTEST", ReplyAction="http://tempuri.org/ISMSServer/SMSAutoRechargeTESTResponse")]
        System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> SMSAutoRechargeTESTAsync(int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetInboxSMS", ReplyAction="http://tempuri.org/ISMSServer/GetInboxSMSResponse")]
        GetInboxSMSResponse GetInboxSMS(GetInboxSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetInboxSMS", ReplyAction="http://tempuri.org/ISMSServer/GetInboxSMSResponse")]
        System.Threading.Tasks.Task<GetInboxSMSResponse> GetInboxSMSAsync(GetInboxSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetDeliveryStatus", ReplyAction="http://tempuri.org/ISMSServer/GetDeliveryStatusResponse")]
        GetDeliveryStatusResponse GetDeliveryStatus(GetDeliveryStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISMSServer/GetDeliveryStatus", ReplyAction="http://tempuri.org/ISMSServer/GetDeliveryStatusResponse")]
        System.Threading.Tasks.Task<GetDeliveryStatusResponse> GetDeliveryStatusAsync(GetDeliveryStatusRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SMSServerClient : System.ServiceModel.ClientBase<ISMSServer>, ISMSServer {
        
        public SMSServerClient() {
        }
        
        public SMSServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SMSServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMSServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMSServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSMSResponse ISMSServer.SendSMS(SendSMSRequest request) {
            return base.Channel.SendSMS(request);
        }
        
        public PelroVo.SMSServer.eSMSResult SendSMS(string webcode, int client_id, string CountryCode, string Originator, string Destination, string Msg, string OptionalRef, out string ResultText) {
            SendSMSRequest inValue = new SendSMSRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            inValue.CountryCode = CountryCode;
            inValue.Originator = Originator;
            inValue.Destination = Destination;
            inValue.Msg = Msg;
            inValue.OptionalRef = OptionalRef;
            SendSMSResponse retVal = ((ISMSServer)(this)).SendSMS(inValue);
            ResultText = retVal.ResultText;
            return retVal.SendSMSResult;
        }
        
        public System.Threading.Tasks.Task<SendSMSResponse> SendSMSAsync(SendSMSRequest request) {
            return base.Channel.SendSMSAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCreditsResponse ISMSServer.GetCredits(GetCreditsRequest request) {
            return base.Channel.GetCredits(request);
        }
        
        public PelroVo.SMSServer.eSMSResult GetCredits(string webcode, int client_id, out double Credits) {
            GetCreditsRequest inValue = new GetCreditsRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            GetCreditsResponse retVal = ((ISMSServer)(this)).GetCredits(inValue);
            Credits = retVal.Credits;
            return retVal.GetCreditsResult;
        }
        
        public System.Threading.Tasks.Task<GetCreditsResponse> GetCreditsAsync(GetCreditsRequest request) {
            return base.Channel.GetCreditsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCreditsResponse ISMSServer.AddCredits(AddCreditsRequest request) {
            return base.Channel.AddCredits(request);
        }
        
        public PelroVo.SMSServer.eSMSResult AddCredits(string webcode, int client_id, int NumToAdd, out double NewCreditBalance) {
            AddCreditsRequest inValue = new AddCreditsRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            inValue.NumToAdd = NumToAdd;
            AddCreditsResponse retVal = ((ISMSServer)(this)).AddCredits(inValue);
            NewCreditBalance = retVal.NewCreditBalance;
            return retVal.AddCreditsResult;
        }
        
        public System.Threading.Tasks.Task<AddCreditsResponse> AddCreditsAsync(AddCreditsRequest request) {
            return base.Channel.AddCreditsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSMSRechargeResponse ISMSServer.GetSMSRecharge(GetSMSRechargeRequest request) {
            return base.Channel.GetSMSRecharge(request);
        }
        
        public PelroVo.SMSServer.eSMSResult GetSMSRecharge(string webcode, int client_id, out bool Enabled, out double RechargeThreshold, out int RechargePacksize, out double Credits) {
            GetSMSRechargeRequest inValue = new GetSMSRechargeRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            GetSMSRechargeResponse retVal = ((ISMSServer)(this)).GetSMSRecharge(inValue);
            Enabled = retVal.Enabled;
            RechargeThreshold = retVal.RechargeThreshold;
            RechargePacksize = retVal.RechargePacksize;
            Credits = retVal.Credits;
            return retVal.GetSMSRechargeResult;
        }
        
        public System.Threading.Tasks.Task<GetSMSRechargeResponse> GetSMSRechargeAsync(GetSMSRechargeRequest request) {
            return base.Channel.GetSMSRechargeAsync(request);
        }
        
        public PelroVo.SMSServer.eSMSResult UpdateSMSRecharge(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize) {
            return base.Channel.UpdateSMSRecharge(webcode, client_id, Enabled, RechargeThreshold, RechargePacksize);
        }
        
        public System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> UpdateSMSRechargeAsync(string webcode, int client_id, bool Enabled, double RechargeThreshold, int RechargePacksize) {
            return base.Channel.UpdateSMSRechargeAsync(webcode, client_id, Enabled, RechargeThreshold, RechargePacksize);
        }
        
        public PelroVo.SMSServer.eSMSResult SetSMSRechargeWPToken(string webcode, int client_id, string wptoken) {
            return base.Channel.SetSMSRechargeWPToken(webcode, client_id, wptoken);
        }
        
        public System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> SetSMSRechargeWPTokenAsync(string webcode, int client_id, string wptoken) {
            return base.Channel.SetSMSRechargeWPTokenAsync(webcode, client_id, wptoken);
        }
        
        public PelroVo.SMSServer.eSMSResult SMSAutoRechargeTEST(int client_id) {
            return base.Channel.SMSAutoRechargeTEST(client_id);
        }
        
        public System.Threading.Tasks.Task<PelroVo.SMSServer.eSMSResult> SMSAutoRechargeTESTAsync(int client_id) {
            return base.Channel.SMSAutoRechargeTESTAsync(client_id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInboxSMSResponse ISMSServer.GetInboxSMS(GetInboxSMSRequest request) {
            return base.Channel.GetInboxSMS(request);
        }
        
        public System.Data.DataTable GetInboxSMS(string webcode, int client_id, System.DateTime FromDT, out PelroVo.SMSServer.eSMSResult Result) {
            GetInboxSMSRequest inValue = new GetInboxSMSRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            inValue.FromDT = FromDT;
            GetInboxSMSResponse retVal = ((ISMSServer)(this)).GetInboxSMS(inValue);
            Result = retVal.Result;
            return retVal.GetInboxSMSResult;
        }
        
        public System.Threading.Tasks.Task<GetInboxSMSResponse> GetInboxSMSAsync(GetInboxSMSRequest request) {
            return base.Channel.GetInboxSMSAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeliveryStatusResponse ISMSServer.GetDeliveryStatus(GetDeliveryStatusRequest request) {
            return base.Channel.GetDeliveryStatus(request);
        }
        
        public PelroVo.SMSServer.eSMSResult GetDeliveryStatus(string webcode, int client_id, string msg_id, out string Status) {
            GetDeliveryStatusRequest inValue = new GetDeliveryStatusRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            inValue.msg_id = msg_id;
            GetDeliveryStatusResponse retVal = ((ISMSServer)(this)).GetDeliveryStatus(inValue);
            Status = retVal.Status;
            return retVal.GetDeliveryStatusResult;
        }
        
        public System.Threading.Tasks.Task<GetDeliveryStatusResponse> GetDeliveryStatusAsync(GetDeliveryStatusRequest request) {
            return base.Channel.GetDeliveryStatusAsync(request);
        }
    }
}

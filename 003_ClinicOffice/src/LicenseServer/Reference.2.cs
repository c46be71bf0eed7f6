#pragma warning disable 1591

namespace ClinicOffice.LicenseServer {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PerformUpgradeLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PerformUpgradeLicenseResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode PerformUpgradeLicenseResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string licensex;
        
        /// <remarks/>
        public PerformUpgradeLicenseResponse() {
        }
        
        /// <remarks/>
        public PerformUpgradeLicenseResponse(eResultCode PerformUpgradeLicenseResult, string licensex) {
            this.PerformUpgradeLicenseResult = PerformUpgradeLicenseResult;
            this.licensex = licensex;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientResetToken", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientResetTokenRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string email;
        
        /// <remarks/>
        public GetClientResetTokenRequest() {
        }
        
        /// <remarks/>
        public GetClientResetTokenRequest(string webcode, string email) {
            this.webcode = webcode;
            this.email = email;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientResetTokenResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientResetTokenResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetClientResetTokenResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Token;
        
        /// <remarks/>
        public GetClientResetTokenResponse() {
        }
        
        /// <remarks/>
        public GetClientResetTokenResponse(eResultCode GetClientResetTokenResult, string Token) {
            this.GetClientResetTokenResult = GetClientResetTokenResult;
            this.Token = Token;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSupportStatusRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string pcid;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int license_id;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string pcdesc;
        
        /// <remarks/>
        public GetSupportStatusRequest() {
        }
        
        /// <remarks/>
        public GetSupportStatusRequest(string webcode, string pcid, int license_id, string pcdesc) {
            this.webcode = webcode;
            this.pcid = pcid;
            this.license_id = license_id;
            this.pcdesc = pcdesc;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSupportStatusResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetSupportStatusResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public eSupportStatus support;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime support_expiry;
        
        /// <remarks/>
        public GetSupportStatusResponse() {
        }
        
        /// <remarks/>
        public GetSupportStatusResponse(eResultCode GetSupportStatusResult, eSupportStatus support, System.DateTime support_expiry) {
            this.GetSupportStatusResult = GetSupportStatusResult;
            this.support = support;
            this.support_expiry = support_expiry;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportStatus2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSupportStatus2Request {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string custref;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string regname;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string regcompany;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pcdesc;
        
        /// <remarks/>
        public GetSupportStatus2Request() {
        }
        
        /// <remarks/>
        public GetSupportStatus2Request(string webcode, string custref, string regname, string regcompany, string pcdesc) {
            this.webcode = webcode;
            this.custref = custref;
            this.regname = regname;
            this.regcompany = regcompany;
            this.pcdesc = pcdesc;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportStatus2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSupportStatus2Response {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetSupportStatus2Result;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public eSupportStatus support;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime support_expiry;
        
        /// <remarks/>
        public GetSupportStatus2Response() {
        }
        
        /// <remarks/>
        public GetSupportStatus2Response(eResultCode GetSupportStatus2Result, eSupportStatus support, System.DateTime support_expiry) {
            this.GetSupportStatus2Result = GetSupportStatus2Result;
            this.support = support;
            this.support_expiry = support_expiry;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExtClientInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetExtClientInfoRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string custref;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string pcdesc;
        
        /// <remarks/>
        public GetExtClientInfoRequest() {
        }
        
        /// <remarks/>
        public GetExtClientInfoRequest(string webcode, string custref, string pcdesc) {
            this.webcode = webcode;
            this.custref = custref;
            this.pcdesc = pcdesc;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExtClientInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetExtClientInfoResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetExtClientInfoResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string result;
        
        /// <remarks/>
        public GetExtClientInfoResponse() {
        }
        
        /// <remarks/>
        public GetExtClientInfoResponse(eResultCode GetExtClientInfoResult, string result) {
            this.GetExtClientInfoResult = GetExtClientInfoResult;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientAgreementInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientAgreementInfoRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public eLSAgreementType AgreementType;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<int> client_id;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Nullable<int> license_id;
        
        /// <remarks/>
        public GetClientAgreementInfoRequest() {
        }
        
        /// <remarks/>
        public GetClientAgreementInfoRequest(string webcode, eLSAgreementType AgreementType, System.Nullable<int> client_id, System.Nullable<int> license_id) {
            this.webcode = webcode;
            this.AgreementType = AgreementType;
            this.client_id = client_id;
            this.license_id = license_id;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientAgreementInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientAgreementInfoResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetClientAgreementInfoResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double SignedVer;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public double LatestVer;
        
        /// <remarks/>
        public GetClientAgreementInfoResponse() {
        }
        
        /// <remarks/>
        public GetClientAgreementInfoResponse(eResultCode GetClientAgreementInfoResult, double SignedVer, double LatestVer) {
            this.GetClientAgreementInfoResult = GetClientAgreementInfoResult;
            this.SignedVer = SignedVer;
            this.LatestVer = LatestVer;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientPortalData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientPortalDataRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string IPAddress;
        
        /// <remarks/>
        public GetClientPortalDataRequest() {
        }
        
        /// <remarks/>
        public GetClientPortalDataRequest(string webcode, int client_id, string IPAddress) {
            this.webcode = webcode;
            this.client_id = client_id;
            this.IPAddress = IPAddress;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientPortalDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientPortalDataResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetClientPortalDataResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool Hosted;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool IsWhiteListed;
        
        /// <remarks/>
        public GetClientPortalDataResponse() {
        }
        
        /// <remarks/>
        public GetClientPortalDataResponse(eResultCode GetClientPortalDataResult, bool Hosted, bool IsWhiteListed) {
            this.GetClientPortalDataResult = GetClientPortalDataResult;
            this.Hosted = Hosted;
            this.IsWhiteListed = IsWhiteListed;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientWhiteListKey", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientWhiteListKeyRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        /// <remarks/>
        public GetClientWhiteListKeyRequest() {
        }
        
        /// <remarks/>
        public GetClientWhiteListKeyRequest(string webcode, int client_id) {
            this.webcode = webcode;
            this.client_id = client_id;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientWhiteListKeyResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClientWhiteListKeyResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode GetClientWhiteListKeyResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string link_parameter;
        
        /// <remarks/>
        public GetClientWhiteListKeyResponse() {
        }
        
        /// <remarks/>
        public GetClientWhiteListKeyResponse(eResultCode GetClientWhiteListKeyResult, string link_parameter) {
            this.GetClientWhiteListKeyResult = GetClientWhiteListKeyResult;
            this.link_parameter = link_parameter;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateClientWhiteListKey", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateClientWhiteListKeyRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        /// <remarks/>
        public UpdateClientWhiteListKeyRequest() {
        }
        
        /// <remarks/>
        public UpdateClientWhiteListKeyRequest(string webcode, int client_id) {
            this.webcode = webcode;
            this.client_id = client_id;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateClientWhiteListKeyResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateClientWhiteListKeyResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode UpdateClientWhiteListKeyResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string link_parameter;
        
        /// <remarks/>
        public UpdateClientWhiteListKeyResponse() {
        }
        
        /// <remarks/>
        public UpdateClientWhiteListKeyResponse(eResultCode UpdateClientWhiteListKeyResult, string link_parameter) {
            this.UpdateClientWhiteListKeyResult = UpdateClientWhiteListKeyResult;
            this.link_parameter = link_parameter;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateWhiteListLink", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidateWhiteListLinkRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string link_parameter;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string IPAddress;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Notes;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Nullable<bool> Permanent;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string Device;
        
        /// <remarks/>
        public ValidateWhiteListLinkRequest() {
        }
        
        /// <remarks/>
        public ValidateWhiteListLinkRequest(string webcode, string link_parameter, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device) {
            this.webcode = webcode;
            this.link_parameter = link_parameter;
            this.IPAddress = IPAddress;
            this.Notes = Notes;
            this.Permanent = Permanent;
            this.Device = Device;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateWhiteListLinkResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidateWhiteListLinkResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode ValidateWhiteListLinkResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Nullable<int> client_id;
        
        /// <remarks/>
        public ValidateWhiteListLinkResponse() {
        }
        
        /// <remarks/>
        public ValidateWhiteListLinkResponse(eResultCode ValidateWhiteListLinkResult, System.Nullable<int> client_id) {
            this.ValidateWhiteListLinkResult = ValidateWhiteListLinkResult;
            this.client_id = client_id;
        }
    }
}

#pragma warning restore 1591

namespace ClinicOffice.LicenseServer {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicenseServerClient : System.ServiceModel.ClientBase<ILicenseServer>, ILicenseServer {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseServerClient() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ActivateResponse ILicenseServer.Activate(ActivateRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Activate(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver, out int license_id, out int client_id, out string licensex) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ActivateResponse> ActivateAsync(ActivateRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Activate2Response ILicenseServer.Activate2(Activate2Request request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Activate2(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver, int license_id, out int client_id, out string licensex) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<Activate2Response> Activate2Async(Activate2Request request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Deactivate(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeactivateAsync(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        VerifyLicenseResponse ILicenseServer.VerifyLicense(VerifyLicenseRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode VerifyLicense(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id, string acctinfo, string extinfo, out string licensex, out eSupportStatus support, out System.DateTime support_expiry, out int client_id, out string custref, out string regname, out string regcompany) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<VerifyLicenseResponse> VerifyLicenseAsync(VerifyLicenseRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        RegisterOfflineLicenseResponse ILicenseServer.RegisterOfflineLicense(RegisterOfflineLicenseRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode RegisterOfflineLicense(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, string extinfo, string licensex, out string custref, out string regname, out string regcompany, out int license_id, out int client_id) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<RegisterOfflineLicenseResponse> RegisterOfflineLicenseAsync(RegisterOfflineLicenseRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        CanUpgradeLicenseResponse ILicenseServer.CanUpgradeLicense(CanUpgradeLicenseRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode CanUpgradeLicense(string webcode, string pcid, string pcdesc, int license_id, MiteNor.cCOv4PieChart.eProduct ToProduct, out bool CanUpgrade) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<CanUpgradeLicenseResponse> CanUpgradeLicenseAsync(CanUpgradeLicenseRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        PerformUpgradeLicenseResponse ILicenseServer.PerformUpgradeLicense(PerformUpgradeLicenseRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode PerformUpgradeLicense(string webcode, string pcid, string pcdesc, int license_id, MiteNor.cCOv4PieChart.eProduct ToProduct, out string licensex) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<PerformUpgradeLicenseResponse> PerformUpgradeLicenseAsync(PerformUpgradeLicenseRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses(string webcode, string custref, string regname, string regcompany, bool onlyavailable) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicensesAsync(string webcode, string custref, string regname, string regcompany, bool onlyavailable) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses2(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses2Async(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses3(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses3Async(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient(string webcode, string email, string password) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClientAsync(string webcode, string email, string password) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient2(string webcode, string custref, string regname, string regcompany) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient2Async(string webcode, string custref, string regname, string regcompany) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient3(string webcode, int client_id, System.Nullable<int> auxuser_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient3Async(string webcode, int client_id, System.Nullable<int> auxuser_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient4(string webcode, string custref) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient4Async(string webcode, string custref) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClientFromLicenseID(string webcode, int license_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClientFromLicenseIDAsync(string webcode, int license_id) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientResetTokenResponse ILicenseServer.GetClientResetToken(GetClientResetTokenRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientResetToken(string webcode, string email, out string Token) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientResetTokenResponse> GetClientResetTokenAsync(GetClientResetTokenRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateClient(string webcode, ClientObj Client) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> UpdateClientAsync(string webcode, ClientObj Client) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetAuxUsers(string webcode, int client_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetAuxUsersAsync(string webcode, int client_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddAuxUser(string webcode, int client_id, string name, string email, string passwordx, int accesslevel) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddAuxUserAsync(string webcode, int client_id, string name, string email, string passwordx, int accesslevel) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateAuxUser(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> UpdateAuxUserAsync(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode DeleteAuxUser(string webcode, int client_id, int auxuser_id) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeleteAuxUserAsync(string webcode, int client_id, int auxuser_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode ResetClientPassword(string webcode, string email, string passwordx) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> ResetClientPasswordAsync(string webcode, string email, string passwordx) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetSupportStatusResponse ILicenseServer.GetSupportStatus(GetSupportStatusRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetSupportStatus(string webcode, string pcid, int license_id, string pcdesc, out eSupportStatus support, out System.DateTime support_expiry) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetSupportStatusResponse> GetSupportStatusAsync(GetSupportStatusRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetSupportStatus2Response ILicenseServer.GetSupportStatus2(GetSupportStatus2Request request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetSupportStatus2(string webcode, string custref, string regname, string regcompany, string pcdesc, out eSupportStatus support, out System.DateTime support_expiry) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetSupportStatus2Response> GetSupportStatus2Async(GetSupportStatus2Request request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetExtClientInfoResponse ILicenseServer.GetExtClientInfo(GetExtClientInfoRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetExtClientInfo(string webcode, string custref, string pcdesc, out string result) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetExtClientInfoResponse> GetExtClientInfoAsync(GetExtClientInfoRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSettingValue(string webcode, string name) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<string> GetSettingValueAsync(string webcode, string name) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientAgreementInfoResponse ILicenseServer.GetClientAgreementInfo(GetClientAgreementInfoRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientAgreementInfo(string webcode, eLSAgreementType AgreementType, System.Nullable<int> client_id, System.Nullable<int> license_id, out double SignedVer, out double LatestVer) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientAgreementInfoResponse> GetClientAgreementInfoAsync(GetClientAgreementInfoRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientPortalDataResponse ILicenseServer.GetClientPortalData(GetClientPortalDataRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientPortalData(string webcode, int client_id, string IPAddress, out bool Hosted, out bool IsWhiteListed) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientPortalDataResponse> GetClientPortalDataAsync(GetClientPortalDataRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientWhiteListKeyResponse ILicenseServer.GetClientWhiteListKey(GetClientWhiteListKeyRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientWhiteListKey(string webcode, int client_id, out string link_parameter) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientWhiteListKeyResponse> GetClientWhiteListKeyAsync(GetClientWhiteListKeyRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        UpdateClientWhiteListKeyResponse ILicenseServer.UpdateClientWhiteListKey(UpdateClientWhiteListKeyRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateClientWhiteListKey(string webcode, int client_id, out string link_parameter) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<UpdateClientWhiteListKeyResponse> UpdateClientWhiteListKeyAsync(UpdateClientWhiteListKeyRequest request) {
            return null;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ValidateWhiteListLinkResponse ILicenseServer.ValidateWhiteListLink(ValidateWhiteListLinkRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode ValidateWhiteListLink(string webcode, string link_parameter, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, out System.Nullable<int> client_id) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ValidateWhiteListLinkResponse> ValidateWhiteListLinkAsync(ValidateWhiteListLinkRequest request) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetWhiteList(string webcode, int client_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetWhiteListAsync(string webcode, int client_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode DeleteWhiteListIP(string webcode, int client_id, int ip_id) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeleteWhiteListIPAsync(string webcode, int client_id, int ip_id) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddMyIPToWhiteList(string webcode, int client_id, string Notes) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddMyIPToWhiteListAsync(string webcode, int client_id, string Notes) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddIPToWhiteList(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID) {
            return default(eResultCode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddIPToWhiteListAsync(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable internalGet(string webcode, string command) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> internalGetAsync(string webcode, string command) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int internalExec(string webcode, string command) {
            return default(int);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<int> internalExecAsync(string webcode, string command) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LookupCountry(string webcode) {
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<string> LookupCountryAsync(string webcode) {
            return null;
        }
    }
}

namespace ClinicOffice.LicenseServer{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicenseServer.ILicenseServer")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILicenseServer {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Activate", ReplyAction="http://tempuri.org/ILicenseServer/ActivateResponse")]
        ClinicOffice.LicenseServer.ActivateResponse Activate(ClinicOffice.LicenseServer.ActivateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Activate", ReplyAction="http://tempuri.org/ILicenseServer/ActivateResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ActivateResponse> ActivateAsync(ClinicOffice.LicenseServer.ActivateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Activate2", ReplyAction="http://tempuri.org/ILicenseServer/Activate2Response")]
        ClinicOffice.LicenseServer.Activate2Response Activate2(ClinicOffice.LicenseServer.Activate2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Activate2", ReplyAction="http://tempuri.org/ILicenseServer/Activate2Response")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.Activate2Response> Activate2Async(ClinicOffice.LicenseServer.Activate2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Deactivate", ReplyAction="http://tempuri.org/ILicenseServer/DeactivateResponse")]
        ClinicOffice.LicenseServer.eResultCode Deactivate(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/Deactivate", ReplyAction="http://tempuri.org/ILicenseServer/DeactivateResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> DeactivateAsync(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/VerifyLicense", ReplyAction="http://tempuri.org/ILicenseServer/VerifyLicenseResponse")]
        ClinicOffice.LicenseServer.VerifyLicenseResponse VerifyLicense(ClinicOffice.LicenseServer.VerifyLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/VerifyLicense", ReplyAction="http://tempuri.org/ILicenseServer/VerifyLicenseResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.VerifyLicenseResponse> VerifyLicenseAsync(ClinicOffice.LicenseServer.VerifyLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/RegisterOfflineLicense", ReplyAction="http://tempuri.org/ILicenseServer/RegisterOfflineLicenseResponse")]
        ClinicOffice.LicenseServer.RegisterOfflineLicenseResponse RegisterOfflineLicense(ClinicOffice.LicenseServer.RegisterOfflineLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/RegisterOfflineLicense", ReplyAction="http://tempuri.org/ILicenseServer/RegisterOfflineLicenseResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.RegisterOfflineLicenseResponse> RegisterOfflineLicenseAsync(ClinicOffice.LicenseServer.RegisterOfflineLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/CanUpgradeLicense", ReplyAction="http://tempuri.org/ILicenseServer/CanUpgradeLicenseResponse")]
        ClinicOffice.LicenseServer.CanUpgradeLicenseResponse CanUpgradeLicense(ClinicOffice.LicenseServer.CanUpgradeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/CanUpgradeLicense", ReplyAction="http://tempuri.org/ILicenseServer/CanUpgradeLicenseResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.CanUpgradeLicenseResponse> CanUpgradeLicenseAsync(ClinicOffice.LicenseServer.CanUpgradeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/PerformUpgradeLicense", ReplyAction="http://tempuri.org/ILicenseServer/PerformUpgradeLicenseResponse")]
        ClinicOffice.LicenseServer.PerformUpgradeLicenseResponse PerformUpgradeLicense(ClinicOffice.LicenseServer.PerformUpgradeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/PerformUpgradeLicense", ReplyAction="http://tempuri.org/ILicenseServer/PerformUpgradeLicenseResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.PerformUpgradeLicenseResponse> PerformUpgradeLicenseAsync(ClinicOffice.LicenseServer.PerformUpgradeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicensesResponse")]
        System.Data.DataTable GetClientLicenses(string webcode, string custref, string regname, string regcompany, bool onlyavailable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicensesResponse")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicensesAsync(string webcode, string custref, string regname, string regcompany, bool onlyavailable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses2", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicenses2Response")]
        System.Data.DataTable GetClientLicenses2(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses2", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicenses2Response")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses2Async(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses3", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicenses3Response")]
        System.Data.DataTable GetClientLicenses3(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientLicenses3", ReplyAction="http://tempuri.org/ILicenseServer/GetClientLicenses3Response")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses3Async(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient", ReplyAction="http://tempuri.org/ILicenseServer/GetClientResponse")]
        ClinicOffice.LicenseServer.ClientObj GetClient(string webcode, string email, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient", ReplyAction="http://tempuri.org/ILicenseServer/GetClientResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ClientObj> GetClientAsync(string webcode, string email, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient2", ReplyAction="http://tempuri.org/ILicenseServer/GetClient2Response")]
        ClinicOffice.LicenseServer.ClientObj GetClient2(string webcode, string custref, string regname, string regcompany);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient2", ReplyAction="http://tempuri.org/ILicenseServer/GetClient2Response")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ClientObj> GetClient2Async(string webcode, string custref, string regname, string regcompany);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient3", ReplyAction="http://tempuri.org/ILicenseServer/GetClient3Response")]
        ClinicOffice.LicenseServer.ClientObj GetClient3(string webcode, int client_id, System.Nullable<int> auxuser_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient3", ReplyAction="http://tempuri.org/ILicenseServer/GetClient3Response")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ClientObj> GetClient3Async(string webcode, int client_id, System.Nullable<int> auxuser_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient4", ReplyAction="http://tempuri.org/ILicenseServer/GetClient4Response")]
        ClinicOffice.LicenseServer.ClientObj GetClient4(string webcode, string custref);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClient4", ReplyAction="http://tempuri.org/ILicenseServer/GetClient4Response")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ClientObj> GetClient4Async(string webcode, string custref);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientFromLicenseID", ReplyAction="http://tempuri.org/ILicenseServer/GetClientFromLicenseIDResponse")]
        ClinicOffice.LicenseServer.ClientObj GetClientFromLicenseID(string webcode, int license_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientFromLicenseID", ReplyAction="http://tempuri.org/ILicenseServer/GetClientFromLicenseIDResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ClientObj> GetClientFromLicenseIDAsync(string webcode, int license_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientResetToken", ReplyAction="http://tempuri.org/ILicenseServer/GetClientResetTokenResponse")]
        ClinicOffice.LicenseServer.GetClientResetTokenResponse GetClientResetToken(ClinicOffice.LicenseServer.GetClientResetTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientResetToken", ReplyAction="http://tempuri.org/ILicenseServer/GetClientResetTokenResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetClientResetTokenResponse> GetClientResetTokenAsync(ClinicOffice.LicenseServer.GetClientResetTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateClient", ReplyAction="http://tempuri.org/ILicenseServer/UpdateClientResponse")]
        ClinicOffice.LicenseServer.eResultCode UpdateClient(string webcode, ClinicOffice.LicenseServer.ClientObj Client);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateClient", ReplyAction="http://tempuri.org/ILicenseServer/UpdateClientResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> UpdateClientAsync(string webcode, ClinicOffice.LicenseServer.ClientObj Client);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetAuxUsers", ReplyAction="http://tempuri.org/ILicenseServer/GetAuxUsersResponse")]
        System.Data.DataTable GetAuxUsers(string webcode, int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetAuxUsers", ReplyAction="http://tempuri.org/ILicenseServer/GetAuxUsersResponse")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAuxUsersAsync(string webcode, int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/AddAuxUserResponse")]
        ClinicOffice.LicenseServer.eResultCode AddAuxUser(string webcode, int client_id, string name, string email, string passwordx, int accesslevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/AddAuxUserResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> AddAuxUserAsync(string webcode, int client_id, string name, string email, string passwordx, int accesslevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/UpdateAuxUserResponse")]
        ClinicOffice.LicenseServer.eResultCode UpdateAuxUser(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/UpdateAuxUserResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> UpdateAuxUserAsync(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/DeleteAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/DeleteAuxUserResponse")]
        ClinicOffice.LicenseServer.eResultCode DeleteAuxUser(string webcode, int client_id, int auxuser_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/DeleteAuxUser", ReplyAction="http://tempuri.org/ILicenseServer/DeleteAuxUserResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> DeleteAuxUserAsync(string webcode, int client_id, int auxuser_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/ResetClientPassword", ReplyAction="http://tempuri.org/ILicenseServer/ResetClientPasswordResponse")]
        ClinicOffice.LicenseServer.eResultCode ResetClientPassword(string webcode, string email, string passwordx);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/ResetClientPassword", ReplyAction="http://tempuri.org/ILicenseServer/ResetClientPasswordResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> ResetClientPasswordAsync(string webcode, string email, string passwordx);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSupportStatus", ReplyAction="http://tempuri.org/ILicenseServer/GetSupportStatusResponse")]
        ClinicOffice.LicenseServer.GetSupportStatusResponse GetSupportStatus(ClinicOffice.LicenseServer.GetSupportStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSupportStatus", ReplyAction="http://tempuri.org/ILicenseServer/GetSupportStatusResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetSupportStatusResponse> GetSupportStatusAsync(ClinicOffice.LicenseServer.GetSupportStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSupportStatus2", ReplyAction="http://tempuri.org/ILicenseServer/GetSupportStatus2Response")]
        ClinicOffice.LicenseServer.GetSupportStatus2Response GetSupportStatus2(ClinicOffice.LicenseServer.GetSupportStatus2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSupportStatus2", ReplyAction="http://tempuri.org/ILicenseServer/GetSupportStatus2Response")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetSupportStatus2Response> GetSupportStatus2Async(ClinicOffice.LicenseServer.GetSupportStatus2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetExtClientInfo", ReplyAction="http://tempuri.org/ILicenseServer/GetExtClientInfoResponse")]
        ClinicOffice.LicenseServer.GetExtClientInfoResponse GetExtClientInfo(ClinicOffice.LicenseServer.GetExtClientInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetExtClientInfo", ReplyAction="http://tempuri.org/ILicenseServer/GetExtClientInfoResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetExtClientInfoResponse> GetExtClientInfoAsync(ClinicOffice.LicenseServer.GetExtClientInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSettingValue", ReplyAction="http://tempuri.org/ILicenseServer/GetSettingValueResponse")]
        string GetSettingValue(string webcode, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetSettingValue", ReplyAction="http://tempuri.org/ILicenseServer/GetSettingValueResponse")]
        System.Threading.Tasks.Task<string> GetSettingValueAsync(string webcode, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientAgreementInfo", ReplyAction="http://tempuri.org/ILicenseServer/GetClientAgreementInfoResponse")]
        ClinicOffice.LicenseServer.GetClientAgreementInfoResponse GetClientAgreementInfo(ClinicOffice.LicenseServer.GetClientAgreementInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientAgreementInfo", ReplyAction="http://tempuri.org/ILicenseServer/GetClientAgreementInfoResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetClientAgreementInfoResponse> GetClientAgreementInfoAsync(ClinicOffice.LicenseServer.GetClientAgreementInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientPortalData", ReplyAction="http://tempuri.org/ILicenseServer/GetClientPortalDataResponse")]
        ClinicOffice.LicenseServer.GetClientPortalDataResponse GetClientPortalData(ClinicOffice.LicenseServer.GetClientPortalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientPortalData", ReplyAction="http://tempuri.org/ILicenseServer/GetClientPortalDataResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetClientPortalDataResponse> GetClientPortalDataAsync(ClinicOffice.LicenseServer.GetClientPortalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientWhiteListKey", ReplyAction="http://tempuri.org/ILicenseServer/GetClientWhiteListKeyResponse")]
        ClinicOffice.LicenseServer.GetClientWhiteListKeyResponse GetClientWhiteListKey(ClinicOffice.LicenseServer.GetClientWhiteListKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetClientWhiteListKey", ReplyAction="http://tempuri.org/ILicenseServer/GetClientWhiteListKeyResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.GetClientWhiteListKeyResponse> GetClientWhiteListKeyAsync(ClinicOffice.LicenseServer.GetClientWhiteListKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateClientWhiteListKey", ReplyAction="http://tempuri.org/ILicenseServer/UpdateClientWhiteListKeyResponse")]
        ClinicOffice.LicenseServer.UpdateClientWhiteListKeyResponse UpdateClientWhiteListKey(ClinicOffice.LicenseServer.UpdateClientWhiteListKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/UpdateClientWhiteListKey", ReplyAction="http://tempuri.org/ILicenseServer/UpdateClientWhiteListKeyResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.UpdateClientWhiteListKeyResponse> UpdateClientWhiteListKeyAsync(ClinicOffice.LicenseServer.UpdateClientWhiteListKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/ValidateWhiteListLink", ReplyAction="http://tempuri.org/ILicenseServer/ValidateWhiteListLinkResponse")]
        ClinicOffice.LicenseServer.ValidateWhiteListLinkResponse ValidateWhiteListLink(ClinicOffice.LicenseServer.ValidateWhiteListLinkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/ValidateWhiteListLink", ReplyAction="http://tempuri.org/ILicenseServer/ValidateWhiteListLinkResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.ValidateWhiteListLinkResponse> ValidateWhiteListLinkAsync(ClinicOffice.LicenseServer.ValidateWhiteListLinkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/GetWhiteListResponse")]
        System.Data.DataTable GetWhiteList(string webcode, int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/GetWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/GetWhiteListResponse")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetWhiteListAsync(string webcode, int client_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/DeleteWhiteListIP", ReplyAction="http://tempuri.org/ILicenseServer/DeleteWhiteListIPResponse")]
        ClinicOffice.LicenseServer.eResultCode DeleteWhiteListIP(string webcode, int client_id, int ip_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/DeleteWhiteListIP", ReplyAction="http://tempuri.org/ILicenseServer/DeleteWhiteListIPResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> DeleteWhiteListIPAsync(string webcode, int client_id, int ip_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddMyIPToWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/AddMyIPToWhiteListResponse")]
        ClinicOffice.LicenseServer.eResultCode AddMyIPToWhiteList(string webcode, int client_id, string Notes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddMyIPToWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/AddMyIPToWhiteListResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> AddMyIPToWhiteListAsync(string webcode, int client_id, string Notes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddIPToWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/AddIPToWhiteListResponse")]
        ClinicOffice.LicenseServer.eResultCode AddIPToWhiteList(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/AddIPToWhiteList", ReplyAction="http://tempuri.org/ILicenseServer/AddIPToWhiteListResponse")]
        System.Threading.Tasks.Task<ClinicOffice.LicenseServer.eResultCode> AddIPToWhiteListAsync(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/internalGet", ReplyAction="http://tempuri.org/ILicenseServer/internalGetResponse")]
        System.Data.DataTable internalGet(string webcode, string command);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/internalGet", ReplyAction="http://tempuri.org/ILicenseServer/internalGetResponse")]
        System.Threading.Tasks.Task<System.Data.DataTable> internalGetAsync(string webcode, string command);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/internalExec", ReplyAction="http://tempuri.org/ILicenseServer/internalExecResponse")]
        int internalExec(string webcode, string command);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/internalExec", ReplyAction="http://tempuri.org/ILicenseServer/internalExecResponse")]
        System.Threading.Tasks.Task<int> internalExecAsync(string webcode, string command);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/LookupCountry", ReplyAction="http://tempuri.org/ILicenseServer/LookupCountryResponse")]
        string LookupCountry(string webcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseServer/LookupCountry", ReplyAction="http://tempuri.org/ILicenseServer/LookupCountryResponse")]
        System.Threading.Tasks.Task<string> LookupCountryAsync(string webcode);
    }
}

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
            return base.Channel.Activate(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Activate(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver, out int license_id, out int client_id, out string licensex) {
            ActivateRequest inValue = new ActivateRequest();
            inValue.Product = Product;
            inValue.webcode = webcode;
            inValue.custref = custref;
            inValue.regname = regname;
            inValue.regcompany = regcompany;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.extinfo = extinfo;
            inValue.isserver = isserver;
            ActivateResponse retVal = ((ILicenseServer)(this)).Activate(inValue);
            license_id = retVal.license_id;
            client_id = retVal.client_id;
            licensex = retVal.licensex;
            return retVal.ActivateResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ActivateResponse> ActivateAsync(ActivateRequest request) {
            return base.Channel.ActivateAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Activate2Response ILicenseServer.Activate2(Activate2Request request) {
            return base.Channel.Activate2(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Activate2(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver, int license_id, out int client_id, out string licensex) {
            Activate2Request inValue = new Activate2Request();
            inValue.Product = Product;
            inValue.webcode = webcode;
            inValue.custref = custref;
            inValue.regname = regname;
            inValue.regcompany = regcompany;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.extinfo = extinfo;
            inValue.isserver = isserver;
            inValue.license_id = license_id;
            Activate2Response retVal = ((ILicenseServer)(this)).Activate2(inValue);
            client_id = retVal.client_id;
            licensex = retVal.licensex;
            return retVal.Activate2Result;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<Activate2Response> Activate2Async(Activate2Request request) {
            return base.Channel.Activate2Async(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode Deactivate(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id) {
            return base.Channel.Deactivate(Product, webcode, pcid, pcdesc, license_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeactivateAsync(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id) {
            return base.Channel.DeactivateAsync(Product, webcode, pcid, pcdesc, license_id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        VerifyLicenseResponse ILicenseServer.VerifyLicense(VerifyLicenseRequest request) {
            return base.Channel.VerifyLicense(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode VerifyLicense(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id, string acctinfo, string extinfo, out string licensex, out eSupportStatus support, out System.DateTime support_expiry, out int client_id, out string custref, out string regname, out string regcompany) {
            VerifyLicenseRequest inValue = new VerifyLicenseRequest();
            inValue.Product = Product;
            inValue.webcode = webcode;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.license_id = license_id;
            inValue.acctinfo = acctinfo;
            inValue.extinfo = extinfo;
            VerifyLicenseResponse retVal = ((ILicenseServer)(this)).VerifyLicense(inValue);
            licensex = retVal.licensex;
            support = retVal.support;
            support_expiry = retVal.support_expiry;
            client_id = retVal.client_id;
            custref = retVal.custref;
            regname = retVal.regname;
            regcompany = retVal.regcompany;
            return retVal.VerifyLicenseResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<VerifyLicenseResponse> VerifyLicenseAsync(VerifyLicenseRequest request) {
            return base.Channel.VerifyLicenseAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        RegisterOfflineLicenseResponse ILicenseServer.RegisterOfflineLicense(RegisterOfflineLicenseRequest request) {
            return base.Channel.RegisterOfflineLicense(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode RegisterOfflineLicense(MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, string extinfo, string licensex, out string custref, out string regname, out string regcompany, out int license_id, out int client_id) {
            RegisterOfflineLicenseRequest inValue = new RegisterOfflineLicenseRequest();
            inValue.Product = Product;
            inValue.webcode = webcode;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.extinfo = extinfo;
            inValue.licensex = licensex;
            RegisterOfflineLicenseResponse retVal = ((ILicenseServer)(this)).RegisterOfflineLicense(inValue);
            custref = retVal.custref;
            regname = retVal.regname;
            regcompany = retVal.regcompany;
            license_id = retVal.license_id;
            client_id = retVal.client_id;
            return retVal.RegisterOfflineLicenseResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<RegisterOfflineLicenseResponse> RegisterOfflineLicenseAsync(RegisterOfflineLicenseRequest request) {
            return base.Channel.RegisterOfflineLicenseAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        CanUpgradeLicenseResponse ILicenseServer.CanUpgradeLicense(CanUpgradeLicenseRequest request) {
            return base.Channel.CanUpgradeLicense(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode CanUpgradeLicense(string webcode, string pcid, string pcdesc, int license_id, MiteNor.cCOv4PieChart.eProduct ToProduct, out bool CanUpgrade) {
            CanUpgradeLicenseRequest inValue = new CanUpgradeLicenseRequest();
            inValue.webcode = webcode;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.license_id = license_id;
            inValue.ToProduct = ToProduct;
            CanUpgradeLicenseResponse retVal = ((ILicenseServer)(this)).CanUpgradeLicense(inValue);
            CanUpgrade = retVal.CanUpgrade;
            return retVal.CanUpgradeLicenseResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<CanUpgradeLicenseResponse> CanUpgradeLicenseAsync(CanUpgradeLicenseRequest request) {
            return base.Channel.CanUpgradeLicenseAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        PerformUpgradeLicenseResponse ILicenseServer.PerformUpgradeLicense(PerformUpgradeLicenseRequest request) {
            return base.Channel.PerformUpgradeLicense(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode PerformUpgradeLicense(string webcode, string pcid, string pcdesc, int license_id, MiteNor.cCOv4PieChart.eProduct ToProduct, out string licensex) {
            PerformUpgradeLicenseRequest inValue = new PerformUpgradeLicenseRequest();
            inValue.webcode = webcode;
            inValue.pcid = pcid;
            inValue.pcdesc = pcdesc;
            inValue.license_id = license_id;
            inValue.ToProduct = ToProduct;
            PerformUpgradeLicenseResponse retVal = ((ILicenseServer)(this)).PerformUpgradeLicense(inValue);
            licensex = retVal.licensex;
            return retVal.PerformUpgradeLicenseResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<PerformUpgradeLicenseResponse> PerformUpgradeLicenseAsync(PerformUpgradeLicenseRequest request) {
            return base.Channel.PerformUpgradeLicenseAsync(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses(string webcode, string custref, string regname, string regcompany, bool onlyavailable) {
            return base.Channel.GetClientLicenses(webcode, custref, regname, regcompany, onlyavailable);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicensesAsync(string webcode, string custref, string regname, string regcompany, bool onlyavailable) {
            return base.Channel.GetClientLicensesAsync(webcode, custref, regname, regcompany, onlyavailable);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses2(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return base.Channel.GetClientLicenses2(webcode, custref, regname, regcompany, onlyavailable, ProductFilter);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses2Async(string webcode, string custref, string regname, string regcompany, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return base.Channel.GetClientLicenses2Async(webcode, custref, regname, regcompany, onlyavailable, ProductFilter);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetClientLicenses3(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return base.Channel.GetClientLicenses3(webcode, client_id, onlyavailable, ProductFilter);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetClientLicenses3Async(string webcode, int client_id, bool onlyavailable, MiteNor.cCOv4PieChart.eProduct ProductFilter) {
            return base.Channel.GetClientLicenses3Async(webcode, client_id, onlyavailable, ProductFilter);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient(string webcode, string email, string password) {
            return base.Channel.GetClient(webcode, email, password);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClientAsync(string webcode, string email, string password) {
            return base.Channel.GetClientAsync(webcode, email, password);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient2(string webcode, string custref, string regname, string regcompany) {
            return base.Channel.GetClient2(webcode, custref, regname, regcompany);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient2Async(string webcode, string custref, string regname, string regcompany) {
            return base.Channel.GetClient2Async(webcode, custref, regname, regcompany);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient3(string webcode, int client_id, System.Nullable<int> auxuser_id) {
            return base.Channel.GetClient3(webcode, client_id, auxuser_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient3Async(string webcode, int client_id, System.Nullable<int> auxuser_id) {
            return base.Channel.GetClient3Async(webcode, client_id, auxuser_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClient4(string webcode, string custref) {
            return base.Channel.GetClient4(webcode, custref);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClient4Async(string webcode, string custref) {
            return base.Channel.GetClient4Async(webcode, custref);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientObj GetClientFromLicenseID(string webcode, int license_id) {
            return base.Channel.GetClientFromLicenseID(webcode, license_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ClientObj> GetClientFromLicenseIDAsync(string webcode, int license_id) {
            return base.Channel.GetClientFromLicenseIDAsync(webcode, license_id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientResetTokenResponse ILicenseServer.GetClientResetToken(GetClientResetTokenRequest request) {
            return base.Channel.GetClientResetToken(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientResetToken(string webcode, string email, out string Token) {
            GetClientResetTokenRequest inValue = new GetClientResetTokenRequest();
            inValue.webcode = webcode;
            inValue.email = email;
            GetClientResetTokenResponse retVal = ((ILicenseServer)(this)).GetClientResetToken(inValue);
            Token = retVal.Token;
            return retVal.GetClientResetTokenResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientResetTokenResponse> GetClientResetTokenAsync(GetClientResetTokenRequest request) {
            return base.Channel.GetClientResetTokenAsync(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateClient(string webcode, ClientObj Client) {
            return base.Channel.UpdateClient(webcode, Client);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> UpdateClientAsync(string webcode, ClientObj Client) {
            return base.Channel.UpdateClientAsync(webcode, Client);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetAuxUsers(string webcode, int client_id) {
            return base.Channel.GetAuxUsers(webcode, client_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetAuxUsersAsync(string webcode, int client_id) {
            return base.Channel.GetAuxUsersAsync(webcode, client_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddAuxUser(string webcode, int client_id, string name, string email, string passwordx, int accesslevel) {
            return base.Channel.AddAuxUser(webcode, client_id, name, email, passwordx, accesslevel);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddAuxUserAsync(string webcode, int client_id, string name, string email, string passwordx, int accesslevel) {
            return base.Channel.AddAuxUserAsync(webcode, client_id, name, email, passwordx, accesslevel);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateAuxUser(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel) {
            return base.Channel.UpdateAuxUser(webcode, client_id, auxuser_id, name, email, passwordx, accesslevel);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> UpdateAuxUserAsync(string webcode, int client_id, int auxuser_id, string name, string email, string passwordx, int accesslevel) {
            return base.Channel.UpdateAuxUserAsync(webcode, client_id, auxuser_id, name, email, passwordx, accesslevel);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode DeleteAuxUser(string webcode, int client_id, int auxuser_id) {
            return base.Channel.DeleteAuxUser(webcode, client_id, auxuser_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeleteAuxUserAsync(string webcode, int client_id, int auxuser_id) {
            return base.Channel.DeleteAuxUserAsync(webcode, client_id, auxuser_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode ResetClientPassword(string webcode, string email, string passwordx) {
            return base.Channel.ResetClientPassword(webcode, email, passwordx);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> ResetClientPasswordAsync(string webcode, string email, string passwordx) {
            return base.Channel.ResetClientPasswordAsync(webcode, email, passwordx);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetSupportStatusResponse ILicenseServer.GetSupportStatus(GetSupportStatusRequest request) {
            return base.Channel.GetSupportStatus(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetSupportStatus(string webcode, string pcid, int license_id, string pcdesc, out eSupportStatus support, out System.DateTime support_expiry) {
            GetSupportStatusRequest inValue = new GetSupportStatusRequest();
            inValue.webcode = webcode;
            inValue.pcid = pcid;
            inValue.license_id = license_id;
            inValue.pcdesc = pcdesc;
            GetSupportStatusResponse retVal = ((ILicenseServer)(this)).GetSupportStatus(inValue);
            support = retVal.support;
            support_expiry = retVal.support_expiry;
            return retVal.GetSupportStatusResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetSupportStatusResponse> GetSupportStatusAsync(GetSupportStatusRequest request) {
            return base.Channel.GetSupportStatusAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetSupportStatus2Response ILicenseServer.GetSupportStatus2(GetSupportStatus2Request request) {
            return base.Channel.GetSupportStatus2(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetSupportStatus2(string webcode, string custref, string regname, string regcompany, string pcdesc, out eSupportStatus support, out System.DateTime support_expiry) {
            GetSupportStatus2Request inValue = new GetSupportStatus2Request();
            inValue.webcode = webcode;
            inValue.custref = custref;
            inValue.regname = regname;
            inValue.regcompany = regcompany;
            inValue.pcdesc = pcdesc;
            GetSupportStatus2Response retVal = ((ILicenseServer)(this)).GetSupportStatus2(inValue);
            support = retVal.support;
            support_expiry = retVal.support_expiry;
            return retVal.GetSupportStatus2Result;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetSupportStatus2Response> GetSupportStatus2Async(GetSupportStatus2Request request) {
            return base.Channel.GetSupportStatus2Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetExtClientInfoResponse ILicenseServer.GetExtClientInfo(GetExtClientInfoRequest request) {
            return base.Channel.GetExtClientInfo(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetExtClientInfo(string webcode, string custref, string pcdesc, out string result) {
            GetExtClientInfoRequest inValue = new GetExtClientInfoRequest();
            inValue.webcode = webcode;
            inValue.custref = custref;
            inValue.pcdesc = pcdesc;
            GetExtClientInfoResponse retVal = ((ILicenseServer)(this)).GetExtClientInfo(inValue);
            result = retVal.result;
            return retVal.GetExtClientInfoResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetExtClientInfoResponse> GetExtClientInfoAsync(GetExtClientInfoRequest request) {
            return base.Channel.GetExtClientInfoAsync(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSettingValue(string webcode, string name) {
            return base.Channel.GetSettingValue(webcode, name);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<string> GetSettingValueAsync(string webcode, string name) {
            return base.Channel.GetSettingValueAsync(webcode, name);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientAgreementInfoResponse ILicenseServer.GetClientAgreementInfo(GetClientAgreementInfoRequest request) {
            return base.Channel.GetClientAgreementInfo(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientAgreementInfo(string webcode, eLSAgreementType AgreementType, System.Nullable<int> client_id, System.Nullable<int> license_id, out double SignedVer, out double LatestVer) {
            GetClientAgreementInfoRequest inValue = new GetClientAgreementInfoRequest();
            inValue.webcode = webcode;
            inValue.AgreementType = AgreementType;
            inValue.client_id = client_id;
            inValue.license_id = license_id;
            GetClientAgreementInfoResponse retVal = ((ILicenseServer)(this)).GetClientAgreementInfo(inValue);
            SignedVer = retVal.SignedVer;
            LatestVer = retVal.LatestVer;
            return retVal.GetClientAgreementInfoResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientAgreementInfoResponse> GetClientAgreementInfoAsync(GetClientAgreementInfoRequest request) {
            return base.Channel.GetClientAgreementInfoAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientPortalDataResponse ILicenseServer.GetClientPortalData(GetClientPortalDataRequest request) {
            return base.Channel.GetClientPortalData(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientPortalData(string webcode, int client_id, string IPAddress, out bool Hosted, out bool IsWhiteListed) {
            GetClientPortalDataRequest inValue = new GetClientPortalDataRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            inValue.IPAddress = IPAddress;
            GetClientPortalDataResponse retVal = ((ILicenseServer)(this)).GetClientPortalData(inValue);
            Hosted = retVal.Hosted;
            IsWhiteListed = retVal.IsWhiteListed;
            return retVal.GetClientPortalDataResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientPortalDataResponse> GetClientPortalDataAsync(GetClientPortalDataRequest request) {
            return base.Channel.GetClientPortalDataAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        GetClientWhiteListKeyResponse ILicenseServer.GetClientWhiteListKey(GetClientWhiteListKeyRequest request) {
            return base.Channel.GetClientWhiteListKey(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode GetClientWhiteListKey(string webcode, int client_id, out string link_parameter) {
            GetClientWhiteListKeyRequest inValue = new GetClientWhiteListKeyRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            GetClientWhiteListKeyResponse retVal = ((ILicenseServer)(this)).GetClientWhiteListKey(inValue);
            link_parameter = retVal.link_parameter;
            return retVal.GetClientWhiteListKeyResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<GetClientWhiteListKeyResponse> GetClientWhiteListKeyAsync(GetClientWhiteListKeyRequest request) {
            return base.Channel.GetClientWhiteListKeyAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        UpdateClientWhiteListKeyResponse ILicenseServer.UpdateClientWhiteListKey(UpdateClientWhiteListKeyRequest request) {
            return base.Channel.UpdateClientWhiteListKey(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode UpdateClientWhiteListKey(string webcode, int client_id, out string link_parameter) {
            UpdateClientWhiteListKeyRequest inValue = new UpdateClientWhiteListKeyRequest();
            inValue.webcode = webcode;
            inValue.client_id = client_id;
            UpdateClientWhiteListKeyResponse retVal = ((ILicenseServer)(this)).UpdateClientWhiteListKey(inValue);
            link_parameter = retVal.link_parameter;
            return retVal.UpdateClientWhiteListKeyResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<UpdateClientWhiteListKeyResponse> UpdateClientWhiteListKeyAsync(UpdateClientWhiteListKeyRequest request) {
            return base.Channel.UpdateClientWhiteListKeyAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ValidateWhiteListLinkResponse ILicenseServer.ValidateWhiteListLink(ValidateWhiteListLinkRequest request) {
            return base.Channel.ValidateWhiteListLink(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode ValidateWhiteListLink(string webcode, string link_parameter, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, out System.Nullable<int> client_id) {
            ValidateWhiteListLinkRequest inValue = new ValidateWhiteListLinkRequest();
            inValue.webcode = webcode;
            inValue.link_parameter = link_parameter;
            inValue.IPAddress = IPAddress;
            inValue.Notes = Notes;
            inValue.Permanent = Permanent;
            inValue.Device = Device;
            ValidateWhiteListLinkResponse retVal = ((ILicenseServer)(this)).ValidateWhiteListLink(inValue);
            client_id = retVal.client_id;
            return retVal.ValidateWhiteListLinkResult;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<ValidateWhiteListLinkResponse> ValidateWhiteListLinkAsync(ValidateWhiteListLinkRequest request) {
            return base.Channel.ValidateWhiteListLinkAsync(request);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetWhiteList(string webcode, int client_id) {
            return base.Channel.GetWhiteList(webcode, client_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> GetWhiteListAsync(string webcode, int client_id) {
            return base.Channel.GetWhiteListAsync(webcode, client_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode DeleteWhiteListIP(string webcode, int client_id, int ip_id) {
            return base.Channel.DeleteWhiteListIP(webcode, client_id, ip_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> DeleteWhiteListIPAsync(string webcode, int client_id, int ip_id) {
            return base.Channel.DeleteWhiteListIPAsync(webcode, client_id, ip_id);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddMyIPToWhiteList(string webcode, int client_id, string Notes) {
            return base.Channel.AddMyIPToWhiteList(webcode, client_id, Notes);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddMyIPToWhiteListAsync(string webcode, int client_id, string Notes) {
            return base.Channel.AddMyIPToWhiteListAsync(webcode, client_id, Notes);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public eResultCode AddIPToWhiteList(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID) {
            return base.Channel.AddIPToWhiteList(webcode, client_id, IPAddress, Notes, Permanent, Device, UpdateID);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<eResultCode> AddIPToWhiteListAsync(string webcode, int client_id, string IPAddress, string Notes, System.Nullable<bool> Permanent, string Device, System.Nullable<int> UpdateID) {
            return base.Channel.AddIPToWhiteListAsync(webcode, client_id, IPAddress, Notes, Permanent, Device, UpdateID);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable internalGet(string webcode, string command) {
            return base.Channel.internalGet(webcode, command);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<System.Data.DataTable> internalGetAsync(string webcode, string command) {
            return base.Channel.internalGetAsync(webcode, command);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int internalExec(string webcode, string command) {
            return base.Channel.internalExec(webcode, command);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<int> internalExecAsync(string webcode, string command) {
            return base.Channel.internalExecAsync(webcode, command);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string LookupCountry(string webcode) {
            return base.Channel.LookupCountry(webcode);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task<string> LookupCountryAsync(string webcode) {
            return base.Channel.LookupCountryAsync(webcode);
        }
    }
}

namespace ClinicOffice.LicenseServer {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eLSAgreementType", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eLSAgreementType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Support = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hosted = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataProcessing = 2,
        
        // The agreements of the licence server's earlier contract, which frmTandC shows.
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PARTNER = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRIAL = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEMO = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfTrialTaC = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eResultCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eResultCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_webcode = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_pcid = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_pcdesc = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_license = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        duplicate_pcdesc = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        client_not_found = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        no_available_licenses = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        multiple_licenses = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        licenseid_already_allocated = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        licenseid_disabled = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcid_licenseid_not_found = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        client_licenseid_not_found = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        incorrect_edition = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        license_not_eligible_for_upgrade = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        duplicate_email = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        password_reset_failed = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        add_user_failed = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        update_user_failed = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        delete_user_failed = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        add_ip_failed = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        update_ip_failed = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        delete_ip_failed = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_wlist_parameter = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalid_wlist_link = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ip_already_wlist = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        unknown = 26,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eSupportStatus", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eSupportStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoSupport = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Support = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 2,
    }
}

using System;

namespace ClinicOffice.uk.co.valnelio
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://licensing.example")]
    public enum eErrorCode
    {

        /// <remarks/>
        e_0_success,

        /// <remarks/>
        e_1_invalid_webcode,

        /// <remarks/>
        e_2_invalid_pcid,

        /// <remarks/>
        e_3_invalid_pcdesc,

        /// <remarks/>
        e_4_invalid_license,

        /// <remarks/>
        e_5_duplicate_pcdesc,

        /// <remarks/>
        e_6_client_not_found,

        /// <remarks/>
        e_7_no_available_licenses,

        /// <remarks/>
        e_8_multiple_licenses,

        /// <remarks/>
        e_9_licenseid_already_allocated,

        /// <remarks/>
        e_10_licenseid_disabled,

        /// <remarks/>
        e_11_pcid_licenseid_not_found,

        /// <remarks/>
        e_12_client_licenseid_not_found,

        /// <remarks/>
        e_13_incorrect_edition,

        /// <remarks/>
        unknown,
    }
}

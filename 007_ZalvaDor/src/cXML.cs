using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZalvaDor.uk.co.healthcode;

namespace ZalvaDor
{
    /// <summary>
    /// Marker attribute with no state; AttributeUsage limits it to properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReqProp : Attribute
    {
        public ReqProp()
        {

        }
    }

    /// <summary>
    /// Marker attribute with no state; AttributeUsage limits it to properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HiddenProp : Attribute
    {
        public HiddenProp()
        {

        }
    }

    /// <summary>
    /// Read Only property
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ROProp : Attribute
    {
        public ROProp()
        {

        }
    }

    #region [ HCR Specific ]

    #region [ HCRequest ]

    /// <summary>
    /// Request header. GenerateHCWSRequest wraps these fields around a payload string.
    /// </summary>
    [Serializable]
    public class cHCRequest
    {
        [ReqProp]
        public eServiceName ServiceName { get; set; }
        public int? ServiceVersion { get; set; }
        [ReqProp]
        public DateTime RequestDate { get; set; }
        [ReqProp]
        public string SiteID { get; set; }
        [ReqProp]
        public string UserName { get; set; }
        [ReqProp]
        public string Password { get; set; }
        [ReqProp]
        public string RequestorTransId { get; set; }

        //На ниво услуга, какво трябва да съдържа пакетът
        public cSubmitClaimPayloadXML SubmitClaimPayload { get; set; }

        public cHCRequest() 
        {
            
        }

        /// <summary>
        /// The site, user, password and transaction id are escaped; PayloadXML is joined as is.
        /// BeautifyXML escapes only an ampersand with a space on each side. PayloadXML must be a
        /// well-formed fragment; the default empty string gives an empty PayLoad element.
        /// RequestDate is written as an 8-digit date with the time dropped. ServiceName is the enum
        /// member name, e.g. SubmitClaim. If the joined text is not well-formed, BeautifyXML throws
        /// XmlException.
        /// </summary>
        public string GenerateHCWSRequest(string PayloadXML = "")
        {
            return cUtils.BeautifyXML(
                 "<HCWSRequest>" +
                   "<ServiceName" + (ServiceVersion.HasValue ? " Version='" + ServiceVersion.ToString() + "'" : "") + ">" + ServiceName.ToString() + "</ServiceName>" +
                   "<RequestDate>" + cUtils.ConvertDTToXML(RequestDate) + "</RequestDate>" +
                   "<SiteId>" + System.Security.SecurityElement.Escape(SiteID) + "</SiteId>" +
                   "<UserName>" + System.Security.SecurityElement.Escape(UserName) + "</UserName>" +
                   "<Password>" + System.Security.SecurityElement.Escape(Password) + "</Password>" +
                   "<RequestorTransId>" + System.Security.SecurityElement.Escape(RequestorTransId) + "</RequestorTransId>" +
                   "<PayLoad>" + PayloadXML + "</PayLoad>" +
               "</HCWSRequest>");
        }
    }
    #endregion [ HCRequest ]

    #region [ cSubmitClaimPayloadXML ]
    /// <summary>
    /// Same header fields as cHCRequest, but the credentials and transaction id are marked ROProp
    /// and RequestDate is not marked ReqProp.
    /// </summary>
    [Serializable]
    public class cHCWSRequestXML
    {
        [ReqProp]
        public eServiceName ServiceName { get; set; }
        public int? ServiceVersion { get; set; }
        public DateTime RequestDate { get; set; }
        [ROProp]
        public string SiteID { get; set; }
        [ROProp]
        public string UserName { get; set; }
        [ROProp]
        public string Password { get; set; }
        [ROProp]
        public string RequestorTransId { get; set; }

        public cSubmitClaimPayloadXML SubmitClaimPayload { get; set; }
    }

    // The older copy of cSubmitClaimPayloadXML, left out of the build: the class is built from
    // cSubmitClaimPayloadXML.cs, which cHCRequest and cHCWSRequestXML use.
#if OLD_SUBMITCLAIMPAYLOAD
    /// <summary>
    /// Source defaults to Consultant (0). Destinations defaults to 0, which is not a defined
    /// member, so ConvertDestinationToXML gives "" until it is set.
    /// </summary>
    [Serializable]
    public class cSubmitClaimPayloadXML
    {
        [ReqProp]
        public eClaimSource Source { get; set; }
        [ReqProp]
        public eClaimDestinations Destinations { get; set; }
        [ReqProp]
        public string ServiceProviderUniqueRef { get; set; }
        [ReqProp]
        public string ClaimReference { get; set; }
        /// <summary>
        /// Not nullable. Left unset it holds DateTime.MinValue, which ConvertDTToXML writes as
        /// 00010101.
        /// </summary>
        [ReqProp]
        public DateTime ClaimDate { get; set; }
        public string SequenceNumber { get; set; }
        /// <summary>
        /// Not nullable, so it always has a value; unset means false.
        /// </summary>
        [ReqProp]
        public bool EncryptedReply { get; set; }

        public cServiceProviderInfoXML ServiceProviderInfo { get; set; }
        public cEpisodeInfoXML EpisodeInfo { get; set; }

        //Доставчик
        [ReqProp]
        public cProviderXML Provider { get; set; }
        [ReqProp]
        public cPhysicianXML Physician { get; set; }
       
        //Събитие
        public cAdmitXML Admit { get; set; }

        [HiddenProp]
        public cPriorAuthorizationXML PriorAuthorization { get; set; }

        //Пациент
        [ReqProp]
        public cPatientXML Patient { get; set; }
        [ReqProp]
        public cSubscriberXML Subscriber { get; set; }
        [ReqProp]
        public cPatInsRelationshipXML PatInsRelationship { get; set; }
        
        //Актове за здравни грижи
        [ReqProp]
        public cHealthServiceXML[] HealthService { get; set; }

        //От тук започват допълнителните услуги ***********************************************
        [HiddenProp]
        public cHealthServicePackageXML HealthServicePackage { get; set; }
        public cNormalDeliveryPackageXML NormalDeliveryPackage { get; set; }
        public string ObstetricPackage { get; set; }
        public cDrugPackageXML DrugPackage { get; set; }
        public cEyeTestPackageXML EyeTestPackage { get; set; }
        public cCheckUpPackageXML CheckUpPackage { get; set; }
        public cConsultancyPackageXML ConsultancyPackage { get; set; }

        [HiddenProp]
        public cScreeningReferralXML ScreeningReferral { get; set; }
        //Изследвания и резултати от тахх
        [HiddenProp]
        public cLaboratoryXML[] Laboratory { get; set; }
        //Лекарства и токим подобни
        [HiddenProp]
        public cProductOrServiceXML[] ProductOrService { get; set; }
        [HiddenProp]
        public string[] DiagnosisPrimaryDiagnoses { get; set; }

        //Фактура
        [ReqProp]
        public cInvoiceXML[] InvoiceArray { get; set; }

		//Доп. информация
        public string AdditionalInformation { get; set; }

        public cSubmitClaimPayloadXML()
        {

        }
    }
#endif

    [Serializable]
    public class cServiceProviderInfoXML
    {
        /// <summary>
        /// Not nullable; unset means 0.
        /// </summary>
        [ReqProp]
        public int AdditionalProvCode { get; set; }
        /// <summary>
        /// The default 0 is not a defined eInsurer member, so GetInsurerDesc returns "" until this
        /// is set.
        /// </summary>
        [ReqProp]
        public eInsurer Insurer { get; set; }
        public Tuple<string, string> LocationCode { get; set; }
    }

    [Serializable]
    public class cEpisodeInfoXML
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Nullable. ConvertEventSettingToXML writes "" both for null and for DefaultSetting.
        /// </summary>
        public eEventSetting? Setting { get; set; }
        public string EpisodeNo { get; set; }
        public cACCIDENTINFO AccidentInfo { get; set; }
    }

    [Serializable]
    public class cProviderXML
    {
        [ReqProp]
        public string ProvId { get; set; }
        [ReqProp]
        public string ProvName { get; set; }
        [ReqProp]
        public string ProvVATReg { get; set; }
    }

    [Serializable]
    public class cPhysicianXML
    {
        [ReqProp]
        public string ProvPIN { get; set; }
        [ReqProp]
        public string SpecialtyCode { get; set; }
    }

    [Serializable]
    public class cAdmitXML
    {
        public DateTime? EventDate { get; set; }
        /// <summary>
        /// Not nullable, so unset means DefaultSetting, which ConvertEventSettingToXML writes as
        /// "".
        /// </summary>
        public eEventSetting Setting { get; set; }
        public string ProcedureCode { get; set; }
        public int? ManualAdjudicationThreshold { get; set; }
        public bool? MATOverride { get; set; }
        public bool? SurgProcUsed { get; set; }
    }

    [Serializable]
    public class cPriorAuthorizationXML
    {
        public string ApprovalCode { get; set; }
    }

    [Serializable]
    public class cPatientXML
    {
        [ReqProp]
        public string PatientId { get; set; }
        /// <summary>
        /// Nullable despite ReqProp. Null is the unset state, and ConvertDTToXML writes it as "".
        /// </summary>
        [ReqProp]
        public DateTime? DOB { get; set; }
        [ReqProp]
        public eGender? Gender { get; set; }
        public cPatInfoXML PatInfo { get; set; }
    }

    [Serializable]
    public class cSubscriberXML
    {
        public string SubscriberId { get; set; }
        public string SubscriberName { get; set; }
        public string PolicyName { get; set; }
    }

    [Serializable]
    public class cPatInsRelationshipXML
    {
        public string SubscriberId { get; set; }
        public string RelationshipCode { get; set; }
        public string RelationshipDescription { get; set; }
    }

    [Serializable]
    public class cHealthServiceXML
    {

    }

    [Serializable]
    public class cHealthServicePackageXML
    {

    }

    /// <summary>
    /// Derives from cHealthServiceXML, so an instance can be placed in the HealthService array.
    /// </summary>
    [Serializable]
    public class cNormalDeliveryPackageXML : cHealthServiceXML
    {

	}

    [Serializable]
    public class cDrugPackageXML
    {

    }

    [Serializable]
    public class cEyeTestPackageXML
    {

    }

    [Serializable]
    public class cCheckUpPackageXML
    {

    }

    [Serializable]
    public class cConsultancyPackageXML
    {

    }

    [Serializable]
    public class cScreeningReferralXML
    {
        public string OpReferralCode { get; set; }
        public cReferringHCPhysicianXML ReferringHCPhysician { get; set; }
        public cReferringOrganisationXML ReferringOrganisation { get; set; }
    }

    [Serializable]
    public class cReferringHCPhysicianXML
    {
        public cReferringHCPNameXML ReferringHCPName { get; set; }
        public cSpecialityXML Speciality { get; set; }
    }

    [Serializable]
    public class cReferringOrganisationXML
    {
        public string ReferringOrgName { get; set; }
        public string OperatorId { get; set; }
    }

    [Serializable]
    public class cLaboratoryXML
    {
        public DateTime? Date { get; set; }
        public string Test { get; set; }
        public bool? Notification { get; set; }
        public int? Quantity { get; set; }
        public string MultiJointType { get; set; }
        
        public string Time { get; set; }
        
        public cLaboratoryResultXML[] LaboratoryResult { get; set; }
    }

    [Serializable]
    public class cProductOrServiceXML
    {
        //Benefit Code and Description. Maximum Length: 20. Dataype: Free Text. 
        public string BenefitCode { get; set; }
        public string BenefitDesc { get; set; }
    }

    [Serializable]
    public class cInvoiceXML
    {
        public DateTime? InvoiceDate { get; set; }
        public decimal? InvoiceNo { get; set; }
        /// <summary>
        /// Nullable, but ConvertVATIndicatorToXML takes a non-nullable value, so null must be
        /// handled before converting.
        /// </summary>
        public eVATIndicator? VATIndicator { get; set; }

        public cInvoiceLineXML[] InvoiceLine { get; set; }
    }

    [Serializable]
    public class cPatInfoXML
    {
        public cLifestyleXML LifeStyle { get; set; }
    }

    [Serializable]
    public class cACCIDENTINFO
    {
        public DateTime? AccDate { get; set; }
        public string AccPlace { get; set; }
    }
    #endregion [ cSubmitClaimPayloadXML ]

    #region [ cSubmitClaimPayloadXML - support]

    [Serializable]
    public class cReferringHCPNameXML
    {
        public string Title { get; set; }
        public string Family { get; set; }
        public string First { get; set; }
        public string Middle { get; set; }
    }

    [Serializable]
    public class cSpecialityXML
    {
        public string SpltyCde { get; set; }
        public string LocalItem { get; set; }
    }

    [Serializable]
    public class cLaboratoryResultXML
    {
        public string Result { get; set; }
        public string Range { get; set; }
        public string Units { get; set; }
        public string ResultAbnormalFlag { get; set; }
    }

    [Serializable]
    public class cInvoiceLineXML
    {
        //Numeric, up to 3 and one decimal place (NNN.N)
        public decimal? VATRate { get; set; }
        public decimal? VATValue { get; set; }
        public string InvoiceLineDesc { get; set; }
        /// <summary>
        /// decimal keeps any scale, so the 6-digit, 2-decimal limit below is not enforced here. For
        /// example, 123456.78 fits and 1234567.8 does not.
        /// </summary>
        public decimal? InvoiceLineAmount { get; set; }
        // numeric, up to 6 and 2 decimal places
    }

    [Serializable]
    public class cLifestyleXML
    {
        public cSmokingXML Smoking { get; set; }
    }

    [Serializable]
    public class cSmokingXML
    {
        public int? SmkHCWYN { get; set; }
        public int? IssueInvYN { get; set; }
        public int? HICReservedSpace { get; set; }
        public int? SmkLCAdviceYN { get; set; }
    }

    #endregion [ cSubmitClaimPayloadXML - support]

    #endregion [ HCR Specific ]

    public static class cUtils
    {
        /// <summary>
        /// Null gives "". Otherwise the output is 8 digits (yyyyMMdd), 12 with IncludeTime, and 14
        /// with both flags.
        /// </summary>
        public static string ConvertDTToXML(DateTime? dt, bool IncludeTime = false, bool IncludeSeconds = false)
        {
            //In order to prevent several time conversion failures
            //we will [well should] avoid time, if possible
            if (dt == null) return ("");

            //Additionally, for safety and legacy reasons we will keep the patterns here
            string dtPattern = "yyyyMMdd" +
                (IncludeTime ? "HHmm" : "") +
                (IncludeSeconds ? "ss" : "");

            return dt.Value.ToString(dtPattern);
        }

        /// <summary>
        /// Null, DefaultSetting and any undefined value all give "".
        /// </summary>
        public static string ConvertEventSettingToXML(eEventSetting? Setting)
        {
            if (Setting == null) return ("");
            if (Setting.HasValue)
            {
                switch (Setting)
                {
                    case eEventSetting.Daycase: return "D";
                    case eEventSetting.InPatient: return "I";
                    case eEventSetting.OutPatient: return "O";
                    case eEventSetting.NursingHome: return "N";
                    case eEventSetting.ConsultingRoom: return "V";
                    case eEventSetting.Home: return "H";
                    case eEventSetting.Other: return "X";
                }
            }
            return ("");
        }

        /// <summary>
        /// Only the three defined sources map; any other value gives "".
        /// </summary>
        public static string ConvertSourceToXML(eClaimSource sourceType)
        {
            switch (sourceType)
            {
                case eClaimSource.Consultant: return "C";
                case eClaimSource.Hospital: return "H";
                case eClaimSource.ScreeningCentre: return "S";
                default: return "";
            }
        }

        /// <summary>
        /// Switches on the int value. Only 1, 3, 5 and 7 map; 0 (the default) and any other value
        /// give "".
        /// </summary>
        public static string ConvertDestinationToXML(eClaimDestinations Dest)
        {
            switch ((int)Dest)
            {
                case (int)eClaimDestinations.NoThirdParty: return "X";
                case (int)eClaimDestinations.OnlyHellenic: return "N";
                case (int)eClaimDestinations.OnlyPayorInsurer: return "E";
                case (int)eClaimDestinations.PayorInsurerAndHellenic: return "B";
                default: return "";
            }
        }

        /// <summary>
        /// Three states: null gives U, false gives N, true gives Y.
        /// </summary>
        public static string ConvertBoolToXML(bool? b)
        {
            if (b == null) return "U";
            if (!(bool)b) return "N";
            return "Y";
        }

        public static string ConvertVATIndicatorToXML(eVATIndicator vi)
        {
            switch (vi)
            {
                case eVATIndicator.Exempt: return "E";
                case eVATIndicator.StandardRate: return "N";
                case eVATIndicator.ZeroRated: return "Z";
                default: return "";
            }
        }

        /// <summary>
        /// Only the two defined codes map; anything else gives "".
        /// </summary>
        public static string ConvertProcedureCodeToXML(eAdmitProcedureCode proc_code)
        {
            switch(proc_code)
            {
		        case eAdmitProcedureCode.ADMIT: return "9BUPP";
		        case eAdmitProcedureCode.CCSD: return "CCSD";
            } 
            return "";
        }

        /// <summary>
        /// A null code throws NullReferenceException, because GetInsurerFromString upper-cases it
        /// outside its try block. An unknown code gives "".
        /// </summary>
        public static string GetInsurerDesc(string InsurerCode)
        {
            return GetInsurerDesc(GetInsurerFromString(InsurerCode));
        }

        /// <summary>
        /// Any unlisted value, including Invalid, gives "".
        /// </summary>
        public static string GetInsurerDesc(eInsurer Insurer)
        {
	        switch(Insurer)
	        {
		        case eInsurer.BUP: return "BUPA";
		        case eInsurer.BUI: return "BUPA International";
		        case eInsurer.NUH: return "Aviva";
		        case eInsurer.PPP: return "AXA PPP";
		        case eInsurer.EFS: return "Exeter Family Friendly";
		        case eInsurer.CIG: return "Cigna";
		        case eInsurer.SLH: return "Vitality Health";
		        case eInsurer.HHS: return "Helix Healthcare";
		        case eInsurer.WPA: return "Western Provident Association";
		        case eInsurer.AWC: return "Allianz Worldwide Care";
	        }
	        return "";
        }

        /// <summary>
        /// Upper-casing first makes the match case-insensitive. Enum.Parse also accepts numeric
        /// text: "164" gives BUP, and an unlisted number such as "999" gives a value outside the
        /// named members rather than Invalid. All other parse failures give Invalid.
        /// </summary>
        public static eInsurer GetInsurerFromString(string InsurerCode)
        {
            eInsurer ins = eInsurer.Invalid;
            InsurerCode = InsurerCode.ToUpper();

            try
            {
                ins = (eInsurer)(Enum.Parse(typeof(eInsurer), InsurerCode));
            }
            catch (Exception)
            { }
            return ins;
        }

        /// <summary>
        /// Input must be a single well-formed element with no declaration of its own, because one
        /// is prepended here; otherwise LoadXml throws XmlException. Null input throws at Trim.
        /// Returns indented text (two spaces, CRLF line breaks) with the declaration removed.
        /// </summary>
        public static string BeautifyXML(string xml)
        {
            xml = cConstantsSupport.c_HCXMLHeader + xml.Trim();
            // Only " & " is escaped; text such as "A&B" still makes LoadXml fail.
            xml = xml.Replace(" & ", " &amp; ");

            XmlDocument doc = new XmlDocument();
            // With no resolver, an external DTD named in a DOCTYPE is not fetched during load.
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = System.Text.Encoding.UTF8;
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.NewLineChars = "\r\n";
            settings.NewLineHandling = NewLineHandling.Replace;            

            // A writer over a StringBuilder is UTF-16 whatever settings.Encoding says, so the
            // declaration it writes reads utf-16. The replacements below turn that back into UTF-8
            // text.
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                doc.Save(writer);
            }

            // The empty internal subset "[]" is removed from the DOCTYPE. After the encoding
            // rewrite, the declaration equals c_HCXMLHeader character for character, so Remove(0,
            // length) strips exactly that declaration.
            return sb.ToString().
                Replace("\"PMIClaimMsg.dtd\"[]>", "\"PMIClaimMsg.dtd\">").
                Replace("\"utf-16\"", "\"UTF-8\"").
                Replace("\"UTF-16\"", "\"UTF-8\"").
                Remove(0, cConstantsSupport.c_HCXMLHeader.Length).Trim();
        }
    }

    public static class cXMLHelper<T> where T : class, new()
    {
        /// <summary>
        /// Null or empty text gives a new T instead of an exception. Malformed XML makes
        /// Deserialize throw InvalidOperationException.
        /// </summary>
        public static T CreateFromString(string Source)
        {
            if (Source == null || Source == string.Empty) return System.Activator.CreateInstance<T>();

            System.IO.StringReader sr = new System.IO.StringReader(Source);
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

            return (T)xs.Deserialize(sr);
        }

        /// <summary>
        /// A StringWriter reports UTF-16, so the declaration in the output says utf-16. No UTF-8
        /// rewrite is applied here.
        /// </summary>
        public static string GetAsString(T Instance)
        {
            StringBuilder sb = new StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(sb);
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

            xs.Serialize(sw, Instance);

            return sb.ToString();
        }
    }
}

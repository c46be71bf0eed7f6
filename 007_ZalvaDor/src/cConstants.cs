namespace ZalvaDor
{
    /// <summary>
    /// Values match c_Insurers. GetInsurerFromString parses member names, so renaming a member
    /// changes which codes are accepted.
    /// </summary>
    public enum eInsurer
    {
        BUP = 164,
        BUI = 30,
        NUH = 209,
        PPP = 154,
        EFS = 300433,
        CIG = 18,
        SLH = 19,
        HHS = 200261,
        WPA = 225,
        AWC = 315,

        /// <summary>
        /// Returned by GetInsurerFromString when parsing fails.
        /// </summary>
        Invalid = -1
    }

    public enum eClaimMessageTypes
    {
        ACCEPTED,
        PROCESSED,
        APPROVED,
        REJECTED
    }

    /// <summary>
    /// Starts at 1, unlike eAdmitProcedureCode where ADMIT is 0, so casting between the two shifts
    /// the codes.
    /// </summary>
    public enum eProvBenefitCodes
    {
        ADMIT = 1,
        CCSD = 2 //Consultant Clinical Service Day
    }

    /// <summary>
    /// cHCWebService treats any value &gt;= 0 as success. Uninitialised is set locally when no
    /// readable result exists.
    /// </summary>
    public enum eServicesResult
    {
        Uninitialised = -100,
        //
        Processed = 0,
        AcceptedForProcessing = 1,

        ERR_InvalidService = -1,
        ERR_InvalidSite = -2,
        ERR_InvalidUserNameSite = -3,
        ERR_InvalidUserNamePassword = -4,
        ERR_AccessDenied = -5,
        ERR_ServiceUnavailable = -6,
        ERR_InvalidProcessing = -7
    }

    public enum eClaimStatus
    {
        NotAsked = 0,
        Asked = 1,
        Accepted = 2,
        Rejected = 3,
        Paid = 4,
        RejectedPaid = 5,
        Deleted = 6,
        //
        SubmissionError = 100
    }

    public enum eClaimMessage
    {
        Sent = 1,
        Failures = 2,
        Approved = 3,
        Rejected = 4,
        Info = 5
    }

    public enum eClaimSource
    {
        Consultant = 0,
        Hospital = 1,
        ScreeningCentre = 2
    }

    /// <summary>
    /// Only these four odd values have letters in ConvertDestinationToXML.
    /// </summary>
    public enum eClaimDestinations
    {
        NoThirdParty = 1, //X
        OnlyHellenic = 3, //N
        OnlyPayorInsurer = 5, //E
        PayorInsurerAndHellenic = 7 //B
    }

    public enum eVATIndicator
    {
        Exempt = 0, //E
        StandardRate = 1, //N
        ZeroRated = 2 //Z
    }

    /// <summary>
    /// DefaultSetting has no letter; ConvertEventSettingToXML writes it as "".
    /// </summary>
    public enum eEventSetting
    {
        /// <summary>
        /// Unspecified Setting
        /// </summary>
        DefaultSetting = 0,
        /// <summary>
        /// Day Case
        /// </summary>
        Daycase = 1,
        /// <summary>
        /// In Patient
        /// </summary>
        InPatient = 2,
        /// <summary>
        /// Out Patient
        /// </summary>
        OutPatient = 3,
        /// <summary>
        /// Nursing Home
        /// </summary>
        NursingHome = 4,
        /// <summary>
        /// Consulting Room
        /// </summary>
        ConsultingRoom = 5,
        /// <summary>
        /// Home
        /// </summary>
        Home = 6,
        /// <summary>
        /// Other
        /// </summary>
        Other = 7
    }

    /// <summary>
    /// GenerateHCWSRequest writes the member name through ToString, so renaming a member changes
    /// the request text.
    /// </summary>
    public enum eServiceName
    {
        BillStatus,
        InsurerLookup,
        SubmitClaim,
        SubmitInsuranceClaim,
        SubmitAccidentInsuranceClaim,
        ListInsurers
    }

    public enum eGender
    {
        Male,
        Female
    }

    public enum eAdmitProcedureCode
    {
        ADMIT,
        CCSD //Consultant Clinical Service Day
    }

    public static class cConsts
    {
        public const int cPMIPrivateDefaultProvisionalRating = 9999;
        //
        public const int cServiceCallTimeout = 120; // This should be longer as we n)ww receive even more errors messages
        //
    }

    public static class cConstantsSupport
    {
        /// <summary>
        /// BeautifyXML removes exactly this many characters from its output. This text must match
        /// the writer's declaration after the utf-16 to UTF-8 rewrite.
        /// </summary>
        public const string c_HCXMLHeader =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

        /// <summary>
        /// Codes 1–5 and the names match eClaimMessage values and its member names in upper case.
        /// </summary>
        public static string[,] c_ClaimMessageCodes = new string[5, 2]
        {
            { "1",  "SENT" },
            { "2",  "FAILURES" },
            { "3",  "APPROVED" },
            { "4",  "REJECTED" },
            { "5",  "INFO" }
        };

        /// <summary>
        /// Mirrors the eInsurer names and values. The explicit size 10 must equal the row count or
        /// the code will not compile.
        /// </summary>
        public static string[,] c_Insurers = new string[10, 2]
        {
	        { "BUP", "164" },
	        { "BUI", "30"  },
	        { "NUH", "209" },
	        { "PPP", "154" },
	        { "EFS", "300433" },
	        { "CIG", "18" },
	        { "SLH", "19" },
	        { "HHS", "200261" },
	        { "WPA", "225" },
	        { "AWC", "315" }
        };
    }
}

namespace ZalvaDor
{
    // The claim message enums. Their member names are written into the XML as they are (ToString),
    // so only the members the code uses are here.

    /// <summary>PMIClaimMsg Status attribute.</summary>
    public enum eLiveTestAttr
    {
        Live,
        Test
    }

    /// <summary>Claim currency attribute.</summary>
    public enum eCurrency
    {
        GBP
    }

    /// <summary>Cuid IdScope attribute: the claim's Cuid is scoped to the sender, a line's to the claim.</summary>
    public enum eCuidScopeAttr
    {
        Sender,
        Claim
    }

    /// <summary>Diagnosis Scheme attribute.</summary>
    public enum eDiagnosisScheme
    {
        ICD9
    }

    /// <summary>Address_u AddrType attribute; the code sets no member.</summary>
    public enum eAddrType
    {
    }

    /// <summary>Telecom AddrType attribute; the code sets no member.</summary>
    public enum eTelecomAddrType
    {
    }

    /// <summary>Telecom TelecomType attribute; the code sets no member.</summary>
    public enum eTelecomType
    {
    }
}

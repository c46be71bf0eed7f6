/*
 * Holds one claim message as flat public properties, renders it as an XML string and checks it
 * before it is used. Callers fill the properties, starting from the defaults the constructor sets,
 * add service lines through AddServiceItem, then call GenerateXML. GenerateXML concatenates
 * element text in a set order, passes string values through XmlEscape and appends each service
 * item's own XML before the closing tags. CheckIsValid builds the same XML, parses it, then uses
 * reflection to reject any null property marked ReqProp on the claim or on its service items.
 * CopyTo also uses reflection, copying properties by name into another instance and optionally
 * rebuilding its service item list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml;

namespace ZalvaDor
{
	/// <summary>
	/// Each property feeds one element or attribute, and the prefix shows which block GenerateXML
	/// writes it into: Msg for the header, Payor for Payor, PT for Patient and its GP, EV and EV_EP
	/// for EventDetail, IN for InvoiceDetail. Of the attribute markers, only ReqProp is read by
	/// this class, in CheckIsValid, and only a null value fails it.
	/// </summary>
	[Serializable]
	public class cSubmitClaimPayloadXML
	{
		/// <summary>
		/// A non-nullable value type boxes to a non-null object, so the ReqProp check in
		/// CheckIsValid can never fail here. The same holds for MsgIssueDate, CL_SourceAttr,
		/// CL_CUID, CL_CUIDScopeAttr and CL_Insurer.
		/// </summary>
		[ReqProp]
        [HiddenProp]
        public eLiveTestAttr MsgStatusAttr { get; set; }

        /// <summary>
        /// If this is left null, GenerateXML still writes an empty MsgID element, because a null
        /// operand of + becomes an empty string; only CheckIsValid reports it.
        /// </summary>
        [ReqProp]
		[ROProp]
		public string MsgID { get; set; }

		[ReqProp]
		[ROProp]
		public DateTime MsgIssueDate { get; set; }

		[ReqProp]
		[HiddenProp]
		public string MsgSender { get; set; }

		[ReqProp]
		[HiddenProp]
		public string MsgRecipient { get; set; }

		[ReqProp]
		public eClaimSource CL_SourceAttr { get; set; }

		/// <summary>
		/// These nullable claim flags become attributes of Claim only when they have a value, so
		/// null leaves the attribute out rather than writing false.
		/// </summary>
		public bool? CL_PackageDealAttr { get; set; }

		public bool? CL_DoubleInsuranceAttr { get; set; }

		public bool? CL_ThirdPartyAttr { get; set; }

		public eCurrency? CL_CurrencyAttr { get; set; }

		public eClaimDestinations? CL_DestinationAttr { get; set; }

		[ReqProp]
		[ROProp]
		public long CL_CUID { get; set; }

		[ReqProp]
        [HiddenProp]
        public eCuidScopeAttr CL_CUIDScopeAttr { get; set; }

        [ReqProp]
		[ROProp]
		public eInsurer CL_Insurer { get; set; }

		/// <summary>
		/// Written after all service items, together with the ThirdPartyDetails elements, just
		/// before Claim closes, not alongside the other CL_ values.
		/// </summary>
		public char? CL_SignatureIndicator { get; set; }

		/// <summary>
		/// Each non-null detail becomes its own ThirdPartyDetails element, in the order 1, 2, 3; a
		/// null one is skipped without leaving an empty element.
		/// </summary>
		public string CL_ThirdPartyDetails1 { get; set; }

		public string CL_ThirdPartyDetails2 { get; set; }

		public string CL_ThirdPartyDetails3 { get; set; }

		/// <summary>
		/// The whole Payor block is written only when this is non-null; otherwise every other
		/// Payor_ value is ignored.
		/// </summary>
		public string Payor_FamilyName { get; set; }

		public string Payor_GivenName { get; set; }

		public string Payor_MiddleName { get; set; }

		public string Payor_Title { get; set; }

		public string Payor_Qualifications { get; set; }

		public string Payor_JobTitle { get; set; }

		public string Payor_Address1 { get; set; }

		public string Payor_Address2 { get; set; }

		public string Payor_Address3 { get; set; }

		public string Payor_Address4 { get; set; }

		public eAddrType? Payor_AddressType { get; set; }

		/// <summary>
		/// Inside the Payor block, PostCode, Company with CompanyName, and Telecom with
		/// UnstructTelecomNum are always written, so null values give empty elements rather than
		/// missing ones.
		/// </summary>
		public string Payor_Postcode { get; set; }

		public string Payor_CompanyName { get; set; }

		public string Payor_Department { get; set; }

		/// <summary>
		/// These two always go into Telecom attributes; a nullable without a value formats as an
		/// empty string, which gives AddrType='' or TelecomType=''.
		/// </summary>
		public eTelecomAddrType? Payor_TelAddrType { get; set; }

		public eTelecomType? Payor_TelType { get; set; }

		public string Payor_TelUnstrNum { get; set; }

		/// <summary>
		/// Required by CheckIsValid, while GenerateXML writes GivenName only when it is non-null,
		/// so output built without validating may lack GivenName.
		/// </summary>
		[ReqProp]
		public string PT_FamilyName { get; set; }

		[ReqProp]
		public string PT_GivenName { get; set; }

		public string PT_MiddleName { get; set; }

		public string PT_Title { get; set; }

		public string PT_Qualifications { get; set; }

		public string PT_JobTitle { get; set; }

		public string PT_RegistrationNo { get; set; }

		public string PT_GroupNo { get; set; }

		public string PT_InsScheme { get; set; }

		public DateTime? PT_CoverValidTo { get; set; }

		/// <summary>
		/// Written as the enum's numeric value, not its name. GenerateXML omits Sex when this is
		/// null, but CheckIsValid rejects that case.
		/// </summary>
		[ReqProp]
		public eGender? PT_Sex { get; set; }

		/// <summary>
		/// The DateOfBirth element is written through cUtils.ConvertDTToXML even when this is null;
		/// only CheckIsValid rejects the null.
		/// </summary>
		[ReqProp]
		public DateTime? PT_DateOfBirth { get; set; }

		/// <summary>
		/// NHSNumber is placed after the optional GP block, near the end of Patient, not next to
		/// the other patient identifiers.
		/// </summary>
		public int? PT_NHSNumber { get; set; }

		public string PT_ProviderPatientID { get; set; }

		public string PT_Address1 { get; set; }

		public string PT_Address2 { get; set; }

		public string PT_Address3 { get; set; }

		public string PT_Address4 { get; set; }

		public eAddrType? PT_AddressType { get; set; }

		public string PT_Postcode { get; set; }

		/// <summary>
		/// Gates the whole GP block. When it is set, all four GP address lines are written even if
		/// null, as empty UnstructAddressLine elements, unlike the patient and payor addresses,
		/// which drop null lines.
		/// </summary>
		public string PT_GP_UnstructPersonName{ get; set; }

		public string PT_GP_Address1{ get; set; }

		public string PT_GP_Address2{ get; set; }

		public string PT_GP_Address3{ get; set; }

		public string PT_GP_Address4{ get; set; }

		public eAddrType? PT_GP_AddressType{ get; set; }

		public string PT_GP_Postcode { get; set; }

		public string PT_GP_Code { get; set; }

		public string PT_GP_PracticeCode { get; set; }

		[ReqProp]
		public string EV_ControllingSpecialist { get; set; }

		public string EV_ControllingSpecialistSchemeAttr { get; set; }

		/// <summary>
		/// The constructor gives this a default, so the ReqProp check passes unless a caller sets
		/// it back to null.
		/// </summary>
		[ReqProp]
		public eEventSetting? EV_Setting { get; set; }

		public string EV_TreatingHospital { get; set; }

		/// <summary>
		/// When EV_TreatingHospital is set, its Scheme attribute is always written, and it is empty
		/// if this is null.
		/// </summary>
		public string EV_TreatingHospitalSchemeAttr { get; set; }

		public DateTime? EV_AdmissionDate { get; set; }

		public DateTime? EV_DischargeDate { get; set; }

		public string EV_DischargeReason { get; set; }

		public int? EV_InPatientNights { get; set; }

		public string EV_AdmitProcedure { get; set; }

		public eAdmitProcedureCode? EV_AdmitProcedureCode { get; set; }

		public char? EV_BedScale { get; set; }

		public DateTime? EV_FirstAwareDate { get; set; }

		public DateTime? EV_FirstGPVisitDate { get; set; }

		/// <summary>
		/// Three diagnosis slots. Each becomes a Diagnosis element only when its text is non-null,
		/// so the constructor's scheme and primary defaults have no effect until the matching text
		/// is set.
		/// </summary>
		public string EV_Diagnosis1 { get; set; }

		public eDiagnosisScheme? EV_DiagnosisSchemeAttr1 { get; set; }

		public bool? EV_DiagnosisPrimary1 { get; set; }

		public string EV_Diagnosis2 { get; set; }

		public eDiagnosisScheme? EV_DiagnosisSchemeAttr2 { get; set; }

		public bool? EV_DiagnosisPrimary2 { get; set; }

		public string EV_Diagnosis3 { get; set; }

		public eDiagnosisScheme? EV_DiagnosisSchemeAttr3 { get; set; }

		public bool? EV_DiagnosisPrimary3 { get; set; }

		/// <summary>
		/// Gates the EpisodeDetails block: without a value here, every other EV_EP_ value is left
		/// out of the message.
		/// </summary>
		public int? EV_EP_AdmissionMethod { get; set; }

		public string EV_EP_AdmissionSource { get; set; }

		public Int16? EV_EP_PatientClass { get; set; }

		public int? EV_EP_ReferingOrgCode { get; set; }

		/// <summary>
		/// The scheme strings for ReferingOrgCode, ReferingPersonCode, AnaesthetistCode and HRGCode
		/// follow one rule: Scheme is written whenever the code is set, and it is empty if the
		/// scheme is null.
		/// </summary>
		public string EV_EP_ReferingOrgCodeScheme { get; set; }

		public int? EV_EP_ReferingPersonCode { get; set; }

		public string EV_EP_ReferingPersonCodeScheme { get; set; }

		public Int16? EV_EP_IntendedManagement { get; set; }

		public Int16? EV_EP_DischargeDestination { get; set; }

		public string EV_EP_TransferReason { get; set; }
				
		public int? EV_EP_AnaesthetistCode { get; set; }
		
		public string EV_EP_AnaesthetistCodeScheme { get; set; }

        public Int16? EV_EP_ASAScore { get; set; }

        public string EV_EP_HRGCode { get; set; }
		
		public string EV_EP_HRGCodeScheme { get; set; }

        public DateTime? EV_EP_AdmitElecDate { get; set; }
				
		public int? EV_EP_TreatmentFunction { get; set; }
		

        [ReqProp]
		[ROProp]
		public string IN_InvoiceNo { get; set; }

		[ReqProp]
		[ROProp]
		public DateTime? IN_InvoiceDate { get; set; }

		[ReqProp]
		public string IN_PayeeNo { get; set; }

		public string IN_PayeeNoSchemeAttr { get; set; }

		/// <summary>
		/// ClaimAmt is always written from the nullable's ToString, so a null amount gives an empty
		/// element, which CheckIsValid rejects.
		/// </summary>
		[ReqProp]
		[ROProp]
		public decimal? IN_ClaimAmt { get; set; }

		public DateTime? IN_FromDate { get; set; }

		public DateTime? IN_ToDate { get; set; }

		public string IN_InvoiceRef { get; set; }

		public string IN_AuthCode { get; set; }

		[ROProp]
		public decimal? IN_GrossTotal { get; set; }
	
		[ROProp]
		public decimal? IN_DiscountTotal { get; set; }

		[ROProp] 
		public decimal? IN_VATTotal { get; set; }

		[ROProp]
		public decimal? IN_CoPaid { get; set; }
	
		[ROProp]
		public decimal? IN_ExcessPaid { get; set; }

		/// <summary>
		/// This is a public field, not a property, so the reflection loops in CopyTo and
		/// CheckIsValid never see it, and CopyTo copies it separately. Items are rendered in list
		/// order after InvoiceDetail.
		/// </summary>
		public List<cServiceItemXML> ServiceItems = new List<cServiceItemXML>();

		/// <summary>
		/// Seeds defaults so a new instance already writes Status, currency and Destination
		/// attributes and already satisfies several required values.
		/// </summary>
		public cSubmitClaimPayloadXML()
		{
			MsgStatusAttr = eLiveTestAttr.Live;
			// MsgSender gets no default, so it stays null until it is set and CheckIsValid reports
			// it as missing.
			MsgRecipient = "Healthcode";
			
			CL_CurrencyAttr = eCurrency.GBP;
			CL_CUIDScopeAttr = eCuidScopeAttr.Sender;
			CL_DestinationAttr = eClaimDestinations.OnlyPayorInsurer;
			CL_SourceAttr = eClaimSource.Consultant;
			EV_Setting = eEventSetting.ConsultingRoom;
			EV_DiagnosisSchemeAttr1 = eDiagnosisScheme.ICD9;
			// Only the first diagnosis is marked primary by default; slots 2 and 3 get a scheme
			// but no Primary attribute.
			EV_DiagnosisPrimary1 = true;
			EV_DiagnosisSchemeAttr2 = eDiagnosisScheme.ICD9;
			EV_DiagnosisSchemeAttr3 = eDiagnosisScheme.ICD9;
		}

		// Local Functions

		public void AddServiceItem(cServiceItemXML aServiceItem)
		{
			// Appends without a null check; a null item would make GenerateXML and CheckIsValid
			// throw NullReferenceException when they reach it. The order of calls is the order of
			// the items in the message.
			this.ServiceItems.Add(aServiceItem);
		}

		/// <summary>
		/// Returns null for null so callers can concatenate the result directly, since + turns a
		/// null operand into an empty string. SecurityElement.Escape replaces the five XML special
		/// characters, so 'A &amp; B' becomes 'A &amp;amp; B' and a quote inside an attribute value
		/// cannot end it.
		/// </summary>
		private static string XmlEscape(string aValue)
		{
			return (aValue == null) ? null : SecurityElement.Escape(aValue);
		}

		/// <summary>
		/// Every public property is copied, including those marked ROProp or HiddenProp.
		/// OnlyTheseFields, when given, limits the copy to properties whose names it contains,
		/// matched case-sensitively; names that match no property are ignored. Reference-typed
		/// values are assigned, not cloned.
		/// </summary>
		public void CopyTo(cSubmitClaimPayloadXML aDestObj, bool CopyServiceLines = true, List<string> OnlyTheseFields = null)
		{
			PropertyInfo[] props = this.GetType().GetProperties();

			foreach (PropertyInfo Prop in props)
			{
				if (OnlyTheseFields == null || OnlyTheseFields.Contains(Prop.Name))
				{ 
					Object SrcValue = Prop.GetValue(this, null);
					
					// The property is looked up by name on the destination's runtime type.
					aDestObj.GetType().GetProperty(Prop.Name).SetValue(aDestObj, SrcValue, null);
				}
			}

			// Copy ServiceItems

			if (CopyServiceLines)
			{ 
				// Clearing first means the destination ends up with exactly this instance's items,
				// each a fresh cServiceItemXML, so later edits to one list do not reach the other.
				// When CopyServiceLines is false, the destination's items stay as they were.
				aDestObj.ServiceItems.Clear();
				foreach (var SI in this.ServiceItems)
				{
					cServiceItemXML NewSI = new cServiceItemXML();
					aDestObj.ServiceItems.Add(NewSI);
					// The same OnlyTheseFields list filters each service item's properties by
					// name.
					SI.CopyTo(NewSI, OnlyTheseFields);
					
				}
			}
		}

		/// <summary>
		/// Builds the message in this order: header, Claim with its attributes, Cuid, Insurer,
		/// optional Payor, Patient, EventDetail, InvoiceDetail, service items, then the signature
		/// and third-party elements. It does no validation; missing values mostly produce empty
		/// elements.
		/// </summary>
		public string GenerateXML()
		{
			// Generate a properly-formatted claim message and return it as a string
			string XMLString = "<PMIClaimMsg Status='" + this.MsgStatusAttr.ToString() + "'><MsgID>" + XmlEscape(this.MsgID) + "</MsgID><MsgIssueDate>" + cUtils.ConvertDTToXML(this.MsgIssueDate, true) + "</MsgIssueDate><MsgSender>" +
									XmlEscape(this.MsgSender) + "</MsgSender><MsgRecipient>" + XmlEscape(this.MsgRecipient) + "</MsgRecipient>" +
									"<Claim Source='" + cUtils.ConvertSourceToXML(this.CL_SourceAttr) + "'" + ((this.CL_DoubleInsuranceAttr.HasValue) ? " DoubleInsurance='" + cUtils.ConvertBoolToXML(this.CL_DoubleInsuranceAttr) + "'" : "") +
									((this.CL_PackageDealAttr.HasValue) ? " PackageDeal='" + cUtils.ConvertBoolToXML(this.CL_PackageDealAttr) + "'" : "") +
									((this.CL_ThirdPartyAttr.HasValue) ? " ThirdParty='" + cUtils.ConvertBoolToXML(this.CL_ThirdPartyAttr) + "'" : "") +
									((this.CL_CurrencyAttr.HasValue) ? " currency='" + this.CL_CurrencyAttr.Value.ToString() + "'" : "") +
									((this.CL_DestinationAttr.HasValue) ? " Destination='" + cUtils.ConvertDestinationToXML(this.CL_DestinationAttr.Value) + "'" : "") + ">" +
									"<Cuid IdScope='" + this.CL_CUIDScopeAttr.ToString() + "'>" + this.CL_CUID.ToString() + "</Cuid>" +
									// Hack - this shouldn't be necessary, but the DTD requires 'insurer' to be lower-case, and there seems to be no other way to specify that via Powershell
									"<Insurer>" + this.CL_Insurer.ToString().ToLower() + "</Insurer>";





			if (this.Payor_FamilyName != null)
			{ 
					XMLString = XMLString + "<Payor>" +
										"<StructPersonName><FamilyName>" + XmlEscape(this.Payor_FamilyName) + "</FamilyName>" + ((this.Payor_GivenName != null) ? "<GivenName>" + XmlEscape(this.Payor_GivenName) + "</GivenName>" : "") +
										 ((this.Payor_MiddleName != null) ? "<MiddleName>" + XmlEscape(this.Payor_MiddleName) + "</MiddleName>" : "") +
										((this.Payor_Title != null) ? "<Title>" + XmlEscape(this.Payor_Title) + "</Title>" : "") +
										((this.Payor_Qualifications != null) ? "<Qualifications>" + XmlEscape(this.Payor_Qualifications) + "</Qualifications>" : "") +
										((this.Payor_JobTitle != null) ? "<JobTitle>" + XmlEscape(this.Payor_JobTitle) + "</JobTitle>" : "") +
									"</StructPersonName>" +
									"<Address_u" + ((this.Payor_AddressType.HasValue) ? " AddrType='" + this.Payor_AddressType.ToString() + "'" : "") + "><PostCode>"
									+ XmlEscape(this.Payor_Postcode) + "</PostCode><UnstructAddress>" +
										((this.Payor_Address1 != null) ? "<UnstructAddressLine>" + XmlEscape(this.Payor_Address1) + "</UnstructAddressLine>" : "") +
										((this.Payor_Address2 != null) ? "<UnstructAddressLine>" + XmlEscape(this.Payor_Address2) + "</UnstructAddressLine>" : "") +
										((this.Payor_Address3 != null) ? "<UnstructAddressLine>" + XmlEscape(this.Payor_Address3) + "</UnstructAddressLine>" : "") +
										((this.Payor_Address4 != null) ? "<UnstructAddressLine>" + XmlEscape(this.Payor_Address4) + "</UnstructAddressLine>" : "") +
									"</UnstructAddress></Address_u>" +
									"<Company><CompanyName>" + XmlEscape(this.Payor_CompanyName) + "</CompanyName>" + ((this.Payor_Department != null) ? "<Department>" + XmlEscape(this.Payor_Department) + "</Department>" : "") + "</Company>" +
									"<Telecom AddrType='" + this.Payor_TelAddrType.ToString() + "' TelecomType='" + this.Payor_TelType.ToString() + "'><UnstructTelecomNum>" + XmlEscape(this.Payor_TelUnstrNum) + "</UnstructTelecomNum></Telecom>" +
									  "</Payor>";
			}

			// Patient is always written; Cover is always present but is empty when none of its
			// four values is set.
			XMLString = XMLString + "<Patient><StructPersonName><FamilyName>" + XmlEscape(this.PT_FamilyName) + "</FamilyName>" + ((this.PT_GivenName != null) ? "<GivenName>" + XmlEscape(this.PT_GivenName) + "</GivenName>" : "") +
								((this.PT_MiddleName != null) ? "<MiddleName>" + XmlEscape(this.PT_MiddleName) + "</MiddleName>" : "") +
								((this.PT_Title != null) ? "<Title>" + XmlEscape(this.PT_Title) + "</Title>" : "") +
								((this.PT_Qualifications != null) ? "<Qualifications>" + XmlEscape(this.PT_Qualifications) + "</Qualifications>" : "") +
								((this.PT_JobTitle != null) ? "<JobTitle>" + XmlEscape(this.PT_JobTitle) + "</JobTitle>" : "") +
							"</StructPersonName>" +
							"<Cover>" + ((this.PT_RegistrationNo != null) ? "<RegistrationNo>" + XmlEscape(this.PT_RegistrationNo) + "</RegistrationNo>" : "") +
								((this.PT_GroupNo != null) ? "<GroupNo>" + XmlEscape(this.PT_GroupNo) + "</GroupNo>" : "") +
								((this.PT_InsScheme != null) ? "<InsScheme>" + XmlEscape(this.PT_InsScheme) + "</InsScheme>" : "") +
								((this.PT_CoverValidTo.HasValue) ? "<ValidToDate>" + cUtils.ConvertDTToXML(this.PT_CoverValidTo.Value, false) + "</ValidToDate>" : "") +
							"</Cover>" +
							((this.PT_Sex.HasValue) ? "<Sex>" + ((int)this.PT_Sex.Value).ToString() + "</Sex>" : "") +
							"<DateOfBirth>" + cUtils.ConvertDTToXML(this.PT_DateOfBirth, false) + "</DateOfBirth>" +
							"<Address_u" + ((this.PT_AddressType.HasValue) ? " AddrType='" + this.PT_AddressType.ToString() + "'" : "") + "><PostCode>" +
								XmlEscape(this.PT_Postcode) + "</PostCode><UnstructAddress>" +
									((this.PT_Address1 != null) ? "<UnstructAddressLine>" + XmlEscape(this.PT_Address1) + "</UnstructAddressLine>" : "") +
									((this.PT_Address2 != null) ? "<UnstructAddressLine>" + XmlEscape(this.PT_Address2) + "</UnstructAddressLine>" : "") +
									((this.PT_Address3 != null) ? "<UnstructAddressLine>" + XmlEscape(this.PT_Address3) + "</UnstructAddressLine>" : "") +
									((this.PT_Address4 != null) ? "<UnstructAddressLine>" + XmlEscape(this.PT_Address4) + "</UnstructAddressLine>" : "") +
							"</UnstructAddress></Address_u>";


			if (this.PT_GP_UnstructPersonName != null)
			{
					XMLString = XMLString + "<GP>" +
								"<UnstructPersonName>" + XmlEscape(PT_GP_UnstructPersonName) + "</UnstructPersonName>" +
								"<Address_u" + ((this.PT_GP_AddressType.HasValue) ? " AddrType='" + this.PT_GP_AddressType.ToString() + "'" : "") + "><PostCode>" + XmlEscape(PT_GP_Postcode) +
									"</PostCode><UnstructAddress>" +
										"<UnstructAddressLine>" + XmlEscape(this.PT_GP_Address1) + "</UnstructAddressLine>" +
										"<UnstructAddressLine>" + XmlEscape(PT_GP_Address2) + "</UnstructAddressLine>" +
										"<UnstructAddressLine>" + XmlEscape(PT_GP_Address3) + "</UnstructAddressLine>" +
										"<UnstructAddressLine>" + XmlEscape(PT_GP_Address4) + "</UnstructAddressLine>" +
									"</UnstructAddress></Address_u>" +
								((this.PT_GP_Code != null) ? "<GPCode>" + XmlEscape(PT_GP_Code) + "</GPCode>" : "") +
								((this.PT_GP_PracticeCode != null) ? "<GPPracticeCode>" + XmlEscape(this.PT_GP_PracticeCode) + "</GPPracticeCode>" : "") +
							"</GP>";
			}

			// Patient closes only here, after the optional GP block, which places GP inside
			// Patient.
			XMLString = XMLString + ((this.PT_NHSNumber.HasValue) ? "<NHSNumber>" + this.PT_NHSNumber.ToString() + "</NHSNumber>" : "") +
							((this.PT_ProviderPatientID != null) ? "<ProviderPatientID>" + XmlEscape(this.PT_ProviderPatientID) + "</ProviderPatientID>" : "") +
							"</Patient>";

			// ControllingSpecialist and Setting are always written, and the other event values
			// appear only when set. Setting goes through cUtils.ConvertEventSettingToXML even when
			// it is null.
			XMLString = XMLString + "<EventDetail><ControllingSpecialist" + ((this.EV_ControllingSpecialistSchemeAttr != null) ? " Scheme='" + XmlEscape(this.EV_ControllingSpecialistSchemeAttr) + "'" : "") +
								">" + XmlEscape(this.EV_ControllingSpecialist) + "</ControllingSpecialist>" +
							"<Setting>" + cUtils.ConvertEventSettingToXML(this.EV_Setting) + "</Setting>" +
							((this.EV_TreatingHospital != null) ? "<TreatingHospital Scheme='" + XmlEscape(EV_TreatingHospitalSchemeAttr) + "'>" + XmlEscape(EV_TreatingHospital) + "</TreatingHospital>" : "") +
							((this.EV_AdmissionDate.HasValue) ? "<AdmissionDate>" + cUtils.ConvertDTToXML(this.EV_AdmissionDate, true) + "</AdmissionDate>" : "") +
							((this.EV_DischargeDate.HasValue) ? "<DischargeDate>" + cUtils.ConvertDTToXML(this.EV_DischargeDate, true) + "</DischargeDate>" : "") +
							((this.EV_DischargeReason != null) ? "<DischargeReason>" + XmlEscape(this.EV_DischargeReason) + "</DischargeReason>" : "") +
							((this.EV_InPatientNights.HasValue) ? "<InpatientNights>" + this.EV_InPatientNights.ToString() + "</InpatientNights>" : "") +
							((this.EV_AdmitProcedure != null) ? "<AdmitProcedure" + ((this.EV_AdmitProcedureCode.HasValue) ? " Scheme='" + cUtils.ConvertProcedureCodeToXML(this.EV_AdmitProcedureCode.Value) + "'" : "") + ">" + XmlEscape(this.EV_AdmitProcedure) + "</AdmitProcedure>" : "") +
							((this.EV_BedScale.HasValue) ? "<BedScale>" + XmlEscape(this.EV_BedScale.ToString()) + "</BedScale>" : "");

			// 3 Diagnoses go here

			if (this.EV_Diagnosis1 != null)
			{
				// Scheme uses the enum name, so the constructor default gives Scheme='ICD9'.
				XMLString = XMLString + "<Diagnosis" + ((this.EV_DiagnosisSchemeAttr1.HasValue) ? " Scheme='" + this.EV_DiagnosisSchemeAttr1.ToString() + "'" : "") +
						((this.EV_DiagnosisPrimary1.HasValue) ? " Primary='" + cUtils.ConvertBoolToXML(this.EV_DiagnosisPrimary1) + "'" : "") +
						">" + XmlEscape(this.EV_Diagnosis1) + "</Diagnosis>";
			}
			if (this.EV_Diagnosis2 != null)
			{
				XMLString = XMLString + "<Diagnosis" + ((this.EV_DiagnosisSchemeAttr2.HasValue) ? " Scheme='" + this.EV_DiagnosisSchemeAttr2.ToString() + "'" : "") +
					((this.EV_DiagnosisPrimary2.HasValue) ? " Primary='" + cUtils.ConvertBoolToXML(this.EV_DiagnosisPrimary2) + "'" : "") +
					">" + XmlEscape(this.EV_Diagnosis2) + "</Diagnosis>";
			}
			if (this.EV_Diagnosis3 != null)
			{
				XMLString = XMLString + "<Diagnosis" + ((this.EV_DiagnosisSchemeAttr3.HasValue) ? " Scheme='" + this.EV_DiagnosisSchemeAttr3.ToString() + "'" : "") +
					((this.EV_DiagnosisPrimary3.HasValue) ? " Primary='" + cUtils.ConvertBoolToXML(this.EV_DiagnosisPrimary3) + "'" : "") +
					">" + XmlEscape(this.EV_Diagnosis3) + "</Diagnosis>";
			}

			// These dates come after the diagnoses, so any Diagnosis elements sit between BedScale
			// and FirstAwareDate.
			XMLString = XMLString + ((this.EV_FirstAwareDate.HasValue) ? "<FirstAwareDate>" + cUtils.ConvertDTToXML(this.EV_FirstAwareDate, false) + "</FirstAwareDate>" : "") +
								((this.EV_FirstGPVisitDate.HasValue) ? "<FirstGPvisitDate>" + cUtils.ConvertDTToXML(this.EV_FirstGPVisitDate, false) + "</FirstGPvisitDate>" : "");

			if (this.EV_EP_AdmissionMethod.HasValue )
			{
					// Each child is written only when set, in this order. Numeric codes go through
					// ToString without escaping.
					XMLString = XMLString + "<EpisodeDetails>" +
								((this.EV_EP_AdmissionMethod.HasValue) ? "<AdmissionMethod>" + this.EV_EP_AdmissionMethod.ToString() + "</AdmissionMethod>" : "") +
								((this.EV_EP_AdmissionSource != null) ? "<AdmissionSource>" + XmlEscape(this.EV_EP_AdmissionSource) + "</AdmissionSource>" : "") +
								((this.EV_EP_PatientClass.HasValue) ? "<PatientClass>" + this.EV_EP_PatientClass.ToString() + "</PatientClass>" : "") +
								((this.EV_EP_ReferingOrgCode.HasValue) ? "<ReferingOrgCode Scheme='" + XmlEscape(EV_EP_ReferingOrgCodeScheme) + "'>" + this.EV_EP_ReferingOrgCode.ToString() + "</ReferingOrgCode>" : "") +
								((this.EV_EP_ReferingPersonCode.HasValue) ? "<ReferingPersonCode Scheme='" + XmlEscape(EV_EP_ReferingPersonCodeScheme) + "'>" + this.EV_EP_ReferingPersonCode.ToString() + "</ReferingPersonCode>" : "") +
								((this.EV_EP_IntendedManagement.HasValue) ? "<IntendedManagement>" + this.EV_EP_IntendedManagement.ToString() + "</IntendedManagement>" : "") +
								((this.EV_EP_DischargeDestination.HasValue) ? "<DischargeDestination>" + this.EV_EP_DischargeDestination.ToString() + "</DischargeDestination>" : "") +
								((this.EV_EP_TransferReason != null) ? "<TransferReason>" + XmlEscape(this.EV_EP_TransferReason) + "</TransferReason>" : "") +
								((this.EV_EP_AnaesthetistCode.HasValue) ? "<AnaesthetistCode Scheme='" + XmlEscape(EV_EP_AnaesthetistCodeScheme) + "'>" + this.EV_EP_AnaesthetistCode.ToString() + "</AnaesthetistCode>" : "") +
								((this.EV_EP_ASAScore.HasValue) ? "<ASAScore>" + this.EV_EP_ASAScore.ToString() + "</ASAScore>" : "") +
								((this.EV_EP_HRGCode != null) ? "<HRGCode Scheme='" + XmlEscape(EV_EP_HRGCodeScheme) + "'>" + XmlEscape(this.EV_EP_HRGCode) + "</HRGCode>" : "") +
								((this.EV_EP_AdmitElecDate.HasValue) ? "<AdmitElecDate>" + cUtils.ConvertDTToXML(this.EV_EP_AdmitElecDate.Value, false, false) + "</AdmitElecDate>" : "") +
								((this.EV_EP_TreatmentFunction.HasValue) ? "<TreatmentFunction>" + this.EV_EP_TreatmentFunction.ToString() + "</TreatmentFunction>" : "") +
							"</EpisodeDetails>";
			}

			// EventDetail closes only after the optional EpisodeDetails block.
			XMLString = XMLString + "</EventDetail>";


			// InvoiceNo, InvoiceDate, PayeeNo and ClaimAmt are always written; the remaining
			// invoice values appear only when set.
			XMLString = XMLString + "<InvoiceDetail><InvoiceNo>" + XmlEscape(this.IN_InvoiceNo) + "</InvoiceNo><InvoiceDate>" + cUtils.ConvertDTToXML(IN_InvoiceDate, false) +
									 "</InvoiceDate><PayeeNo" + ((this.IN_PayeeNoSchemeAttr != null) ? " Scheme='" + XmlEscape(this.IN_PayeeNoSchemeAttr) + "'" : "") + ">" + XmlEscape(this.IN_PayeeNo) +
									 "</PayeeNo><ClaimAmt>" + this.IN_ClaimAmt.ToString() + "</ClaimAmt>" +
									 ((this.IN_FromDate.HasValue) ? "<FromDate>" + cUtils.ConvertDTToXML(this.IN_FromDate, false) + "</FromDate>" : "") +
									((this.IN_ToDate.HasValue) ? "<ToDate>" + cUtils.ConvertDTToXML(this.IN_ToDate, false) + "</ToDate>" : "") +
									((this.IN_InvoiceRef != null) ? "<InvoiceRef>" + XmlEscape(this.IN_InvoiceRef) + "</InvoiceRef>" : "") +
									((this.IN_AuthCode != null) ? "<AuthCode>" + XmlEscape(this.IN_AuthCode) + "</AuthCode>" : "") +
									((this.IN_GrossTotal.HasValue) ? "<GrossTotal>" + this.IN_GrossTotal.ToString() + "</GrossTotal>" : "") +
									((this.IN_DiscountTotal.HasValue) ? "<DiscountTotal>" + this.IN_DiscountTotal.ToString() + "</DiscountTotal>" : "") +
									((this.IN_VATTotal.HasValue) ? "<VATtotal>" + this.IN_VATTotal.ToString() + "</VATtotal>" : "") +
									((this.IN_CoPaid.HasValue) ? "<CoPaid>" + this.IN_CoPaid.ToString() + "</CoPaid>" : "") +
									((this.IN_ExcessPaid.HasValue) ? "<ExcessPaid>" + this.IN_ExcessPaid.ToString() + "</ExcessPaid>" : "") +
									"</InvoiceDetail>";

			foreach (cServiceItemXML si in this.ServiceItems)
			{
				// Each item contributes its own fragment, and cServiceItemXML.GenerateXML decides
				// what that fragment contains.
				XMLString = XMLString + si.GenerateXML();
			}

			if (this.CL_SignatureIndicator.HasValue)
			{
				XMLString = XMLString + "<SignatureIndicator>" + XmlEscape(this.CL_SignatureIndicator.ToString()) + "</SignatureIndicator>";
			}
			if (this.CL_ThirdPartyDetails1 != null)
			{
				XMLString = XMLString + "<ThirdPartyDetails>" + XmlEscape(this.CL_ThirdPartyDetails1) + "</ThirdPartyDetails>";
			}
			if (this.CL_ThirdPartyDetails2 != null)
			{
				XMLString = XMLString + "<ThirdPartyDetails>" + XmlEscape(this.CL_ThirdPartyDetails2) + "</ThirdPartyDetails>";
			}
			if (this.CL_ThirdPartyDetails3 != null)
			{
				XMLString = XMLString + "<ThirdPartyDetails>" + XmlEscape(this.CL_ThirdPartyDetails3) + "</ThirdPartyDetails>";
			}

			XMLString = XMLString + "</Claim></PMIClaimMsg>";

			// The assembled string is passed to cUtils.BeautifyXML, and that result is what
			// callers and CheckIsValid receive.
			return cUtils.BeautifyXML(XMLString);
		}

		/// <summary>
		/// Runs its checks in a fixed order and stops at the first failure, leaving one message in
		/// ErrorMsg: parsing the generated XML, required claim properties, at least one service
		/// item, then for each item the code rule and its required properties. ErrorMsg stays empty
		/// when it returns true.
		/// </summary>
		public bool CheckIsValid(out string ErrorMsg)
		{
			ErrorMsg = "";

			// The whole message is built before the try block. Anything GenerateXML throws
			// escapes this method instead of becoming ErrorMsg.
			string XMLString = this.GenerateXML();

			// Check that the generated XML can be parsed
			XMLString = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><!DOCTYPE PMIClaimMsg SYSTEM \"PMIClaimMsg.dtd\">" + XMLString;
			

			var DocumentXML = new XmlDocument();
			// With no resolver, the external DTD named in the DOCTYPE is not fetched, so LoadXml
			// checks that the markup parses, not that it matches that DTD.
			DocumentXML.XmlResolver = null;

			try
			{
				DocumentXML.LoadXml(XMLString);
			}
			catch (Exception Err)
			{
				// The parser's message is passed back as it is, so the caller sees parse error
				// text rather than a property name.
				ErrorMsg = Err.Message;
				return false;
			}

			var aObj = this;

			// Only null counts as missing: an empty string passes. For example, a new instance
			// with PT_Sex left null fails here with "'PT_Sex' must have a value", unless another
			// null required property is reached first.
			var props = new List<PropertyInfo>(aObj.GetType().GetProperties());
			foreach (PropertyInfo prop in props)
			{
				if (prop.GetCustomAttributes(typeof(ReqProp), true).Length > 0)
				{
					if (prop.GetValue(aObj, null) == null)
					{
						ErrorMsg = "'" + prop.Name + "' must have a value";
						return false;
					}
				}
			}

			// Check that there is at least one Service Item, and each has the needed fields completed
			if (this.ServiceItems.Count == 0)
			{
				// This runs after the claim's own properties are checked, so a claim missing both
				// a required property and its items reports the property.
				ErrorMsg = "At least one 'ServiceItem' is required";
				return false;
			}

			foreach (cServiceItemXML si in this.ServiceItems)
			{
				// Either code is enough. This runs before the item's ReqProp properties are
				// checked, so an item lacking both codes reports this message first.
				if ((si.SI_IndStdCode == null) && (si.SI_ServiceCode == null))
				{
					ErrorMsg = "Either 'ServiceItem.IndStdCode' or 'ServiceItem.ServiceCode' must be specified";
					return false;
				}

				var aObjSI = si;

				// Properties come from the declared cServiceItemXML type, not from each item's
				// runtime type.
				var propsSI = new List<PropertyInfo>(typeof(cServiceItemXML).GetProperties());
				foreach (PropertyInfo prop in propsSI)
				{
					if (prop.GetCustomAttributes(typeof(ReqProp), true).Length > 0)
					{
						if (prop.GetValue(aObjSI, null) == null)
						{
							// The message names the item property but not which item in the list
							// failed.
							ErrorMsg = "'ServiceItem." + prop.Name + "' must have a value";
							return false;
						}
					}
				}
			}


			return true;
		}

	}
}

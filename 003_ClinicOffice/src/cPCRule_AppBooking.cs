/*
 * Defines a patient-contact rule that runs for newly booked appointments and sends messages to the
 * patient and, for some patient types, to a guardian or first contact. The public fields are the
 * rule's settings, shown through HTMLAttribute captions whose [VALUE] placeholders display the
 * field value. CreateFromPcrule copies a stored record into a new instance and loads the two
 * contact setups from the record's parameter fields. GenerateTable describes only the settings
 * that differ from their defaults, and ProcessRow handles one matched appointment row: it loads
 * the patient, appointment, type and clinic, merges template text, writes a transaction log record
 * and queues outbox messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    ///////////////////////////////////////////////////////////////////////////
    #region OVERRIDE_CLASS_cPCRule_AppBooking ...
    [Serializable]
    public class cPCRule_AppBooking : cPCRuleBase
    {
        /// <summary>
        /// The link text lists every choice from 0 to 15 days, and the value is kept as a string.
        /// GenerateTable adds a TOLERANCE row whenever it is not empty, so the default "0" is also
        /// shown.
        /// </summary>
        [HTMLAttribute(0, "Trigger this rule when an appointment is created (with a tolerance of <a href='menu-Tolerance-0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15'>[VALUE]</a> days)", 0)]
        public string Tolerance = "0";

        /// <summary>
        /// The blank entries carry no caption text and only keep their place in the ordered list of
        /// attributes.
        /// </summary>
        [HTMLAttribute(1, "")]
        public string blank1 = "";

        /// <summary>
        /// Every filter default below must match the literal that GenerateTable compares against,
        /// or the description table will list a filter the user never set.
        /// </summary>
        [HTMLAttribute(2, "Only for appointments at the following clinics : <a href='clinic_ids'>[VALUE]</a>", 1)]
        public string clinic_ids = clsType.NEW_TYPE_SELECT_ALL_CLINIC.ToString();

        /// <summary>
        /// GenerateTable compares these strings exactly, so "4,3,2,1" counts as a changed selection
        /// even though it names the same four statuses.
        /// </summary>
        [HTMLAttribute(3, "Only for appointments with the following status : <a href='appstatus_ids'>[VALUE]</a>", 1)]
        public string appstatus_ids = "1,2,3,4";


        [HTMLAttribute(4, "Only for appointments of the following types : <a href='apptype_ids'>[VALUE]</a>", 1)]
        public string apptype_ids = clsType.NEW_TYPE_SELECT_ALL_TYPES.ToString();

        
        /// <summary>
        /// GenerateTable treats "0" as no staff filter and adds no description row for it; the same
        /// holds for the other "0" defaults below.
        /// </summary>
        [HTMLAttribute(5, "Only for appointments with the following staff : <a href='staff_ids'>[VALUE]</a>", 1)]
        public string staff_ids = "0";

        
        [HTMLAttribute(6, "Only for appointments in the following rooms : <a href='room_ids'>[VALUE]</a>", 1)]
        public string room_ids = "0";

        
        [HTMLAttribute(7, "Only for appointments with the following flags : <a href='app_flag_ids'>[VALUE]</a>", 1)]
        public string app_flag_ids = "1,2,3,4,5,6,7,8,9,10";

        
        /// <summary>
        /// The menu offers an empty first choice, and GenerateTable adds a SETTING row only when
        /// one of the two named options is chosen.
        /// </summary>
        [HTMLAttribute(8, "For Zoom appointments : <a href='menu-ZoomSetting-,Only send if linked to Zoom,Only send if NOT linked to Zoom'>[VALUE]</a>", 1)]
        public string ZoomSetting = "";
        

    


        [HTMLAttribute(9, "")]
        public string blank2 = "";

        /// <summary>
        /// Unlike the string settings, this flag is not mentioned in the description table that
        /// GenerateTable builds.
        /// </summary>
        [HTMLAttribute(10, "Send even if the appointment is in the past : <a href='send_if_appt_is_passed'>[VALUE]</a>", 1)]
        public bool send_if_appt_is_passed = true;

        [HTMLAttribute(11, "")]
        public string blank3 = "";


        /// <summary>
        /// Each of the five patient filters from here on sets pat_criteria_exists in GenerateTable
        /// when it differs from its default.
        /// </summary>
        [HTMLAttribute(12, "Only for patients with the following status : <a href='patstatus_ids'>[VALUE]</a>", 1)]
        public string patstatus_ids = clsType.NEW_TYPE_SELECT_ALL_PAT_STATUSES.ToString();

        [HTMLAttribute(13, "Only for patients in the following categories : <a href='patcat_ids'>[VALUE]</a>", 1)]
        public string patcat_ids = clsType.NEW_TYPE_SELECT_ALL_PAT_CATS.ToString();

        [HTMLAttribute(14, "Only for patients assigned to the following staff : <a href='pat_staff_ids'>[VALUE]</a>", 1)]
        public string pat_staff_ids = "0";

        [HTMLAttribute(15, "Only for patients who have the following flags : <a href='per_flag_ids'>[VALUE]</a>", 1)]
        public string per_flag_ids = "0";

        [HTMLAttribute(16, "Exclude patients who have the following flags : <a href='per_ex_flag_ids'>[VALUE]</a>", 1)]
        public string per_ex_flag_ids = "0";


        [HTMLAttribute(17, "")]
        public string blank4 = "";


        /// <summary>
        /// The two contact links are not edited through the base menu handling; HandleHTMLLink
        /// routes them to their own editors, which change m_contactInfo and m_practitionerInfo.
        /// </summary>
        [HTMLAttribute(18, "<b>Contact the patient : <a href='ContactPatient'>[Click here to setup]</a></b>")]
        public string ContactPatient = "";

        [HTMLAttribute(19, "<b>Contact the practitioner : <a href='ContactPractitioner'>[Click here to setup]</a></b>")]
        public string ContactPractitioner = "";


        // ---------------------------------------
        cContactPatientInfo m_contactInfo;
        /// <summary>
        /// Both contact setups stay unset after the public constructor and are filled in only by
        /// CreateFromPcrule or the edit dialogs. GenerateTable and ProcessRow call methods on them
        /// directly.
        /// </summary>
        cContactPatientInfo m_practitionerInfo;

        ///////////////////////////////////////////////////////////////////////////
        public cPCRule_AppBooking() : base()
        {
        }
        ///////////////////////////////////////////////////////////////////////////
        public static cPCRule_AppBooking CreateFromPcrule(cPcrule aPcrule)
        {
            // The instance is built here so that the base populate step and the two contact loads
            // all act on the same object before it is returned.
            var obj = new cPCRule_AppBooking();
            cPCRuleBase.PopulateFromDBRecord(obj, aPcrule);

            // pr_parameter and pr_parameter_BINARY are passed by ref, so the loader can update the
            // record's fields. The practitioner load in the next step reads them after this call.
            obj.m_contactInfo = new cCOTransLogHelper(myGlobals.g_CurrentLanguageIndex).LoadContactPatientsInfo(ref aPcrule.pr_parameter, ref aPcrule.pr_parameter_BINARY);
            obj.m_practitionerInfo = new cCOTransLogHelper(myGlobals.g_CurrentLanguageIndex).LoadContactPractitionerInfo(ref aPcrule.pr_parameter, ref aPcrule.pr_parameter_BINARY);

            // Return
            return obj;
        }
        ///////////////////////////////////////////////////////////////////////////
        public override void HandleHTMLLink(string href)
        {
            // The edit dialog changes the info object through ref first. The grid is then
            // refreshed, its data source saved and the row updated so the new setup appears. The
            // return keeps base.HandleHTMLLink from also seeing this href.
            if (href == "ContactPatient")
            {
                cCOTransLogHelper.Edit_ContactPatientsInfo(ref m_contactInfo, this.rule_name);
                gridViewRules.RefreshData();
                gridControl_save_RefreshDataSource();
                updateRow();
                return;
            }

            // This block follows the same order for the practitioner setup, which ProcessRow uses
            // when it sends to a guardian or contact.
            if (href == "ContactPractitioner")
            {
                cCOTransLogHelper.Edit_ContactPractitionerInfo(ref m_practitionerInfo, this.rule_name);
                gridViewRules.RefreshData();
                gridControl_save_RefreshDataSource();
                updateRow();
                return;
            }

            // Every other href, including the filter links named after fields, is left to the base
            // class.
            base.HandleHTMLLink(href);
        }

        ///////////////////////////////////////////////////////////////////////////
        public override System.Data.DataTable GenerateTable()
        {
            // The base table is extended with description rows. The number passed with each row
            // rises through the method (20, 21, 40–60, 200, 300, int.MaxValue), and the table is
            // sorted on RuleTable_val1_NUM at the end.
            var dtable = base.GenerateTable();

            if (this.ZoomSetting != "")
                dtable.AddDescriptionRow("SETTING", this.ZoomSetting, 20);

            if (this.Tolerance != "")
                dtable.AddDescriptionRow("TOLERANCE", this.Tolerance, 20);

            dtable.AddDescriptionRow("DESCRIPTION", "The following rule will be performed when new appointments are booked", 21);


            // Server lookups that turn ID lists into names run only for filters that differ from
            // their defaults, so a rule left at defaults makes none of these calls.
            if (clinic_ids != clsType.NEW_TYPE_SELECT_ALL_CLINIC.ToString())
                dtable.AddDescriptionRow("APP CLINIC SELECTION", cSelectionAnalOne.GetClinicStringListFromServer_OfIndexCSV(this.clinic_ids), 40);

            if (apptype_ids != clsType.NEW_TYPE_SELECT_ALL_TYPES.ToString())
                dtable.AddDescriptionRow("APPOINTMENT TYPE SELECTION", cSelectionAnalOne.GetApptTypeStringListServerFromServer_OfIndexCSV(this.apptype_ids), 50);

            if (appstatus_ids != "1,2,3,4")
                dtable.AddDescriptionRow("APPOINTMENT STATUS SELECTION", cSelectionAnalOne.GetApptStatusStringListFromServer_OfIndexCSV(this.appstatus_ids), 51);

            if (staff_ids != "0")
                dtable.AddDescriptionRow("APPOINTMENT PRACTITIONER SELECTION", cSelectionAnalOne.GetStaffStringListFromServer_OfIndexCSV(this.staff_ids), 52);

            if (app_flag_ids != "1,2,3,4,5,6,7,8,9,10")
                dtable.AddDescriptionRow("APPOINTMENT FLAGS SELECTION", cSelectionAnalOne.GetStatusStringListFromServer_OfIndexCSV(this.app_flag_ids), 53);

            if (room_ids != "0")
                dtable.AddDescriptionRow("APPOINTMENT ROOM SELECTION", cSelectionAnalOne.GetRoomStringListFromServer_OfIndexCSV(this.room_ids), 54);


            // This flag records whether any patient filter was changed. For example, if patcat_ids
            // differs from its default it turns true, a category row (56) is added and the "All
            // patients" row (60) is skipped.
            bool pat_criteria_exists = false;
            if (patstatus_ids != clsType.NEW_TYPE_SELECT_ALL_PAT_STATUSES.ToString())
            {
                pat_criteria_exists = true;
                dtable.AddDescriptionRow("PATIENT STATUS SELECTION", cSelectionAnalOne.GetPatStatusStringListFromServer_OfIndexCSV(this.patstatus_ids), 55);
            }
            

            if (patcat_ids != clsType.NEW_TYPE_SELECT_ALL_PAT_CATS.ToString())
            {
                pat_criteria_exists = true;
                dtable.AddDescriptionRow("PATIENT CATEGORY SELECTION", cSelectionAnalOne.GetPatCatStringListFromServer_OfIndexCSV(this.patcat_ids), 56);
            }

            if (pat_staff_ids != "0")
            {
                pat_criteria_exists = true;
                dtable.AddDescriptionRow("PATIENT STAFF SELECTION", cSelectionAnalOne.GetStaffStringListFromServer_OfIndexCSV(this.pat_staff_ids), 57);
            }

            if (per_flag_ids != "0")
            {
                pat_criteria_exists = true;
                dtable.AddDescriptionRow("PATIENT FLAGS SELECTION", cSelectionAnalOne.GetStatusStringListFromServer_OfIndexCSV(this.per_flag_ids), 58);
            }

            if (per_ex_flag_ids != "0")
            {
                pat_criteria_exists = true;
                dtable.AddDescriptionRow("PATIENT EXCLUDE FLAGS SELECTION", cSelectionAnalOne.GetStatusStringListFromServer_OfIndexCSV(this.per_ex_flag_ids), 59);
            }

            if (pat_criteria_exists == false)
            {
                dtable.AddDescriptionRow("PATIENT", "All patients with appointments will be contacted", 60);
            }

            

            // Now add contacting way description

            dtable.AddDescriptionRow("MESSAGE TO PATIENT", "This is how we will contact the patient", 200);
            // m_contactInfo must already be set here, since its description and attachment text
            // are read without a null check. The same applies to m_practitionerInfo a few steps
            // below.
            dtable.AddDescriptionRow(defContactPatientInfo.DESCRIPTION_DISPLAY_TEXT, m_contactInfo.GenerateDescriptionText(true), int.MaxValue);
            dtable.AddDescriptionRow(defContactPatientInfo.TO_ATTACHMENTS_DISPLAY_TEXT, m_contactInfo.GenerateToAttachmentsText(), int.MaxValue);

            dtable.AddDescriptionRow("MESSAGE TO PRACTITIONER(S)", "This is how we will contact the practitioner as well", 300);
            dtable.AddDescriptionRow(defContactPatientInfo.DESCRIPTION_DISPLAY_TEXT, m_practitionerInfo.GenerateDescriptionText(true), int.MaxValue);
            dtable.AddDescriptionRow(defContactPatientInfo.TO_ATTACHMENTS_DISPLAY_TEXT, m_practitionerInfo.GenerateToAttachmentsText(), int.MaxValue);

            // Sorting last places every row added above by its numeric column, whatever order the
            // rows were added in.
            dtable.SortColumn("RuleTable_val1_NUM", defSQL.DEFAULT_ASC);

            return dtable;
        }

        ///////////////////////////////////////////////////////////////////////////
        public override void PrepareForProcessing()
        {
            // The _OrGiveDefault loaders get this rule's own parameter fields by ref, so a rule
            // with no stored contact setup can have defaults written before rows are processed.
            // The info objects they return are not stored here.
            cCOTransLogHelper myTransLogHelper = new cCOTransLogHelper(myGlobals.g_CurrentLanguageIndex);
            myTransLogHelper.LoadContactPatientsInfo_OrGiveDefault(ref this.pr_parameter, ref this.pr_parameter_BINARY);
            myTransLogHelper.LoadContactPractitionerInfo_OrGiveDefault(ref this.pr_parameter, ref this.pr_parameter_BINARY);
        }
        ///////////////////////////////////////////////////////////////////////////
        public override void ProcessRow(frmPCRuleProcess frm, System.Data.DataRow row)
        {
            // The patient comes from the row's per_id with the company join. A patient whose
            // ContactFlag is false ends processing before any appointment, log or outbox work is
            // done.
            var cpat = cPatient.CreateNew_By_PatientID(myGlobals.getInt32(row, "per_id"), eLoadOptions.FullWithCompanyJoin);

            if (cpat.ContactFlag() == false)
                return;

            // The appointment is loaded by aid from the row because its time, flags and ClinicID
            // are read later, not from the row.
            var capp = new cAppointment();
            capp.LoadBy_aid(myGlobals.getInt32(row, "aid"));


            // -------------------------------------------------------------
            var aptyp = new cAppointmentType();
            var array = new List<cDBBase>();
            // The appointment type is matched by the row's booking colour guid. Exactly one match
            // supplies appt_type. Zero or several matches leave it empty, so the type part of the
            // selector is blank instead of a guess.
            array = aptyp.LoadMeBy_bookingColour_guid(row["booking_colour_guid"].ToString());
            if (array.Count == 0)
            {
                aptyp.appt_type = "";
            }
            if (array.Count == 1)
            {
                aptyp = (cAppointmentType)array[0];
            }
            if (array.Count > 1)
            {
                aptyp.appt_type = "";
            }


            // -------------------------------------------------------------
            var thisClin = new cClinic();
            // This clinic, taken from the row's ClinicID, is used only for its name in the
            // selector. The sending clinic below is loaded separately from the appointment's own
            // ClinicID.
            thisClin.LoadBy_ClinicID(myGlobals.getInt32(row, "ClinicID"));

            // -------------------------------------------------------------
            string selector = "";
            // Each call appends one named AppSelector part to the string passed by ref. The
            // combined string becomes the starting text that the merge steps fill in.
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_Date", row["date"].ToString());
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_Time", capp.time);
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_Practitioner", row["practitioner_name"].ToString());
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_Room", row["room_name"].ToString());
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_Clinic", thisClin.clinic_name);
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_ApptType", aptyp.appt_type);
            selector = cDBUtil.DBSelectSQLPart(ref selector, "AppSelector_ApptFlag", capp.Get_FlagListString());


            // -------------------------------------------------------------
            string result = "";
            // Regular patients get the message directly. The merge steps run in order, each taking
            // the previous output, so patient fields are filled before company, link, clinical and
            // next-appointment fields.
            if (cpat.Hlink_PatType == clsType.PATIENT_REGULAR)
            {

                // -------------------------------------------------------------
                string result_filename;
                // false marks this log record as the patient's own. The record is found again
                // through result_filename before the outbox entry is added.
                base.CreateTransLogRec_AndAttachmentFile_AndEmails(cpat, capp.aid, false, out result_filename);


                // -------------------------------------------------------------
                result = cTransLogMergeTemplateFields.MergePatientInformation(cpat, selector);
                result = cTransLogMergeTemplateFields.MergeCompanyInformation(result);
                result = cTransLogMergeTemplateFields.HandleLinkCodeTranslation(result, "http://<LINK_CODE>");
                result = cTransLogMergeTemplateFields.MergeLinkedAllergyCodeInformation(result, row["per_id"].ToString());
                result = cTransLogMergeTemplateFields.MergeLinkedBmiInformation(result, row["per_id"].ToString());
                result = cTransLogMergeTemplateFields.MergeLinkedSmokingInformation(result, row["per_id"].ToString());
                result = cTransLogMergeTemplateFields.MergeLinkedProblemInformation(result, row["per_id"].ToString());
                result = cTransLogMergeTemplateFields.MergeLinkedMedicationInformation(result, row["per_id"].ToString());
                result = cAppointment.MergeFirstNextApptInformation(row["per_id"].ToString(), result);

                



                // -------------------------------------------------------------
                base.ChangeStatus("Sending to patient", cpat.per_id);

                var cClinFrom = new cClinic();
                cClinFrom.LoadBy_ClinicID(capp.ClinicID);

                var transLogRec = new cTransLog();
                // The log is reloaded by filename, and its related boolean values are loaded
                // before the outbox and contact-info sends read it.
                transLogRec.LoadMe_By_LogFilename(result_filename);
                transLogRec._LoadMe_RelatedBooleanValues();

                // Send email / SMS etc
                cOutboxHelper.AddToOutbox(cClinFrom, cpat, transLogRec.log_filename, new string[0]);

                // Send to contact info
                m_contactInfo.SendCommunication_Of_AddressTypeValues(transLogRec, cClinFrom, result);
            }

            // First let's get who is the contact person (guardian).
            cContact contact = null;
            // Child and foster-child patients are reached through a contact. result is cleared
            // because the contact message is merged again from the selector below.
            if (cpat.Hlink_PatType == clsType.PATIENT_CHILD || cpat.Hlink_PatType == clsType.PATIENT_FOSTER_CHILD)
            {
                result = "";

                contact = new cContact();
                // The guardian is tried first. If the loaded contact has no con_per_id,
                // GetFirstContactElseGuardian supplies the fallback.
                contact.LoadBy_ID(cpat.guardian_con_id);

                // Ok what if no guardian? then get first contact
                if (cDBUtil.IsEmpty(contact.con_per_id))
                    contact = cpat.GetFirstContactElseGuardian();
            }

            // If contact already handle that, don't need to handle it again
            // because the following is participant only
            if (cpat.Hlink_PatType == clsType.PATIENT_PARTICIPANT && m_practitionerInfo.participant_only == false)
            {
                // Participants also get a contact message, but only when the practitioner setup's
                // participant_only is false. Otherwise contact stays null and nothing more is
                // sent.
                contact = new cContact();
                contact.LoadBy_ID(cpat.guardian_con_id);

                // If no guardian then first contact
                if (cDBUtil.IsEmpty(contact.con_per_id))
                    contact = cpat.GetFirstContactElseGuardian();
            }

            // Prepare my template for substitution for contact merge fields
            if (contact != null)
            {
                
                // -------------------------------------------------------------
                string result_filename;
                // true marks this log record as the contact copy. The merge starts from the
                // contact's details, then the patient's and then the company's, so contact fields
                // are filled first.
                base.CreateTransLogRec_AndAttachmentFile_AndEmails(cpat, capp.aid, true, out result_filename);


                // -------------------------------------------------------------
                result = cTransLogMergeTemplateFields.MergeContactInformation(contact, selector);
                result = cTransLogMergeTemplateFields.MergePatientInformation(cpat, result);
                result = cTransLogMergeTemplateFields.MergeCompanyInformation(result);


                // -------------------------------------------------------------
                base.ChangeStatus("Sending to contact", cpat.per_id);


                var cClinFrom = new cClinic();
                cClinFrom.LoadBy_ClinicID(capp.ClinicID);

                // -------------------------------------------------------------
                // Finally either commit to guardian or first contact
                var cp = new cPerson();
                // The outbox entry is addressed to the contact's person record, not to the
                // patient. The send uses m_practitionerInfo, not the patient contact setup.
                cp.LoadBy_PersonID(contact.con_per_id);

                var transLogRec = new cTransLog();
                transLogRec.LoadMe_By_LogFilename(result_filename);
                transLogRec._LoadMe_RelatedBooleanValues();

                cOutboxHelper.AddToOutbox(cClinFrom, cp, transLogRec.log_filename, new string[0]);
                m_practitionerInfo.SendCommunication_Of_AddressTypeValues(transLogRec, cClinFrom, result);
            }
        }
    }
    #endregion OVERRIDE_CLASS_cPCRule_AppBooking ...
}

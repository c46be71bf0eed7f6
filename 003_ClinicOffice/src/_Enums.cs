/*
 * Shared enumerations for the clinic application, covering access levels and extra permissions,
 * backends, change and conflict handling, editors, frames, record and node types, email rules,
 * reminders, reports, rules and sounds. Each one starts at 0, so a field left unset lands on its
 * first member. Five end in a MAX_ member; because it takes the next implicit value, it equals the
 * count of the members before it. Two are [Flags] sets meant for bitwise combination.
 */
using System;

namespace ClinicOffice
{
    /// <summary>
    /// Values ascend from No_Access at 0 to Full_Access at 2, so levels compare numerically in that
    /// order.
    /// </summary>
    public enum eAccessLevel
    {
        No_Access = 0,
        Read_Only = 1, 
        Full_Access = 2,
    }
    public enum eAccessType
    {
        Group=0,
        Staff=1,
    }
    /// <summary>
    /// The bits combine: a booking that was made online and reviewed is 1 | 2 = 3, and adding
    /// PayPalReceived gives 7.
    /// </summary>
    [Flags]
    public enum eAppOnlineStatus
    {
        None = 0,
        BookedOnline = 1,
        Reviewed = 2,
        PayPalReceived = 4
    }
    /// <summary>
    /// Undefined is 0, the default value of an unset eBackend field.
    /// </summary>
    public enum eBackend
    {
        Undefined = 0,
        DBISAM = 1,
        EDB = 2,
        PGSQL = 3
    }
    public enum eChangeNotificationType
    {
        Undefined = 0,
        Created = 1,
        Updated = 2,
        Deleted = 3
    }
    /// <summary>
    /// Check has no explicit value and follows Restore, so it is 3; IEDBManager.Show takes one of
    /// these as its starting command.
    /// </summary>
    public enum eCmdOnShow
    {
        None = 0,
        Backup = 1,
        Restore = 2,
        Check
    }
    public enum eConflictResolution
    {
        None = 0,
        Overwrite = 1,
        AbandonMyChanges = 2,
        Cancel = 3
    }
    public enum eCustomFieldType
    {
        Text = 0,
        CheckBox = 1,
        Number = 2,
        List = 3,
        Decimal = 4,
        Memo = 5,
        Date = 6,
        PerLookup = 7,
    }
    /// <summary>
    /// Unknown is 0 and the rest count up implicitly until Task reaches 17, so MAX_eEditorType is
    /// 18. Values match eRecordType only up to ClinicalNotes at 12; Charge is 13 here but 19 there,
    /// so a cast between the two keeps the same name only through ClinicalNotes.
    /// </summary>
    public enum eEditorType
    {
        Unknown = 0,
        Appointment,
        Patient,
        Contact,
        Staff,
        Invoice,
        Payment,
        Credit,
        Refund,
        Item,
        PO,
        Ticket,
        ClinicalNotes,
        Charge,
        ActLog,
        AuxPer,
        Company,
        Task,

        MAX_eEditorType
    }
    public enum eEmailFormat
    {
        HTML = 0,
        Plain = 1
    }
    public enum eEmailRuleActions
    {
        None = 0,
        Move,
        Copy,
        MarkAsRead,
        MarkAsUnread,
        Delete,
        PermanentlyDelete,
        SetHighPriority,
        SetNormalPriority,
        SetLowPriority,
    }
    public enum eEmailRuleConditions
    {
        None = 0,
        From,
        To,
        Bcc,
        Cc,
        ToAny,
        Subject,
        Body,
        Size,
        HasAttachment,
        Importance,
    }
    public enum eEmailToType
    {
        To=0,
        Cc=1,
        Bcc=2,
    }

    /// <summary>
    /// Values are positional, running from Settings__Global at 0 to
    /// Assign_Practitioners_to_Appt_Types at 37, so MAX_eAccessOther is 38. Inserting a member
    /// anywhere except just before the sentinel renumbers every later member and shifts any value
    /// that was stored by number.
    /// </summary>
    public enum eExAccess
    {
        Settings__Global = 0,
        Settings__Clinic,
        Settings__User,
        Restrict_Financial_Data,
        Diary__View_Other_Staff,
        Diary__Drag_and_Drop,
        View_Contact_Documents,
        View_Patient_Documents,
        Can_Hide_Optional_Messages,
        Send_Text_Messages,
        Send_Emails,
        Export_Grids,
        Reports__Create,
        Reports__Edit,
        Reports__Delete,
        Rules__Create,
        Rules__Edit,
        Rules__Delete,
        Rules__Run,
        Designing__Form_Designing,
        Designing__Editors,
        Stock_Control,
        Change_Own_Password,
        Quick_Transactions,
        Types_and_Categories,
        Clinical_Summary,
        Staff_Working_Hours,
        Import_Data,
        Password_Protect_Patients,
        Assign_Online_Passwords,
        Restrict_Practitioner_Access,
        Clinical__Lock_Cases,
        Clinical__Unlock_Cases,
        Clinical__Lock_Sessions,
        Clinical__Unlock_Sessions,
        Assign_Team_Membership,
        Batch_Editing,
        Assign_Practitioners_to_Appt_Types,

        MAX_eAccessOther
    }
    /// <summary>
    /// Ordered by size with Small at 0; the three larger bands follow the same order as the three
    /// Warn_about_files_over_ messages in eOptionalMsg.
    /// </summary>
    public enum eFileSize
    {
        Small = 0,
        Over200 = 1,
        Over400 = 2,
        Over1Mb = 3
    }
    public enum eFlagAlertType
    {
        General = 0,
        Admin,
        Clinical
    }
    /// <summary>
    /// ucFrameBase casts its FrameID to this type. Values run from Unknown at 0 to HelpDesk at 20,
    /// and MAX_eFrameType is 21; the cast does no range check, so an ID outside that range yields
    /// an unnamed value.
    /// </summary>
    public enum eFrameType
    {
        Unknown = 0,
        Logon,
        Home,
        Diary,
        Patients,
        Contacts,
        Staff,
        Finances,
        Clinical_Notes,
        Reports,
        Diary_Grid,
        Items,
        Invoices,
        Payments,
        Credits,
        Refunds,
        POs,
        Deleted,
        Emails,
        Companies,
        HelpDesk,

        MAX_eFrameType
    }
    public enum eLogonResult
    {
        Success = 0,
        BadUsername = 1,
        BadPassword = 2
    }
    public enum eMsgSrcType
    {
        Patient = 0,
        Appointment = 1,
        Recall = 2
    }
    public enum eNodeType
    {
        Patient = 0,
        Case = 1,
        Session = 2,
        VisualNote = 3,
        Form = 4,
        Image = 5,
        File = 6
    }
    public enum eNumberingType
    {
        Clinic,
        Global
    }
    /// <summary>
    /// Every member has an explicit number from 0 to 32, so the blank-line groups can be reordered
    /// without renumbering; MAX_eOptionalMsg takes the next value, 33.
    /// </summary>
    public enum eOptionalMsg
    {
        Ask_about_making_items_inactive_instead_of_deleting=0,
        Ask_about_sending_appointment_status_messages = 1,

        Ask_for_case_when_adding_sessions = 2,
        Ask_before_adding_default_charge_item_to_invoice = 3,

        Ask_about_showing_folder_after_saving_files = 4,
        Ask_about_default_mail_application = 5,
        Ask_about_linking_invoices_to_appointments = 6,

        Check_appointment_type_durations = 7,
        Check_default_practitioners = 8,
        Check_default_practitioner_rooms = 9,
        Confirm_before_sending_sms_messages = 10,
        Confirm_moving_an_appointment = 11,
        Confirm_resizing_an_appointment = 12,
        Notify_auto_save_on_deleting_custom_field = 13,
        Notify_auto_save_on_renaming_custom_field = 14,
        Notify_auto_save_on_adding_custom_field = 15,

        Notify_stock_adjustments_after_saving_credit_note=16,
        Notify_stock_adjustments_after_saving_invoice = 17,
        Notify_when_a_case_is_automatically_created = 18,
        Notify_when_staff_has_no_working_hours=19,
        Notify_when_staff_username_is_blank = 20,
        Notify_about_staff_who_have_no_clinic = 21,
        Suggest_cancelling_appointments_instead_of_deleting = 22,
        Suggest_enter_payment_when_closing_invoice = 23,
        Warn_about_changing_database_structure = 24,
        Warn_when_extracted_files_arent_monitored=25,
        Warn_when_appointment_is_outside_working_hours = 26,
        Warn_when_opening_a_recurring_appointment = 27,
        Warn_when_email_has_no_subject = 28,

        Warn_about_files_over_200kb=29,
        Warn_about_files_over_400kb=30,
        Warn_about_files_over_1mb=31,

        Warn_before_batch_update=32,

        MAX_eOptionalMsg
    }



    /// <summary>
    /// Explicit values run from 0 to 32, with MAX_eRecordType at 33. Case, Session, Image, File,
    /// Form and VisualNote appear here but not in eEditorType, and their numbers differ from
    /// eNodeType's: Case is 13 here and 1 there.
    /// </summary>
    public enum eRecordType
    {
        Unknown = 0,
        Appointment = 1,
        Patient = 2,
        Contact = 3,
        Staff = 4,
        Invoice = 5,
        Payment = 6,
        Credit = 7,
        Refund = 8,
        Item = 9,
        PO = 10,
        Ticket = 11,
        ClinicalNotes = 12,
        Case = 13,
        Session = 14,
        Image = 15,
        File = 16,
        Form = 17,
        VisualNote = 18,
        Charge = 19,
        ActLog = 20,
        AuxPer = 21,
        Company = 22,
        Task = 23,
        Doc = 24,
        Msg = 25,
        AppType = 26,
        AppStatus = 27,
        AppWait = 28,
        Recall = 29,
        Flag = 30,
        PCRule = 31,
        Alloc = 32,

        MAX_eRecordType
    }
    /// <summary>
    /// Positional values from 0 to 2, so TrySMSBeforeEmail is the default.
    /// </summary>
    public enum eReminderPref
    {
        TrySMSBeforeEmail,
        TryEmailBeforeSMS,
        BothSMSAndEmail,
    }
    /// <summary>
    /// Bit flags, so a reminder sent by both SMS and email is SMS | Email = 3, and Unknown is the
    /// empty set, 0.
    /// </summary>
    [Flags]
    public enum eReminderType
    {
        Unknown = 0x0000,
        SMS = 0x0001,
        Email = 0x0002,
        Letter = 0x0004
    }
    public enum eReportImportOp
    {
        PromptIfExists,
        OverwriteIfExists,
        SkipIfExists,
    }
    public enum eReportType
    {
        Unknown = 0,
        Grid = 1,
        Document = 2,
        Layout = 3
    }
    public enum eRuleAutorunType
    {
        Manual = 0,
        Reminder = 1,
        Autorun = 2,
    }

    public enum eRuleBeforeAfter
    {
        Before,
        After
    }
    public enum eRuleType
    {
        AppReminder = 0,
        RecallReminder = 1,
        AppBased = 2,
        PatientBased = 3
    }
    public enum eSMSPref
    {
        MobileFirst,
        LandlineFirst,
        MobileOnly
    }
    public enum eSound
    {
        Logon = 0,
        Logoff = 1,
        Error = 2,
        Saved = 3,
        Deleted = 4,
        Message = 5,
        Alert = 6,
        Blip=7,
        Email=8
    }
}

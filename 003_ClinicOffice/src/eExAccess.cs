/*
 * Extra access rights, one member per right, numbered from 0 after None at -1 and closed by a MAX
 * counter. Names join an area and an action with a double underscore, as in Reports__Create.
 */
namespace ClinicOffice
{
    public enum eExAccess
    {
        /// <summary>No right (the access manager sorts it first); -1, so no right is renumbered.</summary>
        None = -1,
        /// <summary>
        /// Settings__Global is 0, so each right's value is its position in the list.
        /// </summary>
        Settings__Global,
        Settings__Clinic,
        Settings__User,
        Finances__Restrict_Data,
        Diary__View_Other_Staff,
        Diary__Drag_and_Drop,
        Documents__Contact_Docs,
        Documents__Patient_Docs,
        Can_Hide_Optional_Messages,
        Send_SMS_Messages,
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
        Restrict_To_Own_Patients,
        Clinical__Lock_Cases,
        Clinical__Unlock_Cases,
        Clinical__Lock_Sessions,
        Clinical__Unlock_Sessions,
        Assign_Team_Membership,
        Batch_Updating,
        Assign_Practitioners_to_Appt_Types,
        Finances__Patient_Editor,
        Finances__Contact_Editor,
        Emails__Manage_Email_Accounts,
        Finances__Raise_Invoices,
        Finances__Associate_Fees,
        Audit_Trail_Access,
        Calendar_Sync,
        VOIP_Listen_To_Recordings,
        VOIP_View_Call_Log,
        VOIP_Popup_Notifications,
        Diary__Copy_Appointments,
        Diary__Cut_Appointments,
        Diary__Block_Copy,
        Documents__Staff_Docs,
        Finances__Process_Cards,
        Finances__Process_Repeat_Transaction,
        Flags__Create,
        Flags__Edit,
        Flags__Delete,
        Appointments__Patient_Editor,
        Appointments__Contact_Editor,
        Assign_Patient_Access,
        Consent_Manager,
        SMS_Message_Centre,
        Destroy_PII,
        EDocs__Manager,
        EDocs__Generate,

        /// <summary>
        /// MAX_eAccessOther is 65, one past EDocs__Generate at 64, so it equals the number of
        /// rights and can bound a 0-based loop or array over them. Add a new right just above it,
        /// since inserting one higher up shifts the number of every right after it.
        /// </summary>
        MAX_eAccessOther
    }

}

/*
 * Optional messages the user can be asked, told or warned about, one member per message, numbered
 * from 0 and closed by a MAX counter.
 */
namespace ClinicOffice
{
	public enum eOptionalMsg
	{
		/// <summary>
		/// Ask_about_making_items_inactive_instead_of_deleting is 0, so each message's value is its
		/// position in the list.
		/// </summary>
		Ask_about_making_items_inactive_instead_of_deleting,
		Ask_about_sending_appointment_status_messages,
		Ask_for_case_when_adding_sessions,
		Ask_before_adding_default_charge_item_to_invoice,
		Ask_about_showing_folder_after_saving_files,
		Ask_about_default_mail_application,
		Ask_about_forward_dating_appointment_invoices,
		Ask_about_linking_invoices_to_appointments,
		Ask_about_saving_PDFs_in_database,
		Ask_about_showing_PDF_after_signing_document,
		Ask_which_VOIP_extension_to_use_on_logon,
		Check_appointment_type_durations,
		Check_default_practitioners,
		Check_default_practitioner_rooms,
		Check_duplicate_patient_emails,
		Confirm_before_sending_sms_messages,
		Confirm_moving_an_appointment,
		Confirm_resizing_an_appointment,
		Confirm_before_removing_appt_google_deleted_marker,
		Email__confirm_when_moving_emails_between_accounts,
		Notify_auto_save_on_deleting_custom_field,
		Notify_auto_save_on_renaming_custom_field,
		Notify_auto_save_on_adding_custom_field,
		Notify_stock_adjustments_after_saving_credit_note,
		Notify_stock_adjustments_after_saving_invoice,
		Notify_when_a_case_is_automatically_created,
		Notify_when_staff_has_no_working_hours,
		Notify_when_staff_username_is_blank,
		Notify_about_staff_who_have_no_clinic,
		Suggest_cancelling_appointments_instead_of_deleting,
		Suggest_voiding_invoices_instead_of_deleting,
		Suggest_allocating_available_credits_when_closing_invoice,
		Suggest_allocating_available_payments_when_closing_invoice,
		Suggest_enter_payment_when_closing_invoice,
		Warn_about_changing_database_structure,
		Warn_when_extracted_files_arent_monitored,
		Warn_when_appointment_is_outside_working_hours,
		Warn_when_opening_a_recurring_appointment,
		Warn_when_email_has_no_subject,
		/// <summary>
		/// These three take 39, 40 and 41, in the same order as eFileSize's Over200, Over400 and
		/// Over1Mb.
		/// </summary>
		Warn_about_files_over_200kb,
		Warn_about_files_over_400kb,
		Warn_about_files_over_1mb,
		Warn_before_batch_update,

		/// <summary>
		/// MAX_eOptionalMsg is 43, one past Warn_before_batch_update at 42, so it counts the
		/// messages; add new ones above it, since inserting earlier renumbers every later message.
		/// </summary>
		MAX_eOptionalMsg
	}
}

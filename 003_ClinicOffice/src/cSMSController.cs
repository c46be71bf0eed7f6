using System;
using System.Data;
using PelroVo;
using CO_DB;
using CO_Plugin;
using eShared = CO_Plugin.eShared;
using ZenleVo;
using PSImages;

namespace ClinicOffice
{
    public partial class cSMSController
    {
        #region members
        private string m_lastError;
        private DateTime m_lastInboxCheck;
        #endregion
        #region public
        // public
        public bool IsConfigured
        {
            get
            {
                return true;
            }
        }
        public bool AcceptsReplies
        {
            get
            {
                return true;
            }
        }
        public string LastError
        {
            get { return null; }
        }
        #endregion
        #region private
        private PelroVo.ISMSService CreateSMSService()
        {
            return null;
        }
        /// <summary>
        /// Month names follow the current culture because no format provider is passed. Only the
        /// "uk-GB" setting adds a comma after the month name. The day is not padded, so the ninth
        /// renders as "9", not "09".
        /// </summary>
        private string GetDateText(DateTime dt)
        {
            if (this.CreateSMSService().Config.LocaleSt == "uk-GB")
            {
                return dt.ToString("d MMMM, yyyy");
            }

            return dt.ToString("d MMMM yyyy");
        }
        /// <summary>
        /// This uses the same comma rule as GetDateText, plus a 12-hour time with no leading zero
        /// and an AM/PM designator. Hour 14, minute 5 renders as "2:05 PM".
        /// </summary>
        private string GetLongDateText(DateTime dt)
        {
            if (this.CreateSMSService().Config.LocaleSt == "uk-GB")
            {
                return dt.ToString("d MMMM, yyyy h:mm tt");
            }

            return dt.ToString("d MMMM yyyy h:mm tt");
        }
        #endregion
        #region public
        public bool TestService()
        {
            return true;
        }
        public double GetCredits()
        {
            return 0;
        }
        public bool GetDeliveryStatus(string msg_id, out string Status)
        {
            Status = "";
            return true;
        }
        /// <summary>
        /// Fills the merge fields for the record kind given in SMSType. Only simpleMsg tolerates a
        /// null msg; every other kind calls Replace on it. Unknown kinds return msg unchanged.
        /// Replace is ordinal and case-sensitive, and a null replacement value removes the token
        /// instead of failing.
        /// </summary>
        public string BuildMsgFromDataRow(string msg, DataRow row, eMsgSrcType SMSType)
        {
            switch (SMSType)
            {
                case eMsgSrcType.simpleMsg:
                    if (msg == null)
                        return "";
                    else
                        return msg;

                case eMsgSrcType.patientAppt:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));
                    // The cast requires app_time to hold a DateTime; DBNull throws
                    // InvalidCastException.
                    msg = msg.Replace(FullMergePattern("TreatmentDate"), GetDateText((DateTime)row["app_time"]));
                    msg = msg.Replace(FullMergePattern("TreatmentTime"), ((DateTime)row["app_time"]).ToString("h:mm tt"));
                    // ApptLabel and TreatmentLabel always get the same text. An empty label falls
                    // back to the service name.
                    if (eshared.ContainsString( row["label"]))
                    {
                        msg = msg.Replace(FullMergePattern("ApptLabel"), row["label"].ToString());
                        msg = msg.Replace(FullMergePattern("TreatmentLabel"), row["label"].ToString());
                    }
                    else
                    {
                        msg = msg.Replace(FullMergePattern("ApptLabel"), row["service"].ToString());
                        msg = msg.Replace(FullMergePattern("TreatmentLabel"), row["service"].ToString());
                    }
                    msg = msg.Replace(FullMergePattern(CO_Plugin.csMailMergeFields.c_fnAppAcceptLink), (Elevate.Web.EmailLinks.ApptAccept((long)row["app_id"])));

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    break;

                case eMsgSrcType.recallInvoke:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));
                    // With no recall date, or below with no recall text, the token stays in the
                    // message as typed.
                    if (row["recall_date"] != DBNull.Value)
                    {
                        msg = msg.Replace(FullMergePattern("RecallDate"), GetDateText((DateTime)row["recall_date"]));
                    }
                    if (eshared.ContainsString( row["RecallText"]))
                    {
                        msg = msg.Replace(FullMergePattern("RecallLabel"), row["RecallText"].ToString());
                    }

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    break;

                case eMsgSrcType.intakeQForm:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    // The form link is built with the current time, so rebuilding the message
                    // gives a different link argument. h_guid must hold a Guid, or the cast
                    // throws.
                    msg = msg.Replace(FullMergePattern(CO_Plugin.csMailMergeFields.c_fnFormUrl), Elevate.Web.EmailLinks.OnlineForm((Guid)row["h_guid"], DateTime.Now));
                    break;

                case eMsgSrcType.patReview:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    msg = msg.Replace(FullMergePattern("ClinicReviewUrl"), AppSession.CompReviewUrl);
                    break;

                case eMsgSrcType.installment:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));

                    // Instalment rows need the same appointment columns as patientAppt, so
                    // app_time must be non-null here too.
                    msg = msg.Replace(FullMergePattern("TreatmentDate"), GetDateText((DateTime)row["app_time"]));
                    msg = msg.Replace(FullMergePattern("TreatmentTime"), ((DateTime)row["app_time"]).ToString("h:mm tt"));
                    if (eshared.ContainsString( row["label"]))
                    {
                        msg = msg.Replace(FullMergePattern("ApptLabel"), row["label"].ToString());
                        msg = msg.Replace(FullMergePattern("TreatmentLabel"), row["label"].ToString());
                    }
                    else
                    {
                        msg = msg.Replace(FullMergePattern("ApptLabel"), row["service"].ToString());
                        msg = msg.Replace(FullMergePattern("TreatmentLabel"), row["service"].ToString());
                    }
                    // A null due date leaves the InstallmentDate token in the text.
                    if (row["due_date"] != DBNull.Value)
                    {
                        msg = msg.Replace(FullMergePattern("InstallmentDate"), GetDateText((DateTime)row["due_date"]));
                    }

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    break;

                default:
                    break;
            }


            return msg;
        }
        public async void CheckSMSInbox(bool ForceCheck = false)
        {
        }
        #endregion
        #region public helpers for DocumentsController
        public bool SendPerSMS(long per_id, string Msg)
        {
            return true;
        }
        public bool SendAppSMS(long app_id, string Msg, bool SendToStaffInstead = false)
        {
            return true;
        }
        public bool SendRecallSMS(long recall_id, string Msg)
        {
            return true;
        }
        /// <summary>
        /// Overload for callers that do not need the adjusted number.
        /// </summary>
        public void SendSMSUsingDataRow(DataRow row, string Msg, eMsgSrcType MsgSrcType)
        {
            string adjusted_num = "";
            SendSMSUsingDataRow(row, Msg, MsgSrcType, out adjusted_num);
        }
        public void SendSMSUsingDataRow(DataRow row, string Msg, eMsgSrcType MsgSrcType, out string adjusted_num)
        {
            adjusted_num = "";
        }
        public string SendSMS(string Msg, string Mobile, string Telephone, long? per_id, long? app_id, long? recall_id)
        {
            return null;
        }
        #endregion
    }
}

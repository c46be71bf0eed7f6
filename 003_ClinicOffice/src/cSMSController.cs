/*
 * Sends and tracks SMS messages through whichever provider the options table names. Each provider
 * call reads its settings through Option and builds a fresh service with CreateSMSService, so no
 * provider object is kept and option changes apply on the next call. Failure text from a call goes
 * into m_lastError, which callers read through LastError. To send, BuildMsgFromDataRow merges row
 * fields into a template, then SendSMS calls the provider and writes one smshistory row whether
 * the send worked or not. GetDeliveryStatus later updates that row by message reference, and
 * CheckSMSInbox copies replies into sms_inbox on a worker thread, throttled by m_lastInboxCheck.
 */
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
        /// <summary>
        /// Failure text from the latest failing call. Successful TestService, GetCredits and
        /// SendSMS calls reset it to null, while GetDeliveryStatus and CheckSMSInbox leave it
        /// unchanged when they succeed.
        /// </summary>
        private string m_lastError;
        /// <summary>
        /// DateTime.MinValue until the first poll, which makes CheckSMSInbox look back seven days;
        /// after that it holds the start time of the latest poll.
        /// </summary>
        private DateTime m_lastInboxCheck;
        #endregion
        #region public
        // public
        public bool IsConfigured
        {
            get
            {
                // Only the username decides this, so an empty password still counts as configured.
                // Every read queries the options table again.
                return Option("SMSUsername") != "";
            }
        }
        public bool AcceptsReplies
        {
            get
            {
                // Only the own server and Voodoo have an inbox to read replies from.
                string provider = Option("SMSProvider");
                // An empty option matches the default branch of CreateSMSService, which builds
                // cMySMSService. CheckSMSInbox depends on this test, because it casts any provider
                // it lets through to either cVoodooSMS or cMySMSService.
                return provider == "" || provider == "MySMS" || provider == "Voodoo";
            }
        }
        public string LastError
        {
            get { return m_lastError; }
        }
        #endregion
        #region private
        /// <summary>
        /// The provider that the option SMSProvider names (MySMS, the default, TextAnywhere, Voodoo or
        /// Twilio), with the account from the options SMSUsername, SMSPassword, SMSOriginator,
        /// SMSCountryCode and SMSLocale.
        /// </summary>
        private PelroVo.ISMSService CreateSMSService()
        {
            PelroVo.ISMSService svc;
            switch (Option("SMSProvider"))
            {
                case "TextAnywhere": svc = new cTextAnywhereSMS(); break;
                case "Voodoo": svc = new cVoodooSMS(); break;
                case "Twilio": svc = new cTwilioSMS(); break;
                // Any empty or unrecognised provider name lands here.
                default: svc = new cMySMSService(); break;
            }
            svc.Username = Option("SMSUsername");
            svc.Password = Option("SMSPassword");
            // Originator and CountryCode are assigned only when the option has text, so an empty
            // option leaves whatever the new service object already holds.
            if (Option("SMSOriginator") != "") svc.Originator = Option("SMSOriginator");
            if (Option("SMSCountryCode") != "") svc.CountryCode = Option("SMSCountryCode");
            // Locale is copied even when empty; GetDateText and GetLongDateText read it back from
            // the service built here.
            svc.Config.LocaleSt = Option("SMSLocale");
            return svc;
        }
        /// <summary>
        /// Each call queries the options table, so nothing is cached; one CreateSMSService call
        /// does six to eight of these lookups.
        /// </summary>
        private static string Option(string Name)
        {
            return SQL.Str("select value from options where name = {0}", CommandFlags.Parameters, Name);
        }
        private string GetDateText(DateTime dt)
        {
            // A whole provider is built just to read the locale. Only the exact string "uk-GB"
            // puts a comma between the month name and the year.
            if (this.CreateSMSService().Config.LocaleSt == "uk-GB")
            {
                return dt.ToString("d MMMM, yyyy");
            }

            return dt.ToString("d MMMM yyyy");
        }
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
        /// <summary>
        /// Returns the provider's verdict. On failure LastError holds the provider's LastResult, or
        /// the exception message if the call threw.
        /// </summary>
        public bool TestService()
        {
            PelroVo.ISMSService svc = CreateSMSService();
            try
            {
                bool ok = svc.TestService();
                m_lastError = ok ? null : svc.LastResult;
                return ok;
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// The credits left on the account; -1 when the provider can't say, with LastError set.
        /// </summary>
        public double GetCredits()
        {
            PelroVo.ISMSService svc = CreateSMSService();
            try
            {
                double credits = svc.GetCredits();
                // Only a negative count is treated as failure, so an account with zero credits
                // returns 0 with LastError cleared.
                m_lastError = credits < 0 ? svc.LastResult : null;
                return credits;
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                return -1;
            }
        }
        /// <summary>
        /// Returns false with LastError set when the provider throws or answers "ERROR". Otherwise
        /// it stores the status on every smshistory row with this msg_ref and returns true.
        /// </summary>
        public bool GetDeliveryStatus(string msg_id, out string Status)
        {
            // As an out parameter, Status must be set before any return; it stays "" when the
            // provider throws.
            Status = "";
            PelroVo.ISMSService svc = CreateSMSService();
            try
            {
                Status = svc.GetDeliveryStatus(msg_id);
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                return false;
            }
            if (Status == "ERROR")
            {
                m_lastError = svc.LastResult;
                return false;
            }
            // Rows are matched by the msg_ref that SendSMS saved. Failed sends were stored with a
            // null msg_ref, so this never updates them.
            SQL.Execute("update smshistory set msg_status = {0} where msg_ref = {1}", CommandFlags.Parameters, Status, msg_id);
            return true;
        }
        /// <summary>
        /// Replaces merge tokens in msg with values from row. Each case reads its own set of
        /// columns, so the row must carry them, and tokens a case does not handle stay in the text
        /// as typed.
        /// </summary>
        public string BuildMsgFromDataRow(string msg, DataRow row, eMsgSrcType SMSType)
        {
            switch (SMSType)
            {
                // Only this case accepts a null msg; every other case calls msg.Replace, so a
                // non-null msg is a precondition for them.
                case eMsgSrcType.simpleMsg:
                    if (msg == null)
                        return "";
                    else
                        return msg;

                case eMsgSrcType.patientAppt:
                    // Each placeholder comes from FullMergePattern applied to the field name; the
                    // full name is built from first_name, last_name and per_id.
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));
                    // app_time is cast directly to DateTime, so the row must hold a non-null
                    // appointment time.
                    msg = msg.Replace(FullMergePattern("TreatmentDate"), GetDateText((DateTime)row["app_time"]));
                    msg = msg.Replace(FullMergePattern("TreatmentTime"), ((DateTime)row["app_time"]).ToString("h:mm tt"));
                    // When label holds text it fills both ApptLabel and TreatmentLabel; otherwise
                    // the service name is used for both.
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
                    // The accept link is built from app_id, which must be stored as a long for
                    // this cast.
                    msg = msg.Replace(FullMergePattern(CO_Plugin.csMailMergeFields.c_fnAppAcceptLink), (Elevate.Web.EmailLinks.ApptAccept((long)row["app_id"])));

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    break;

                case eMsgSrcType.recallInvoke:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));
                    // When recall_date is null the RecallDate token stays in the message, and
                    // RecallLabel stays when RecallText is empty.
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
                    // The form link is built from h_guid and the current time, so each merge
                    // produces a link stamped with the moment it was built.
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

                // Uses the same appointment fields as patientAppt plus InstallmentDate from
                // due_date, but no accept link.
                case eMsgSrcType.installment:
                    msg = msg.Replace(FullMergePattern("PatientFirstName"), row["first_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientLastName"), row["last_name"].ToString());
                    msg = msg.Replace(FullMergePattern("PatientFullName"), GetPatientFullName( row["first_name"], row["last_name"], row["per_id"].ToNullableInt()));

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
                    if (row["due_date"] != DBNull.Value)
                    {
                        msg = msg.Replace(FullMergePattern("InstallmentDate"), GetDateText((DateTime)row["due_date"]));
                    }

                    msg = msg.Replace(FullMergePattern("ClinicName"), AppSession.CompName);
                    msg = msg.Replace(FullMergePattern("ClinicPhone"), AppSession.CompPhoneNum);
                    break;

                // Other source types return msg unchanged.
                default:
                    break;
            }


            return msg;
        }
        /// <summary>
        /// Reads the replies received since the last check into sms_inbox, at most once every five
        /// minutes unless ForceCheck. The provider is asked on a worker thread.
        /// </summary>
        public async void CheckSMSInbox(bool ForceCheck = false)
        {
            // Returns quietly when the provider has no inbox, no username is set, or the last poll
            // was less than five minutes ago. For example, a call at 10:03 after a poll at 10:00
            // does nothing unless ForceCheck is set.
            if (!AcceptsReplies || !IsConfigured || (!ForceCheck && DateTime.Now - m_lastInboxCheck < TimeSpan.FromMinutes(5)))
                return;
            // The first poll by this object starts at midnight seven days back; later polls start
            // where the previous one began.
            DateTime from = m_lastInboxCheck == DateTime.MinValue ? DateTime.Today.AddDays(-7) : m_lastInboxCheck;
            // The timestamp moves forward before the provider is asked, so a failed poll still
            // starts a new five-minute wait and sets the next window's start.
            m_lastInboxCheck = DateTime.Now;
            PelroVo.ISMSService svc = CreateSMSService();
            try
            {
                // Only the provider call runs on the thread pool. Because the method is async
                // void, callers cannot wait for it, and the try block keeps provider exceptions
                // inside.
                DataTable msgs = await System.Threading.Tasks.Task.Run(() =>
                    svc is cVoodooSMS ? ((cVoodooSMS)svc).GetInboxSMS(from) : ((cMySMSService)svc).GetSMSInbox(from));
                // A null table is the provider's failure signal; an empty table simply inserts
                // nothing.
                if (msgs == null)
                {
                    m_lastError = svc.LastResult;
                    return;
                }
                // A DBNull timestamp is passed as null so coalesce stores the database's now()
                // instead.
                foreach (DataRow row in msgs.Rows)
                    SQL.Execute("insert into sms_inbox (received, originator, msg) values (coalesce({0}, now()), {1}, {2})",
                        CommandFlags.Parameters, row["timestamp"] == DBNull.Value ? null : row["timestamp"], row["originator"], row["message"]);
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
            }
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
        /// Overload for callers that do not need the formatted number.
        /// </summary>
        public void SendSMSUsingDataRow(DataRow row, string Msg, eMsgSrcType MsgSrcType)
        {
            string adjusted_num = "";
            SendSMSUsingDataRow(row, Msg, MsgSrcType, out adjusted_num);
        }
        /// <summary>
        /// Merges the row's fields into Msg and sends it to the row's mobile (else telephone);
        /// adjusted_num is that number as the provider is given it.
        /// </summary>
        public void SendSMSUsingDataRow(DataRow row, string Msg, eMsgSrcType MsgSrcType, out string adjusted_num)
        {
            // Columns are looked up by name, so rows from different queries may lack any of them;
            // a missing column reads as null.
            Func<string, object> col = name => row.Table.Columns.Contains(name) ? row[name] : null;
            string mobile = Convert.ToString(col("mobile")), telephone = Convert.ToString(col("telephone"));
            // adjusted_num is only reported back to the caller. SendSMS gets the raw mobile and
            // telephone and picks its own number. Computing this builds one more provider just to
            // read CountryCode.
            adjusted_num = cTelUtils.FormatWithPLUSPrefix(mobile != "" ? mobile : telephone, CreateSMSService().CountryCode);
            // Merging happens before the send, so smshistory stores the final text, not the
            // template.
            SendSMS(BuildMsgFromDataRow(Msg, row, MsgSrcType), mobile, telephone,
                cDBFuncs.ToNullableLong(col("per_id")), cDBFuncs.ToNullableLong(col("app_id")), cDBFuncs.ToNullableLong(col("recall_id")));
        }
        /// <summary>
        /// Sends Msg to Mobile, or to Telephone when there is no mobile, through the provider the
        /// settings name, and records it in smshistory. Returns the provider's message reference, or
        /// null with the reason in LastError.
        /// </summary>
        public string SendSMS(string Msg, string Mobile, string Telephone, long? per_id, long? app_id, long? recall_id)
        {
            // Falls back to Telephone whenever Mobile has no text. If both are null, "" is sent to
            // the provider.
            string number = eshared.ContainsString(Mobile) ? Mobile : Telephone;
            PelroVo.ISMSService svc = CreateSMSService();
            string msg_ref;
            try
            {
                // per_id goes to the provider as text, or "" when absent.
                msg_ref = svc.SendSMS(number ?? "", Msg ?? "", per_id.HasValue ? per_id.ToString() : "");
                // The provider signals failure with the string "ERROR". The catch below maps
                // exceptions to the same value, so one path below handles both cases.
                m_lastError = msg_ref == "ERROR" ? svc.LastResult : null;
            }
            catch (Exception ex)
            {
                msg_ref = "ERROR";
                m_lastError = ex.Message;
            }
            // A row is written for every attempt. The type is Appointment when app_id is set, else
            // Recall when recall_id is set, else Patient; for example app_id 12 with recall_id 7
            // records Appointment. Failed sends store "FAILED" and a null msg_ref.
            SQL.Execute("insert into smshistory (created, msg_type, per_id, app_id, recall_id, per_mobile, per_tel, msg, msg_status, msg_ref) " +
                "values (now(), {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})", CommandFlags.Parameters,
                (int)(app_id.HasValue ? eMsgSrcType.Appointment : recall_id.HasValue ? eMsgSrcType.Recall : eMsgSrcType.Patient),
                per_id, app_id, recall_id, Mobile, Telephone, Msg, msg_ref == "ERROR" ? "FAILED" : "SENT", msg_ref == "ERROR" ? null : msg_ref);
            return msg_ref == "ERROR" ? null : msg_ref;
        }
        #endregion
    }
}

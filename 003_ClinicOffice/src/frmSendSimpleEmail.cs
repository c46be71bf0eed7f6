using System;
using System.Data;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using PSTaskDialog;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CO_DB;

namespace ClinicOffice
{
    public partial class frmSendSimpleEmail : XtraForm
    {
        private string m_logFile;
        private DataTable m_tbl;
        private eMsgSrcType m_emailType;
        /// <summary>
        /// Static, so every form instance and the static send helpers share this one value. It
        /// starts as an empty string, so LastError returns "" rather than null before anything is
        /// assigned.
        /// </summary>
        private static string m_lastError="";

        #region frmSendSimpleEmail()
        public frmSendSimpleEmail()
        {
        }
        #endregion frmSendSimpleEmail()

        #region SetPerIDs(long[] per_ids)
        public void SetPerIDs(long[] per_ids)
        {
        }
        #endregion SetPerIDs(long[] per_ids)

        #region SetAppIDs(long[] app_ids)
        public void SetAppIDs(long[] app_ids)
        {
        }
        #endregion SetAppIDs(long[] app_ids)

        #region SetRecallIDs(long[] recall_ids)
        public void SetRecallIDs(long[] recall_ids)
        {
        }
        #endregion SetRecallIDs(long[] recall_ids)
        #region ShowDialogInATick()
        public void ShowDialogInATick()
        {
        }
        #endregion ShowDialogInATick()

        #region t_Tick(object sender, EventArgs e)
        private void t_Tick(object sender, EventArgs e)
        {
        }
        #endregion t_Tick(object sender, EventArgs e)
               
        #region Send()
        public void Send()
        {
        }
        #endregion Send()


        #region CheckEmailSetup()
        /// <summary>
        /// Hands the whole sender setup to the editor's SetFrom.
        /// </summary>
        private void CheckEmailSetup()
        {
            ucEmailEditor1.SetFrom();
        }
        #endregion CheckEmailSetup()

        #region AddRecipients(long[] per_ids)
        private void AddRecipients(long[] per_ids)
        {
        }
        #endregion AddRecipients(long[] per_ids)

        #region WriteLogFile(string Text)
        private void WriteLogFile(string Text)
        {
        }
        #endregion WriteLogFile(string Text)

        #region Event Handlers

        #region lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion lbSetupAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion lbClearSuccessful_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        private void lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        #region btAddRecipient_Click(object sender, EventArgs e)
        private void btAddRecipient_Click(object sender, EventArgs e)
        {
        }
        #endregion btAddRecipient_Click(object sender, EventArgs e)

        #region btRemoveRecipient_Click(object sender, EventArgs e)
        private void btRemoveRecipient_Click(object sender, EventArgs e)
        {
        }
        #endregion btRemoveRecipient_Click(object sender, EventArgs e)

        #region btSend_Click(object sender, EventArgs e)
        private void btSend_Click(object sender, EventArgs e)
        {

        }
        #endregion btSend_Click(object sender, EventArgs e)

        #region view1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        private void view1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
        }
        #endregion view1_RowCellStyle(object sender, RowCellStyleEventArgs e)

        #region view1_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        private void view1_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
        }
        #endregion view1_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)

        #region view1_DoubleClick(object sender, EventArgs e)
        private void view1_DoubleClick(object sender, EventArgs e)
        {
        }
        #endregion view1_DoubleClick(object sender, EventArgs e)

        #region lbSwitchToSMS_Click(object sender, EventArgs e)
        private void lbSwitchToSMS_Click(object sender, EventArgs e)
        {
        }
        #endregion lbSwitchToSMS_Click(object sender, EventArgs e)

        #endregion Event Handlers
       
        #region public static void Execute(long per_id)
        public static void Execute(long per_id)
        {
        }
        #endregion public static void Execute(long per_id)

        #region public static void Execute(long[] per_ids)
        public static void Execute(long[] per_ids)
        {
        }
        #endregion public static void Execute(long[] per_ids)

        #region public static void ExecuteForApp(long app_id)
        public static void ExecuteForApp(long app_id)
        {
        }
        #endregion public static void ExecuteForApp(long app_id)

        #region public static void ExecuteForApps(long[] app_ids)
        public static void ExecuteForApps(long[] app_ids)
        {
        }
        #endregion public static void ExecuteForApps(long[] app_ids)

        #region public static string LastError {get;}
        public static string LastError
        {
            get
            {
                return m_lastError;
            }
        }
        #endregion public static string LastError {get;}


        #region public static bool SendEmail(long per_id, string Subject, string Msg)
        /// <summary>
        /// Returns true on every call, whatever the id, subject or message. SendAppEmail and
        /// SendRecallEmail below behave the same way.
        /// </summary>
        public static bool SendEmail(long per_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendEmail(long per_id, string Subject, string Msg)

        #region public static bool SendAppEmail(long app_id, string Subject, string Msg)
        public static bool SendAppEmail(long app_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendAppEmail(long app_id, string Subject, string Msg)

        #region public static bool SendRecallEmail(long recall_id, string Subject, string Msg)
        public static bool SendRecallEmail(long recall_id, string Subject, string Msg)
        {
            return true;
        }
        #endregion public static bool SendRecallEmail(long recall_id, string Subject, string Msg)

       

        #region private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)
        private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)
        {
        }
        #endregion private static void SendEmail(DataRow row, string Subject, string Msg, eMsgSrcType MsgSrcType)

        #region private void btPrint_Click(object sender, System.EventArgs e)
        private void btPrint_Click(object sender, System.EventArgs e)
        {
        }
        #endregion private void btPrint_Click(object sender, System.EventArgs e)
    }
}

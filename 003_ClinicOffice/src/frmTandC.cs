/*
 * Shows a licence-agreement prompt whose caption, title and panel height are set by the
 * AgreementType setter, so that property has to be set before the form is shown. The buttons open
 * help, defer by storing today's date for partner and demo agreements, or close the form. In every
 * case the FormClosing handler then settles the outcome from DialogResult and the agreement type.
 * Dates are saved through DOC.App_Reg, and for a trial agreement a confirmation box lets the user
 * cancel the close.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;

using PSCommon;

namespace ClinicOffice
{
	public partial class frmTandC : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Backing field for AgreementType, read by the closing and defer handlers to choose which
        /// date to save.
        /// </summary>
        private LicenseServer.eLSAgreementType m_agreementType;
        private int m_daysLeft;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btLater;
        private DevExpress.XtraEditors.SimpleButton btReview;
        private DevExpress.XtraEditors.LabelControl lbTitle;
        private DevExpress.XtraEditors.LabelControl lbReview;
        private System.Windows.Forms.Panel panel2d;
        private DraraTix.HyperlinkLabel lbContact;
        private DevExpress.XtraEditors.LabelControl label9;
        private System.Windows.Forms.PictureBox imgHelp;
        private DevExpress.XtraEditors.LabelControl lbLater;
        private System.Windows.Forms.Panel panel1d;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btExit;
        private DevExpress.XtraEditors.SimpleButton btFinish;
        private System.Windows.Forms.Panel panel3;

		#region Initialisation

		public frmTandC()
		{
		    InitializeComponent();
		}

        void SetTitle( string Value ) 
        { 
            lbTitle.Text = Value;
        }

        public LicenseServer.eLSAgreementType AgreementType
        {
            get { return m_agreementType; }
            // Each branch sets three things together: the window caption, the title label and
            // panel3's height. The height differs when DOC.OEM is true, for example 435 instead of
            // 456 for PARTNER. Other values such as OutOfTrialTaC match no case and keep the
            // designer's text and layout.
            set 
            {
                m_agreementType = value;
                switch( m_agreementType )
                {
                    case LicenseServer.eLSAgreementType.PARTNER:
                        this.Text = DOC.OEM?"Licence Server Trial Licence Agreement":"ClinicOffice Partner Agreement";
                        SetTitle( "Please review this software  license and agreement..." );
                        panel3.Height = (DOC.OEM?435:456);
                        break;
                    case LicenseServer.eLSAgreementType.TRIAL:
                        this.Text = "ClinicOffice Trial Agreement";
                        SetTitle( "This software trial has expired ..." );
                        panel3.Height = (DOC.OEM?375:366);
                        break;
                    case LicenseServer.eLSAgreementType.DEMO:
                        this.Text = "Felix Practice Management System Trial Agreement";
                        SetTitle( "Trial days are not unlimited ..." );
                        panel3.Height = (DOC.OEM?394:352);
                        break;
                }
            }
        }

        public int DaysLeft
        {
            get { return m_daysLeft; }
            set 
            {
                m_daysLeft = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
		#endregion



		#region Events
		/// <summary>
		/// Opens the help topic on the trial period. Any failure goes to the general exception
		/// handler, so the click does not end the form.
		/// </summary>
		void btReview_Click(object sender, EventArgs e)
		{
			try
			{
				DOC.hlp.ShowAndGoTopic( "ws_licensing.htm#trialperiod" );
			}
			catch (Exception ex)
			{
				FelixExceptionHandler.HandleGeneralException( this, ex );
			}
		}

		/// <summary>
		/// Defers the agreement by storing today's date as the partner date or the last demo date.
		/// TRIAL stores nothing.
		/// </summary>
		void btLater_Click(object sender, EventArgs e)
		{
            switch (AgreementType)
            {
                case LicenseServer.eLSAgreementType.PARTNER: 
                    DOC.App_Reg.SavePartnerDate(DateTime.Today);
                    break;
                case LicenseServer.eLSAgreementType.TRIAL: break;
                case LicenseServer.eLSAgreementType.DEMO:
                    DOC.App_Reg.SaveLastDemoDate( DateTime.Today );
                    break;
            }

            // Close raises FormClosing, so the outcome logic there still runs after the date is
            // saved.
            Close();
		}

        /// <summary>
        /// Hands the contact web address to Process.Start, so the shell opens it with the default
        /// handler.
        /// </summary>
        void lbContact_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            Process.Start("http://www.clinic-vendor.example/contactus.asp");
        }

        void btFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Settles the outcome from the DialogResult held when the close begins.
        /// </summary>
        void frmTandC_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes started by the owner form or by an application exit call return here, so no
            // date is saved and no box is shown.
            if (e.CloseReason == CloseReason.FormOwnerClosing || e.CloseReason == CloseReason.ApplicationExitCall) return;

            // A Yes result means accepting. PARTNER stores today's date, TRIAL asks for
            // confirmation, and DEMO does nothing more.
            if (this.DialogResult == DialogResult.Yes)
            {
                switch (AgreementType)
                {
                    case LicenseServer.eLSAgreementType.PARTNER:
                        DOC.App_Reg.SavePartnerDate(DateTime.Today);
                        break;
                    case LicenseServer.eLSAgreementType.TRIAL:
                        if (DialogResult.No == XtraMessageBox.Show(
                            "You have chosen to finish the trial. This will close Felix.\n\n"
                            + "You may restart Felix at a later date to continue the trial.",
                            "Trial Finish", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            // Answering No cancels the close, which keeps the form open, and
                            // leaves DialogResult as No.
                            DialogResult = DialogResult.No;
                            e.Cancel = true;
                        }
                        break;
                    case LicenseServer.eLSAgreementType.DEMO:
                        break;
                }
            }
            else
            {
                // Any result other than Yes first becomes OK and is then handled by agreement
                // type. TRIAL may turn it into No and cancel the close, and DEMO turns it into Yes
                // and stores the demo date.
                this.DialogResult = DialogResult.OK;

                switch( AgreementType )
                {
                    case LicenseServer.eLSAgreementType.PARTNER:
                        DOC.App_Reg.SavePartnerDate( DateTime.Today );
                        Close();
                        DOC.StopIfRunning = true;
                        break;
                    case LicenseServer.eLSAgreementType.TRIAL:
                        if (DialogResult.No == XtraMessageBox.Show(
                            "You have chosen not to agreed to the trial terms."
                            + " This will close Felix.\n\n"
                            + "You may restart Felix at a later date to continue the trial,"
                            + " or reply 'Yes' to the terms and conditions.",
                            "Trial Termination", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            this.DialogResult = DialogResult.No;
                            e.Cancel = true;
                        }
                        break;
                    case LicenseServer.eLSAgreementType.DEMO:
                        this.DialogResult = DialogResult.Yes;
                        DOC.App_Reg.SaveLastDemoDate(DateTime.Today);
                        Close();
                        break;
                    // OutOfTrialTaC and any other type keep the OK result with no further action.
                    case LicenseServer.eLSAgreementType.OutOfTrialTaC:
                        break;
                    default:
                        break;
                }
            }

		}
		#endregion
	}

}

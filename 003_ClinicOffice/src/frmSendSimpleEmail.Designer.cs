namespace ClinicOffice
{
    partial class frmSendSimpleEmail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btSend;
        private DevExpress.XtraEditors.SimpleButton btClose;

        private DevExpress.XtraGrid.GridControl grid1;
        private DevExpress.XtraGrid.Views.Grid.GridView view1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel lbSetupAccount;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel lbSetupAccount2;
        protected System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMsg;
        private DevExpress.XtraEditors.SimpleButton btAddRecipient;
        private DevExpress.XtraEditors.SimpleButton btRemoveRecipient;
        private System.Windows.Forms.LinkLabel lbClearSuccessful;
        private System.Windows.Forms.LinkLabel lbViewLog;
        private ucEmailEditor ucEmailEditor1;
        private System.Windows.Forms.Label label2;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.TransLinkLabel lbSwitchToSMS;
        private DevExpress.XtraEditors.SimpleButton btPrint;






    }
}

/*
    ucLogonFrame_PGSQL
    ---------------
    This control provides the logon capabilities for ClinicOffice.
    The user name and password are entered and authenticated in this control.
 */

using DevExpress.XtraEditors;

using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZenleVo;

using COLib;
using CO = COLib.CO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.Serialization;


namespace ClinicOffice
{
    public partial class ucLogonFrame_PGSQL : ucFrameBase, ILogonFrame
    {
        #region Construction
        public ucLogonFrame_PGSQL()
        {
            InitializeComponent();
           
            // Runs ucLogonFrame_Layout on every layout pass of this control.
            this.Layout += new LayoutEventHandler(ucLogonFrame_Layout);
        }
        /// <summary>
        /// Starts as true and can be changed only inside this class.
        /// </summary>
        public bool Connected { get; private set; } = true;
        /// <summary>
        /// Always null in this logon frame.
        /// </summary>
        public string SelectedDatabase { get { return null; } }
        /// <summary>
        /// Both properties report a fixed server and a fixed database unconditionally.
        /// </summary>
        private bool IsFixedServer { get { return true; } }
        private bool IsFixedDatabase { get { return true; } }
        #endregion

        #region Event Handlers

        /// <summary>
        /// If there is an email message ready for sending, then pop to the front
        /// and let the user know about it.
        /// </summary>
        public void DisplayPendingEmailMsg()
        {
        }

        /// <summary>
        /// Connect to DB and refresh display in that order.
        /// </summary>
        public void ConnectToSelectedDB()
        {
        }
        public override void OnInitialize()
        {
        }
        public override void OnActivated()
        {
        }
        public override void OnDeactivated()
        {
        }
        public override void OnDestroy()
        {
        }
        private void UpdateEnabledControls()
        {
        }
        private void _LoadDatabaseList(List<String> dbs, string SelectDB)
        {
        }

        public void DoBackup()
        {
        }

        /// <summary>
        /// Check the application.
        /// </summary>
        public void DoCheck(object sender, System.EventArgs e)
        {
            // Reads the DataNoticeEmail option through the CO_GetOption stored procedure, whose
            // output parameter holds up to 200 characters.
            string rv = CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(200)') output", CO.GetOptionsID("DataNoticeEmail"));
            // Trailing blanks are trimmed, so an option holding only spaces counts as empty and
            // falls back to the clinic address from GetClinicEmail(true).
            string DataNoticeEmail = rv.ToString().TrimEnd();
            if (DataNoticeEmail.Length == 0)
            {
                DataNoticeEmail = CO.GetClinicEmail(true);
            }

            // Unlike the notice address, this value is not trimmed, so a value made only of spaces
            // passes the check below.
            string EmailSettings = CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(500)') output", CO.GetOptionsID("EmailSettings"));
            if (EmailSettings.Length == 0)
            {
                // Ask user to check their email settings in the system options dialog.
                System.Windows.Forms.MessageBox.Show(Str(198) + Environment.NewLine + Str(199), Str(180), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // With no email settings the check stops here: the user is warned, the system
                // options dialog is opened, and nothing is built or sent.
                CO.LoadDialogOnce("sys_options");
                return;
            }

            var chk = CO.LookupWord("CheckClinic");
            var clinic = CO.LookupWord("Clinic");
            // Str(207) is a format string filled with the looked-up words for CheckClinic and
            // Clinic, in that order.
            CO.SelectMessageBox(String.Format(Str(207), chk, clinic));

            // Perform the check, which will also produce screen output...
            COLib.cCheck check = new COLib.cCheck();
            // The returned check text becomes the email body unchanged.
            var check_str = check.BuildCheckString(false, false);

            // Construct message and subject.
            string CheckMsg = check_str;
            // The sender comes from GetClinicEmail(false), while the fallback recipient above used
            // GetClinicEmail(true).
            string FromStr = CO.GetClinicEmail(false);
            string Subject = Str(201);

            // Send the message.
            COLib.cEmail.SendEmailToOne(CheckMsg, FromStr, DataNoticeEmail, Subject);
        }

        private void Convert_COvX_to_COvY(int From, int To)
        {
        }

        #endregion

        #region ILogonFrame
        public void DisableLogon()
        {
        }
        public void EnableLogon()
        {
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lbManage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryImageComboBox2;
        private System.Windows.Forms.ImageList ImageList;
        private System.Windows.Forms.PictureBox DebugPictureBox;
        private System.Windows.Forms.Timer tClose;
        private System.Windows.Forms.PictureBox SplashScreen;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.TextBox STAFF_USERNAME;
        private System.Windows.Forms.TextBox STAFF_LAST_PASSWORD;
        private System.Windows.Forms.PictureBox Logo;
        private COv4_Skin.XPBGButton btLogon;
        private COv4_Skin.XPBGButton btConnect;
        private System.Windows.Forms.LinkLabel lbOptions;
        private System.Windows.Forms.ComboBox DATABASE_NAME;
        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.TextBox HOST_NAME;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.Timer tReconnect;
        private System.Windows.Forms.ImageList imglstView;
        private System.Windows.Forms.ImageList PleaseWaitImageList;
        private System.Windows.Forms.PictureBox imgChanger;
        private System.Windows.Forms.PictureBox imgStaff;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer t;
        #endregion
    }
}

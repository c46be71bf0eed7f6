namespace ClinicOffice
{
    partial class frmEmailNewAcctWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.wpWelcome = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.wpSelectService = new DevExpress.XtraWizard.WizardPage();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.rgEmailAccounts = new DevExpress.XtraEditors.RadioGroup();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.wpOffice365 = new DevExpress.XtraWizard.WizardPage();
            this.infoPanel1 = new DraraTix.InfoPanel();
            this.btOffice365SignIn = new DevExpress.XtraEditors.SimpleButton();
            this.errorOffice365 = new DraraTix.HelpPanel();
            this.memoOffice365ErrorMsg = new DevExpress.XtraEditors.MemoEdit();
            this.wpGMAIL = new DevExpress.XtraWizard.WizardPage();
            this.infoPanel2 = new DraraTix.InfoPanel();
            this.btGmailSignIn = new DevExpress.XtraEditors.SimpleButton();
            this.errorGmail = new DraraTix.HelpPanel();
            this.memoGmailErrorMsg = new DevExpress.XtraEditors.MemoEdit();
            this.wpAccountName = new DevExpress.XtraWizard.WizardPage();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.edNewAccountName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.edSenderName = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.edSenderEmail = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.edPassword = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.wpAccountDetails = new DevExpress.XtraWizard.WizardPage();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.wpWelcome);
            this.wizardControl1.Controls.Add(this.wpSelectService);
            this.wizardControl1.Controls.Add(this.wpOffice365);
            this.wizardControl1.Controls.Add(this.wpGMAIL);
            this.wizardControl1.Controls.Add(this.wpAccountName);
            this.wizardControl1.Controls.Add(this.wpAccountDetails);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
                this.wpWelcome,
                this.wpSelectService,
                this.wpOffice365,
                this.wpGMAIL,
                this.wpAccountName,
                this.wpAccountDetails,
                this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.CustomizeCommandButtons += new DevExpress.XtraWizard.CustomizeCommandButtonsEventHandler(this.wizardControl1_CustomizeCommandButtons);
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            // 
            // wpWelcome
            // 
            this.wpWelcome.Controls.Add(this.label1);
            this.wpWelcome.Name = "wpWelcome";
            this.wpWelcome.Text = "New Email Account";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            // 
            // wpSelectService
            // 
            this.wpSelectService.Controls.Add(this.label12);
            this.wpSelectService.Controls.Add(this.rgEmailAccounts);
            this.wpSelectService.Controls.Add(this.HelpPanel1);
            this.wpSelectService.Name = "wpSelectService";
            this.wpSelectService.Text = "Email Service";
            this.wpSelectService.PageInit += new System.EventHandler(this.wpSelectService_PageInit);
            this.wpSelectService.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpSelectService_PageValidating);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(20, 20);
            this.label12.Name = "label12";
            // 
            // rgEmailAccounts
            // 
            this.rgEmailAccounts.Location = new System.Drawing.Point(20, 45);
            this.rgEmailAccounts.Name = "rgEmailAccounts";
            this.rgEmailAccounts.Size = new System.Drawing.Size(300, 180);
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.Location = new System.Drawing.Point(20, 240);
            this.HelpPanel1.Name = "HelpPanel1";
            this.HelpPanel1.Size = new System.Drawing.Size(450, 60);
            this.HelpPanel1.OnLinkClicked += this.HelpPanel1_OnLinkClicked;
            // 
            // wpOffice365
            // 
            this.wpOffice365.Controls.Add(this.infoPanel1);
            this.wpOffice365.Controls.Add(this.btOffice365SignIn);
            this.wpOffice365.Controls.Add(this.errorOffice365);
            this.wpOffice365.Controls.Add(this.memoOffice365ErrorMsg);
            this.wpOffice365.Name = "wpOffice365";
            this.wpOffice365.Text = "Office 365";
            this.wpOffice365.PageInit += new System.EventHandler(this.wpOffice365_PageInit);
            // 
            // infoPanel1
            // 
            this.infoPanel1.Location = new System.Drawing.Point(20, 20);
            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.Size = new System.Drawing.Size(450, 60);
            // 
            // btOffice365SignIn
            // 
            this.btOffice365SignIn.Location = new System.Drawing.Point(20, 95);
            this.btOffice365SignIn.Name = "btOffice365SignIn";
            this.btOffice365SignIn.Size = new System.Drawing.Size(120, 26);
            this.btOffice365SignIn.Text = "Sign In";
            this.btOffice365SignIn.Click += new System.EventHandler(this.btOffice365SignIn_Click);
            // 
            // errorOffice365
            // 
            this.errorOffice365.Location = new System.Drawing.Point(20, 135);
            this.errorOffice365.Name = "errorOffice365";
            this.errorOffice365.Size = new System.Drawing.Size(450, 40);
            // 
            // memoOffice365ErrorMsg
            // 
            this.memoOffice365ErrorMsg.Location = new System.Drawing.Point(20, 185);
            this.memoOffice365ErrorMsg.Name = "memoOffice365ErrorMsg";
            this.memoOffice365ErrorMsg.Properties.ReadOnly = true;
            this.memoOffice365ErrorMsg.Size = new System.Drawing.Size(450, 100);
            // 
            // wpGMAIL
            // 
            this.wpGMAIL.Controls.Add(this.infoPanel2);
            this.wpGMAIL.Controls.Add(this.btGmailSignIn);
            this.wpGMAIL.Controls.Add(this.errorGmail);
            this.wpGMAIL.Controls.Add(this.memoGmailErrorMsg);
            this.wpGMAIL.Name = "wpGMAIL";
            this.wpGMAIL.Text = "Gmail";
            // 
            // infoPanel2
            // 
            this.infoPanel2.Location = new System.Drawing.Point(20, 20);
            this.infoPanel2.Name = "infoPanel2";
            this.infoPanel2.Size = new System.Drawing.Size(450, 60);
            // 
            // btGmailSignIn
            // 
            this.btGmailSignIn.Location = new System.Drawing.Point(20, 95);
            this.btGmailSignIn.Name = "btGmailSignIn";
            this.btGmailSignIn.Size = new System.Drawing.Size(120, 26);
            this.btGmailSignIn.Text = "Sign In";
            this.btGmailSignIn.Click += new System.EventHandler(this.btGmailSignIn_Click);
            // 
            // errorGmail
            // 
            this.errorGmail.Location = new System.Drawing.Point(20, 135);
            this.errorGmail.Name = "errorGmail";
            this.errorGmail.Size = new System.Drawing.Size(450, 40);
            // 
            // memoGmailErrorMsg
            // 
            this.memoGmailErrorMsg.Location = new System.Drawing.Point(20, 185);
            this.memoGmailErrorMsg.Name = "memoGmailErrorMsg";
            this.memoGmailErrorMsg.Properties.ReadOnly = true;
            this.memoGmailErrorMsg.Size = new System.Drawing.Size(450, 100);
            // 
            // wpAccountName
            // 
            this.wpAccountName.Controls.Add(this.label2);
            this.wpAccountName.Controls.Add(this.edNewAccountName);
            this.wpAccountName.Controls.Add(this.label3);
            this.wpAccountName.Controls.Add(this.label9);
            this.wpAccountName.Controls.Add(this.edSenderName);
            this.wpAccountName.Controls.Add(this.label10);
            this.wpAccountName.Controls.Add(this.edSenderEmail);
            this.wpAccountName.Controls.Add(this.label11);
            this.wpAccountName.Controls.Add(this.label5);
            this.wpAccountName.Controls.Add(this.edUsername);
            this.wpAccountName.Controls.Add(this.label6);
            this.wpAccountName.Controls.Add(this.edPassword);
            this.wpAccountName.Controls.Add(this.label4);
            this.wpAccountName.Name = "wpAccountName";
            this.wpAccountName.Text = "Account";
            this.wpAccountName.PageInit += new System.EventHandler(this.wpAccountName_PageInit);
            this.wpAccountName.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpAccountName_PageValidating);
            this.wpAccountName.PageCommit += new System.EventHandler(this.wpAccountName_PageCommit);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 23);
            this.label2.Name = "label2";
            this.label2.Text = "Account name:";
            // 
            // edNewAccountName
            // 
            this.edNewAccountName.Location = new System.Drawing.Point(150, 20);
            this.edNewAccountName.Name = "edNewAccountName";
            this.edNewAccountName.Size = new System.Drawing.Size(250, 20);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(150, 45);
            this.label3.Name = "label3";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(20, 73);
            this.label9.Name = "label9";
            this.label9.Text = "Your name:";
            // 
            // edSenderName
            // 
            this.edSenderName.Location = new System.Drawing.Point(150, 70);
            this.edSenderName.Name = "edSenderName";
            this.edSenderName.Size = new System.Drawing.Size(250, 20);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(20, 103);
            this.label10.Name = "label10";
            this.label10.Text = "Email address:";
            // 
            // edSenderEmail
            // 
            this.edSenderEmail.Location = new System.Drawing.Point(150, 100);
            this.edSenderEmail.Name = "edSenderEmail";
            this.edSenderEmail.Size = new System.Drawing.Size(250, 20);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(150, 125);
            this.label11.Name = "label11";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 153);
            this.label5.Name = "label5";
            this.label5.Text = "User name:";
            // 
            // edUsername
            // 
            this.edUsername.Location = new System.Drawing.Point(150, 150);
            this.edUsername.Name = "edUsername";
            this.edUsername.Size = new System.Drawing.Size(250, 20);
            this.edUsername.Leave += new System.EventHandler(this.edUsername_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 183);
            this.label6.Name = "label6";
            this.label6.Text = "Password:";
            // 
            // edPassword
            // 
            this.edPassword.Location = new System.Drawing.Point(150, 180);
            this.edPassword.Name = "edPassword";
            this.edPassword.Properties.UseSystemPasswordChar = true;
            this.edPassword.Size = new System.Drawing.Size(250, 20);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(150, 205);
            this.label4.Name = "label4";
            // 
            // wpAccountDetails
            // 
            this.wpAccountDetails.Controls.Add(this.label7);
            this.wpAccountDetails.Controls.Add(this.label8);
            this.wpAccountDetails.Name = "wpAccountDetails";
            this.wpAccountDetails.Text = "Account Details";
            this.wpAccountDetails.PageInit += new System.EventHandler(this.wpAccountDetails_PageInit);
            this.wpAccountDetails.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.wpAccountDetails_PageValidating);
            this.wpAccountDetails.PageCommit += new System.EventHandler(this.wpAccountDetails_PageCommit);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 20);
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(20, 45);
            this.label8.Name = "label8";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            // 
            // frmEmailNewAcctWizard
            // 
            this.ClientSize = new System.Drawing.Size(600, 440);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmEmailNewAcctWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Email Account";
            this.Shown += new System.EventHandler(this.frmEmailNewAcctWizard_Shown);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage wpWelcome;
        private DevExpress.XtraWizard.WizardPage wpAccountDetails;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wpAccountName;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit edNewAccountName;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.TextEdit edPassword;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.TextEdit edSenderEmail;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.TextEdit edSenderName;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraWizard.WizardPage wpSelectService;
        private DevExpress.XtraEditors.RadioGroup rgEmailAccounts;
        private DraraTix.HelpPanel HelpPanel1;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraWizard.WizardPage wpOffice365;
        private DevExpress.XtraWizard.WizardPage wpGMAIL;
        private DraraTix.InfoPanel infoPanel1;
        private DevExpress.XtraEditors.SimpleButton btOffice365SignIn;
        private DraraTix.InfoPanel infoPanel2;
        private DevExpress.XtraEditors.SimpleButton btGmailSignIn;
        private DraraTix.HelpPanel errorOffice365;
        private DevExpress.XtraEditors.MemoEdit memoOffice365ErrorMsg;
        private DevExpress.XtraEditors.MemoEdit memoGmailErrorMsg;
        private DraraTix.HelpPanel errorGmail;
    }
}

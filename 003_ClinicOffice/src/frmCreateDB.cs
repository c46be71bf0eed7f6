/*
 * Collects the details for a new clinic database and, on OK, sets it up in a fixed order: connect
 * with the admin account from conf, create the tables through BKFPTables, add occupation
 * categories, then add one staff login that has every role. If any step fails, a message is shown
 * and the dialog stays open; DialogResult becomes OK only after all of them succeed. The remaining
 * Create* helpers each fill one data object and add it through its DAL's AddByalias, one lookup
 * row per call. The full-path label follows the database name as it is typed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using PennyLib;
using Devart.Data.PostgreSql;
using CoreUtils;
using ClinicDB;
using CO_Forms;
namespace ClinicOffice
{
    public class frmCreateDB : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit edDatabaseName;
        private System.Windows.Forms.Label lb2;
        private DevExpress.XtraEditors.TextEdit edClinicName;
        private System.Windows.Forms.Label lb3;
        private DevExpress.XtraEditors.TextEdit edTitle;
        private DevExpress.XtraEditors.TextEdit edFirstname;
        private DevExpress.XtraEditors.TextEdit edLastname;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit edPassword1;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit edPassword2;
        private DevExpress.XtraEditors.TextEdit edFolder;
        private System.Windows.Forms.Label lb4;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbFullPath;
        private DraraTix.CaptionBar captionBar1;
        private MyHelpTip myHelpTip1;
        private MyHelpTip myHelpTip2;
        private MyHelpTip myHelpTip3;
        private MyHelpTip myHelpTip4;
        private MyHelpTip myHelpTip5;
        private MyHelpTip myHelpTip6;

        public frmCreateDB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always returns lower case, e.g. "ClinicA" gives "clinica"; the connection in btOK_Click
        /// uses the text exactly as typed.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return this.edDatabaseName.Text.ToLower();
            }
        }
        /// <summary>
        /// Returned exactly as typed, with no check.
        /// </summary>
        public string DatabaseFolder
        {
            get
            {
                return this.edFolder.Text;
            }
        }

        /// <summary>
        /// Only the database name, username and first password have a not-blank rule; the two
        /// password boxes must match before anything is created.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            using (WaitCursor wc = new WaitCursor())
            {
                // Validate fails when the database name, username or first password is blank; in
                // that case the click does nothing more.
                if (this.dxValidationProvider1.Validate())
                {
                    // An ordinal, case-sensitive comparison; a mismatch shows a message, and the
                    // tables are never touched.
                    if (this.edPassword1.Text != this.edPassword2.Text)
                    {
                        App.Msg.MsgBox("The passwords do not match!", "Error", app_msg.msg_ok);
                        return;
                    }
                    try
                    {
                        // Connects to the database named in the editor using the admin account
                        // from conf, not the new user's login.
                        PgSQLConnect pgSql1 = new PgSQLConnect(this.edDatabaseName.Text, CO_Forms.conf.AdminDBUserName, CO_Forms.conf.AdminDBPassword);
                        pgSql1.OpenDB();
                        if (pgSql1.CheckConnection())
                        {
                            //Create BKFP Tables
                            BKFPTables t = new BKFPTables(pgSql1);
                            // Setup reports failure as message text; a null or whitespace result
                            // means success.
                            String result = t.Setup();
                            if (!String.IsNullOrWhiteSpace(result))
                            {
                                App.Msg.MsgBox(result, "Error", app_msg.msg_ok);
                            }
                            else
                            {
                                // The occupation rows are added before the staff insert, so they
                                // remain even if that insert fails.
                                CreateOccupationRecords();
                                //Insert staff_id to 0
                                StaffDAL staffDal = new StaffDAL();
                                UserDetails ud = new UserDetails();
                                // The first staff record uses 0 for its staff, job category and
                                // staff category ids.
                                ud.StaffID = 0;
                                #region Login_ID
                                ud.Login_ID = this.edUsername.Text;
                                #endregion
                                // The name is first name, a space, then last name; edTitle and
                                // edClinicName are not read here, and two blank names give a
                                // single space.
                                ud.Name = this.edFirstname.Text + " " + this.edLastname.Text;
                                ud.JobCat_ID = 0;
                                ud.StaffCat_ID = 0;

                                ud.Password = this.edPassword1.Text;

                                // This first user gets all five role flags set.
                                ud.IsSysMan = true;
                                ud.IsOffice = true;
                                ud.IsFinance = true;
                                ud.IsClinician = true;
                                ud.IsAppointment = true;

                                // CleanTable is called before the administrator is added, so the
                                // new login goes into the staff table after that call.
                                staffDal.CleanTable();

                                staffDal.AddByalias(ud);
                                // An insert error is shown and the dialog stays open.
                                if (!String.IsNullOrWhiteSpace(staffDal.LastErrorMessage))
                                {
                                    frmMsg.OK("Error", "Error inserting Staff: '" + staffDal.LastErrorMessage + "'");
                                    return;
                                }


                                // Setting DialogResult on a modal dialog closes it; this is the
                                // only success path.
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                        else
                        {
                            App.Msg.MsgBox("Error connecting to database!", "Error", app_msg.msg_ok);
                        }
                    }
                    catch (Exception ex) 
                    {
                        CoreUtils.LogException(ex);
                        App.Msg.MsgBox(ex.ToString(), "Error", app_msg.msg_ok);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Adds nine occupation categories, each named with a leading number from 1 to 9. The
        /// method is static, so it can be called without an instance of this form.
        /// </summary>
        public static void CreateOccupationRecords()
        {
            CreateOccupation("1 - Managers & Admin Jobs");
            CreateOccupation("2 - Professional Jobs");
            CreateOccupation("3 - Associate Professional & Technical Jobs");
            CreateOccupation("4 - Administrative & Secretarial Jobs");
            CreateOccupation("5 - Skilled Trades Occupations");
            CreateOccupation("6 - Personal Service Jobs");
            CreateOccupation("7 - Sales & Customer Service Jobs");
            CreateOccupation("8 - Plant & Machine Operatives");
            CreateOccupation("9 - Other Occupations");
        }
        /// <summary>
        /// Ticket statuses get explicit ids 1 to 3, and 1 and 3 are flagged closed; the nine ticket
        /// types are added by name only, letting their ids come from the DAL.
        /// </summary>
        public static void CreateTicketRecords()
        {
            CreateTicketStatus(1, "AUTO CLOSE", true);
            CreateTicketStatus(2, "OPEN", false);
            CreateTicketStatus(3, "CLOSED", true);
            CreateTicketType("ACCESSIBILITY");
            CreateTicketType("BILLING");
            CreateTicketType("DISSATISFACTION");
            CreateTicketType("INTERNET");
            CreateTicketType("MAINTENANCE");
            CreateTicketType("MEDICAL");
            CreateTicketType("NON-ACCESSIBILITY");
            CreateTicketType("STAFFTYPE");
            CreateTicketType("TELEPHONE");
        }

        private void edDatabaseName_EditValueChanged(object sender, EventArgs e)
        {
            // The label shows the patient-signatures path from conf, then the database name, then
            // the trailing characters in the literal. The Leave handler sets the same text.
            this.lbFullPath.Text = conf.pathTo_PatientSignatures + this.edDatabaseName.Text + "\\\\";
        }

        private void edDatabaseName_Leave(object sender, EventArgs e)
        {
            this.lbFullPath.Text = conf.pathTo_PatientSignatures + this.edDatabaseName.Text + "\\\\";
        }

        /// <summary>
        /// Every status added here has Is_Status_For_History set to false; color is passed through
        /// as an int.
        /// </summary>
        private void CreateAppStatus(string name, int color, bool cancelled)
        {
            AppStatusDAL t = new AppStatusDAL();
            AppStatusData d = new AppStatusData();
            d.Name = name;
            d.Color = color;
            d.Is_Cancelled = cancelled;
            d.Is_Status_For_History = false;
            t.AddByalias(d);
        }

        /// <summary>
        /// Duration is stored as the given string; a null item_id leaves the type without a linked
        /// item.
        /// </summary>
        private void CreateAppType(string name, int color, string duration, long? item_id)
        {
            AppTypeDAL t = new AppTypeDAL();
            AppTypeData d = new AppTypeData();
            d.Ap_Type=name;
            d.Color=color;
            d.Duration=duration;
            d.Item_ID = item_id;
            t.AddByalias(d);
        }
        
        /// <summary>
        /// Unlike most helpers, the caller chooses the id, so CreateItem can refer to the category
        /// by that same id.
        /// </summary>
        private void CreateItemCat(long id, string name)
        {
            ItempackCatDAL t = new ItempackCatDAL();
            ItempackCatData d = new ItempackCatData();
            d.Id=id;
            d.ItemGrpCat=name;
            t.AddByalias(d);
        }

        /// <summary>
        /// The name goes into both Description1 and Name, salecost is copied into Manucost, Outcost
        /// and Qty, and every item is marked for sale.
        /// </summary>
        private void CreateItem(long id, string name, decimal salecost, long itemcat_id)
        {
            ItempackDAL t = new ItempackDAL();
            ItempackData d = new ItempackData();
            d.Id=id;
            d.Description1=name;
            d.Name=name;
            d.Manucost = salecost;
            d.Outcost = salecost;
            d.Qty = salecost;
            d.IsSale = true;
            d.ItemGroupCat_ID = itemcat_id;
            t.AddByalias(d);
        }

        private void CreateCaseType(string name)
        {
            CaseTypeDAL t = new CaseTypeDAL();
            CaseTypeData d = new CaseTypeData();
            d.Description = name;
            t.AddByalias(d);
        }

        private void CreateContCat(string name)
        {
            ContCatDAL t = new ContCatDAL();
            ContCatData d = new ContCatData();
            d.Category = name;
            t.AddByalias(d);
        }

        private void CreateFlagType( string name)
        {
            FlagTypeDAL t = new FlagTypeDAL();
            FlagTypeData d = new FlagTypeData();
            d.FlagDesc = name;
            t.AddByalias(d);
        }

        private void CreateMaritalStatus(string name)
        {
            MaritalStatusDAL t = new MaritalStatusDAL();
            MaritalStatusData d = new MaritalStatusData();
            d.Marital_Status = name;
            t.AddByalias(d);
        }

        /// <summary>
        /// Static so that the static CreateOccupationRecords can call it.
        /// </summary>
        private static void CreateOccupation(string name)
        {
            OccupationDAL t = new OccupationDAL();
            OccupationData d = new OccupationData();
            d.OccpSkillCat = name;
            t.AddByalias(d);
        }

        private void CreateOutcome(string name)
        {
            OutcomeDAL t = new OutcomeDAL();
            OutcomeData d = new OutcomeData();
            d.Description = name;
            t.AddByalias(d);
        }

        private void CreatePatCat( string name)
        {
            PatCatDAL t = new PatCatDAL();
            PatCatData d = new PatCatData();
            d.PatCategory = name;
            t.AddByalias(d);
        }

        /// <summary>
        /// inactive sets the PatInactive flag on the new status.
        /// </summary>
        private void CreatePatStatus(string name, bool inactive)
        {
            PatStatusDAL t = new PatStatusDAL();
            PatStatusData d = new PatStatusData();
            d.PatStatusDesc = name;
            d.PatInactive = inactive;
            t.AddByalias(d);
        }

        private void CreatePayMethod(string name)
        {
            PayMethodDAL t = new PayMethodDAL();
            PayMethodData d = new PayMethodData();
            d.Description = name;
            t.AddByalias(d);
        }

        private void CreateRoom(string name)
        {
            RoomDAL t = new RoomDAL();
            RoomData d = new RoomData();
            d.Rm_Name = name;
            t.AddByalias(d);
        }

        private void CreateStaffCat(string name)
        {
            StaffCatDAL t = new StaffCatDAL();
            StaffCatData d = new StaffCatData();
            d.StaffCatDesc = name;
            t.AddByalias(d);
        }

        public static void CreateActLogType(string name)
        {
            ActLogTypeDAL t = new ActLogTypeDAL();
            ActLogTypeData d = new ActLogTypeData();
            d.Name = name;
            t.AddByalias(d);
        }

        /// <summary>
        /// The id is set explicitly, matching the fixed ids 1 to 3 used in CreateTicketRecords.
        /// </summary>
        private static void CreateTicketStatus(long id, string name, bool isclosed)
        {
            TicketStatusDAL t = new TicketStatusDAL();
            TicketStatusData d = new TicketStatusData();
            d.Id = id;
            d.Name = name;
            d.IsClosed = isclosed;
            t.AddByalias(d);
        }

        private static void CreateTicketType(string name)
        {
            TicketTypeDAL t = new TicketTypeDAL();
            TicketTypeData d = new TicketTypeData();
            d.Name = name;
            t.AddByalias(d);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// One not-blank rule is shared by three editors. AcceptButton makes Enter run btOK_Click;
        /// btCancel closes the dialog through its DialogResult of Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule notBlankRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.edDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.lb2 = new System.Windows.Forms.Label();
            this.edClinicName = new DevExpress.XtraEditors.TextEdit();
            this.lb3 = new System.Windows.Forms.Label();
            this.edTitle = new DevExpress.XtraEditors.TextEdit();
            this.edFirstname = new DevExpress.XtraEditors.TextEdit();
            this.edLastname = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edPassword1 = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.edPassword2 = new DevExpress.XtraEditors.TextEdit();
            this.lb4 = new System.Windows.Forms.Label();
            this.edFolder = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.lbFullPath = new System.Windows.Forms.Label();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.myHelpTip1 = new MyHelpTip();
            this.myHelpTip2 = new MyHelpTip();
            this.myHelpTip3 = new MyHelpTip();
            this.myHelpTip4 = new MyHelpTip();
            this.myHelpTip5 = new MyHelpTip();
            this.myHelpTip6 = new MyHelpTip();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Caption = "Create New Database";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Text = "Database Name:";
            // 
            // edDatabaseName
            // 
            this.edDatabaseName.Location = new System.Drawing.Point(140, 16);
            this.edDatabaseName.Name = "edDatabaseName";
            this.edDatabaseName.Size = new System.Drawing.Size(200, 20);
            this.edDatabaseName.EditValueChanged += new System.EventHandler(this.edDatabaseName_EditValueChanged);
            this.edDatabaseName.Leave += new System.EventHandler(this.edDatabaseName_Leave);
            // 
            // myHelpTip1
            // 
            this.myHelpTip1.Location = new System.Drawing.Point(346, 16);
            this.myHelpTip1.Name = "myHelpTip1";
            // 
            // lb2
            // 
            this.lb2.AutoSize = true;
            this.lb2.Location = new System.Drawing.Point(12, 47);
            this.lb2.Name = "lb2";
            this.lb2.Text = "Clinic Name:";
            // 
            // edClinicName
            // 
            this.edClinicName.Location = new System.Drawing.Point(140, 44);
            this.edClinicName.Name = "edClinicName";
            this.edClinicName.Size = new System.Drawing.Size(200, 20);
            // 
            // myHelpTip2
            // 
            this.myHelpTip2.Location = new System.Drawing.Point(346, 44);
            this.myHelpTip2.Name = "myHelpTip2";
            // 
            // lb3
            // 
            this.lb3.AutoSize = true;
            this.lb3.Location = new System.Drawing.Point(12, 75);
            this.lb3.Name = "lb3";
            this.lb3.Text = "Administrator:";
            // 
            // edTitle
            // 
            this.edTitle.Location = new System.Drawing.Point(140, 72);
            this.edTitle.Name = "edTitle";
            this.edTitle.Size = new System.Drawing.Size(50, 20);
            // 
            // edFirstname
            // 
            this.edFirstname.Location = new System.Drawing.Point(194, 72);
            this.edFirstname.Name = "edFirstname";
            this.edFirstname.Size = new System.Drawing.Size(70, 20);
            // 
            // edLastname
            // 
            this.edLastname.Location = new System.Drawing.Point(268, 72);
            this.edLastname.Name = "edLastname";
            this.edLastname.Size = new System.Drawing.Size(72, 20);
            // 
            // myHelpTip3
            // 
            this.myHelpTip3.Location = new System.Drawing.Point(346, 72);
            this.myHelpTip3.Name = "myHelpTip3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 103);
            this.label4.Name = "label4";
            this.label4.Text = "Username:";
            // 
            // edUsername
            // 
            this.edUsername.Location = new System.Drawing.Point(140, 100);
            this.edUsername.Name = "edUsername";
            this.edUsername.Size = new System.Drawing.Size(200, 20);
            // 
            // myHelpTip4
            // 
            this.myHelpTip4.Location = new System.Drawing.Point(346, 100);
            this.myHelpTip4.Name = "myHelpTip4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 131);
            this.label5.Name = "label5";
            this.label5.Text = "Password:";
            // 
            // edPassword1
            // 
            this.edPassword1.Location = new System.Drawing.Point(140, 128);
            this.edPassword1.Name = "edPassword1";
            this.edPassword1.Properties.PasswordChar = '*';
            this.edPassword1.Size = new System.Drawing.Size(200, 20);
            // 
            // myHelpTip5
            // 
            this.myHelpTip5.Location = new System.Drawing.Point(346, 128);
            this.myHelpTip5.Name = "myHelpTip5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 159);
            this.label6.Name = "label6";
            this.label6.Text = "Confirm Password:";
            // 
            // edPassword2
            // 
            this.edPassword2.Location = new System.Drawing.Point(140, 156);
            this.edPassword2.Name = "edPassword2";
            this.edPassword2.Properties.PasswordChar = '*';
            this.edPassword2.Size = new System.Drawing.Size(200, 20);
            // 
            // lb4
            // 
            this.lb4.AutoSize = true;
            this.lb4.Location = new System.Drawing.Point(12, 187);
            this.lb4.Name = "lb4";
            this.lb4.Text = "Data Folder:";
            // 
            // edFolder
            // 
            this.edFolder.Location = new System.Drawing.Point(140, 184);
            this.edFolder.Name = "edFolder";
            this.edFolder.Size = new System.Drawing.Size(200, 20);
            // 
            // myHelpTip6
            // 
            this.myHelpTip6.Location = new System.Drawing.Point(346, 184);
            this.myHelpTip6.Name = "myHelpTip6";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 215);
            this.label7.Name = "label7";
            this.label7.Text = "Full Path:";
            // 
            // lbFullPath
            // 
            this.lbFullPath.AutoSize = true;
            this.lbFullPath.Location = new System.Drawing.Point(140, 215);
            this.lbFullPath.Name = "lbFullPath";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(184, 248);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 24);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(265, 248);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 24);
            this.btCancel.Text = "Cancel";
            // 
            // dxValidationProvider1
            // 
            notBlankRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            notBlankRule.ErrorText = "A value is required";
            this.dxValidationProvider1.SetValidationRule(this.edDatabaseName, notBlankRule);
            this.dxValidationProvider1.SetValidationRule(this.edUsername, notBlankRule);
            this.dxValidationProvider1.SetValidationRule(this.edPassword1, notBlankRule);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edDatabaseName);
            this.panel1.Controls.Add(this.myHelpTip1);
            this.panel1.Controls.Add(this.lb2);
            this.panel1.Controls.Add(this.edClinicName);
            this.panel1.Controls.Add(this.myHelpTip2);
            this.panel1.Controls.Add(this.lb3);
            this.panel1.Controls.Add(this.edTitle);
            this.panel1.Controls.Add(this.edFirstname);
            this.panel1.Controls.Add(this.edLastname);
            this.panel1.Controls.Add(this.myHelpTip3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edUsername);
            this.panel1.Controls.Add(this.myHelpTip4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edPassword1);
            this.panel1.Controls.Add(this.myHelpTip5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edPassword2);
            this.panel1.Controls.Add(this.lb4);
            this.panel1.Controls.Add(this.edFolder);
            this.panel1.Controls.Add(this.myHelpTip6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.lbFullPath);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // frmCreateDB
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Database";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

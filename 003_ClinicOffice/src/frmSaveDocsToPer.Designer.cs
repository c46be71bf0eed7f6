namespace ClinicOffice
{
    partial class frmSaveDocsToPer
    {
        /// <summary>The dialog's controls (its first-commit file declares them and holds no InitializeComponent).</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.helpPanel1 = new DraraTix.HelpPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlPer = new System.Windows.Forms.Panel();
            this.lbPer = new DevExpress.XtraEditors.LabelControl();
            this.edPerID = new MyPerLookupEdit();
            this.lbPerName = new DevExpress.XtraEditors.LabelControl();
            this.pnlPtLocation = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.rgPtLocation = new DevExpress.XtraEditors.RadioGroup();
            this.pnlRecType = new System.Windows.Forms.Panel();
            this.rgRecType = new DevExpress.XtraEditors.RadioGroup();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.clbFiles = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lbSelectAll = new DraraTix.HyperlinkLabel();
            this.lbSelectNone = new DraraTix.HyperlinkLabel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlShowAfterSave = new System.Windows.Forms.Panel();
            this.cbShowAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btLater = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // captionBar1
            this.captionBar1.Caption = "Save documents";
            this.captionBar1.Description = "Choose the person and where the documents are saved";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Height = 48;
            // pnlPer: the person
            this.lbPer.Text = "Person:";
            this.lbPer.SetBounds(10, 10, 60, 20);
            this.edPerID.SetBounds(80, 8, 200, 22);
            this.edPerID.Name = "edPerID";
            this.edPerID.OnPerChanged += this.edPerID_OnPerChanged;
            this.lbPerName.SetBounds(290, 10, 220, 20);
            this.pnlPer.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbPer, this.edPerID, this.lbPerName });
            this.pnlPer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPer.Height = 38;
            // pnlPtLocation: where in the patient's records
            this.labelControl3.Text = "Save to:";
            this.labelControl3.SetBounds(10, 8, 60, 20);
            this.rgPtLocation.SetBounds(80, 4, 430, 28);
            this.rgPtLocation.Name = "rgPtLocation";
            this.rgPtLocation.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Documents"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "EHR"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Case"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Session") });
            this.rgPtLocation.SelectedIndexChanged += this.rgRecType_SelectedIndexChanged;
            this.pnlPtLocation.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelControl3, this.rgPtLocation });
            this.pnlPtLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPtLocation.Height = 36;
            // pnlRecType: what each place means for the chosen person
            this.rgRecType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgRecType.Name = "rgRecType";
            this.rgRecType.Enabled = false;
            this.rgRecType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Patient documents"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Patient EHR"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Case"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Session") });
            this.rgRecType.SelectedIndexChanged += this.rgRecType_SelectedIndexChanged;
            this.pnlRecType.Controls.Add(this.rgRecType);
            this.pnlRecType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecType.Height = 104;
            // pnlFiles: the files, ticked to be saved
            this.labelControl2.Text = "Files:";
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.clbFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbFiles.Name = "clbFiles";
            this.lbSelectAll.Text = "Select all";
            this.lbSelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSelectAll.Click += this.lbSelectAll_Click;
            this.lbSelectNone.Text = "Select none";
            this.lbSelectNone.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSelectNone.Click += this.lbSelectNone_Click;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbSelectNone, this.lbSelectAll });
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 22;
            this.pnlFiles.Controls.AddRange(new System.Windows.Forms.Control[] { this.clbFiles, this.panel1, this.labelControl2 });
            this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            // pnlShowAfterSave
            this.cbShowAfterSave.Text = "Show the documents after saving";
            this.cbShowAfterSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShowAfterSave.Controls.Add(this.cbShowAfterSave);
            this.pnlShowAfterSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlShowAfterSave.Height = 26;
            // pnlBottom: the buttons
            this.btOK.Text = "OK";
            this.btOK.Name = "btOK";
            this.btOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btOK.Width = 90;
            this.btOK.Click += this.btOK_Click;
            this.btLater.Text = "Later";
            this.btLater.Dock = System.Windows.Forms.DockStyle.Right;
            this.btLater.Width = 90;
            this.btLater.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btCancel.Text = "Cancel";
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.Width = 90;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.btOK, this.btLater, this.btCancel });
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(6);
            this.pnlBottom.Height = 40;
            this.helpPanel1.Visible = false;
            // frmSaveDocsToPer
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(530, 440);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlFiles, this.pnlShowAfterSave, this.pnlBottom, this.pnlRecType, this.pnlPtLocation, this.pnlPer, this.captionBar1, this.helpPanel1 });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveDocsToPer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save documents to a person";
            this.FormClosed += this.frmSaveDocsToPer_FormClosed;
            this.ResumeLayout(false);
        }
    }
}

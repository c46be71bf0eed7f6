using System.Drawing;
using System.Windows.Forms;

namespace ObvaNex
{
    // The layout of the rule editor (its InitializeComponent is in no file of the first commit): the
    // rule's name, description and member of staff on the left, when it runs below them, its text
    // (with the settings' links) on the right, the buttons and the status bar at the bottom.
    public partial class frmPCRuleEditor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.label6 = new Label(); this.edName = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new Label(); this.edDescription = new DevExpress.XtraEditors.MemoEdit();
            this.label2 = new Label(); this.edStaff = new DevExpress.XtraEditors.ButtonEdit();
            this.label8 = new Label(); this.rgAutoRunType = new DevExpress.XtraEditors.RadioGroup();
            this.label9 = new Label(); this.edComputer = new DevExpress.XtraEditors.ButtonEdit();
            this.label1 = new Label(); this.cbOnlyDays = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label3 = new Label(); this.edRunInterval = new DevExpress.XtraEditors.SpinEdit(); this.cbRunIntervalType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new Label(); this.edRunTime = new DevExpress.XtraEditors.TimeEdit();
            this.label7 = new Label(); this.edNextRun = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.webBrowser1 = new WebBrowser();
            this.btRun = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip1 = new StatusStrip();
            this.lbStatusBar = new ToolStripStatusLabel();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.SuspendLayout();

            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Caption = "Rule";
            this.captionBar1.Description = "What the rule does, and when it runs";
            int y = 48;
            Place(label6, "Name", edName, "edName", ref y, 22);
            Place(label4, "Description", edDescription, "edDescription", ref y, 60);
            Place(label2, "Runs for (staff)", edStaff, "edStaff", ref y, 22);
            this.edStaff.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.edStaff.ButtonClick += this.edStaff_ButtonClick;
            Place(label8, "Runs", rgAutoRunType, "rgAutoRunType", ref y, 76);
            this.rgAutoRunType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Only when run by hand"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Automatically"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Only on the computer below") });
            this.rgAutoRunType.SelectedIndexChanged += this.rgAutoRunType_SelectedIndexChanged;
            Place(label9, "Computer", edComputer, "edComputer", ref y, 22);
            this.edComputer.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.edComputer.ButtonClick += this.edComputer_ButtonClick;
            Place(label1, "Only on days", cbOnlyDays, "cbOnlyDays", ref y, 70);
            string[] days = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            for (int i = 0; i < days.Length; i++)
                this.cbOnlyDays.Properties.Items.Add(1 << i, days[i]);
            this.cbOnlyDays.ItemCheck += (s, e) => BeginInvoke((MethodInvoker)UpdateControls);
            Place(label3, "Every", edRunInterval, "edRunInterval", ref y, 22);
            this.edRunInterval.Width = 60;
            this.edRunInterval.Minimum = 1;
            this.cbRunIntervalType.Location = new Point(this.edRunInterval.Right + 6, this.edRunInterval.Top);
            this.cbRunIntervalType.Width = 100;
            this.cbRunIntervalType.Name = "cbRunIntervalType";
            this.cbRunIntervalType.Properties.Items.AddRange(new object[] { "Minutes", "Hours", "Days" });
            this.cbRunIntervalType.SelectedIndexChanged += (s, e) => UpdateControls();
            Place(label5, "At", edRunTime, "edRunTime", ref y, 22);
            Place(label7, "Next run", edNextRun, "edNextRun", ref y, 22);
            this.labelControl1.Location = new Point(12, y); this.labelControl1.AutoSize = true;
            this.labelControl1.Text = "Click a setting in the rule's text to change it.";
            this.labelControl2.Visible = this.labelControl3.Visible = false;

            this.webBrowser1.Location = new Point(360, 48);
            this.webBrowser1.Size = new Size(420, y - 48);
            this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Navigating += this.webBrowser1_Navigating;

            y += 28;
            SimpleButton(btRun, "Run now", 12, y, this.btRun_Click);
            SimpleButton(btDelete, "Delete", 100, y, this.btDelete_Click);
            SimpleButton(btOK, "OK", 610, y, this.btOK_Click);
            SimpleButton(btCancel, "Cancel", 696, y, null);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.statusStrip1.Items.Add(this.lbStatusBar);

            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.captionBar1);
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(792, y + 60);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPCRuleEditor";
            this.Text = "Rule Editor";
            this.Shown += this.frmRuleEditor_Shown;
            this.FormClosed += this.frmRuleEditor_FormClosed;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>A caption at the left and its edit beside it, one under the other.</summary>
        private void Place(Label Caption, string Text, Control Edit, string Name, ref int Y, int Height)
        {
            Caption.Text = Text;
            Caption.Location = new Point(12, Y + 3);
            Caption.AutoSize = true;
            Edit.Location = new Point(120, Y);
            Edit.Size = new Size(226, Height);
            Edit.Name = Name;
            Controls.Add(Caption);
            Controls.Add(Edit);
            if (Edit == edRunInterval) Controls.Add(cbRunIntervalType);
            Y += Height + 8;
        }

        private void SimpleButton(DevExpress.XtraEditors.SimpleButton Button, string Text, int X, int Y, System.EventHandler Click)
        {
            Button.Text = Text;
            Button.Location = new Point(X, Y);
            Button.Size = new Size(80, 26);
            Button.Name = "bt" + Text.Replace(" ", "");
            if (Click != null) Button.Click += Click;
            Controls.Add(Button);
        }
    }
}

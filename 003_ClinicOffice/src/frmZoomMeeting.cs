/*
 * Collects Zoom meeting options in a dialog: a caller fills the properties before showing it and
 * reads them back after OK, and each property maps straight onto one control. OK is refused while
 * the topic is blank. Checking the password box enables the password field and fills it with a
 * random six-digit value if it is empty, and the editor's button regenerates that value. The same
 * handler is also wired to the two meeting ID radio buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
	public class frmZoomMeeting : DevExpress.XtraEditors.XtraForm
	{
		#region ======= Properties =======
		/// <summary>
		/// Only sets the label text; no date parsing happens here.
		/// </summary>
		public string DateTime
		{
			get { return lbDateTime.Text; }
			set { lbDateTime.Text = value; }
		}
		public string Topic
		{
			get { return edTopic.EditValue.ToStr(); }
			set { edTopic.EditValue = value; }
		}
		public string Description
		{
			get { return edDescription.EditValue.ToStr(); }
			set { edDescription.EditValue = value; }
		}
		public bool UsePMI
		{
			get { return rbMeetingIDPMI.Checked; }
			// Sets both radio buttons explicitly, so each value leaves exactly one of them
			// checked.
			set { rbMeetingIDPMI.Checked = value; rbMeetingIDAuto.Checked = !value; }
		}
		public bool PasswordReq
		{
			get { return cbPassword.Checked; }
			set { cbPassword.Checked = value; }
		}
		public string Password
		{
			get { return edPassword.EditValue.ToStr(); }
			set { edPassword.EditValue = value; }
		}
		public bool WaitingRoom
		{
			get { return cbWaitingRoom.Checked; }
			set { cbWaitingRoom.Checked = value; }
		}
		public bool JoinBeforeHost
		{
			get { return cbJoinBeforeHost.Checked; }
			set { cbJoinBeforeHost.Checked = value; }
		}
		#endregion ======= Properties =======

		#region ======= Construction =======
		public frmZoomMeeting()
		{
			InitializeComponent();
		}
		private void frmZoomMeeting_FormClosed(object sender, FormClosedEventArgs e)
		{
		}
		/// <summary>
		/// btOK's DialogResult is OK, so setting it to None here cancels the close and keeps the
		/// entered values.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			if (edTopic.EditValue.csIsBlank())
			{
				XtraMessageBox.Show("A zoom meeting requires a 'Topic'.", "Missing Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
		}
		/// <summary>
		/// Also runs when the meeting ID radio buttons change, where it only re-syncs the password
		/// field with the checkbox.
		/// </summary>
		private void cbPassword_CheckedChanged(object sender, EventArgs e)
		{
			edPassword.Enabled = cbPassword.Checked;
			// Fills only a blank field, so a password typed or generated earlier is kept.
			if (cbPassword.Checked && edPassword.EditValue.csIsBlank()) edPassword.EditValue = GetRandom6Digits();
		}
		private void edPassword_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			edPassword.EditValue = GetRandom6Digits();
		}

		/// <summary>
		/// The lower bound of 100000 keeps the first digit nonzero, so the string has six
		/// characters.
		/// </summary>
		private string GetRandom6Digits()
		{
			// https://support.zoom.us/hc/en-us/articles/360033559832-Meeting-and-webinar-passwords#h_24ddd5d2-bc50-43a8-8ebd-2fa10c017035
			return Randomizer.GetRandomNumber(100000, 999999).ToString();
		}
		#endregion ======= Construction =======

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.edDescription = new DevExpress.XtraEditors.MemoEdit();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.btOK = new DevExpress.XtraEditors.SimpleButton();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.edTopic = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.lbDateTime = new DevExpress.XtraEditors.LabelControl();
			this.edPassword = new DevExpress.XtraEditors.ButtonEdit();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.cbPassword = new DevExpress.XtraEditors.CheckEdit();
			this.cbWaitingRoom = new DevExpress.XtraEditors.CheckEdit();
			this.cbJoinBeforeHost = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.rbMeetingIDAuto = new DevExpress.XtraEditors.CheckEdit();
			this.rbMeetingIDPMI = new DevExpress.XtraEditors.CheckEdit();
			this.cbRemember = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.edDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edTopic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbWaitingRoom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbJoinBeforeHost.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMeetingIDAuto.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMeetingIDPMI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRemember.Properties)).BeginInit();
			this.SuspendLayout();
			//
			//label1
			//
			this.label1.Location = new System.Drawing.Point(12, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Topic:";
			//
			//edDescription
			//
			this.edDescription.Location = new System.Drawing.Point(12, 117);
			this.edDescription.Name = "edDescription";
			this.edDescription.Size = new System.Drawing.Size(312, 96);
			this.edDescription.TabIndex = 3;
			//
			//label6
			//
			this.label6.Location = new System.Drawing.Point(13, 101);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(57, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "D&escription:";
			//
			//btOK
			//
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(168, 271);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 25);
			this.btOK.TabIndex = 9;
			this.btOK.Text = "&OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			//
			//btCancel
			//
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(248, 271);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 25);
			this.btCancel.TabIndex = 10;
			this.btCancel.Text = "&Cancel";
			//
			//captionBar1
			//
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Location = new System.Drawing.Point(0, 0);
			this.captionBar1.Name = "captionBar1";
			this.captionBar1.ShowImage = true;
			this.captionBar1.Size = new System.Drawing.Size(334, 29);
			this.captionBar1.TabIndex = 27;
			this.captionBar1.Text = "Zoom Meeting";
			//
			//edTopic
			//
			this.edTopic.Location = new System.Drawing.Point(68, 47);
			this.edTopic.Name = "edTopic";
			this.edTopic.Size = new System.Drawing.Size(256, 20);
			this.edTopic.TabIndex = 1;
			//
			//labelControl1
			//
			this.labelControl1.Location = new System.Drawing.Point(13, 32);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(17, 13);
			this.labelControl1.TabIndex = 28;
			this.labelControl1.Text = "&Date:";
			//
			//lbDateTime
			//
			this.lbDateTime.Location = new System.Drawing.Point(68, 32);
			this.lbDateTime.Name = "lbDateTime";
			this.lbDateTime.Size = new System.Drawing.Size(36, 13);
			this.lbDateTime.TabIndex = 29;
			this.lbDateTime.Text = "<x x x>";
			//
			//edPassword
			//
			this.edPassword.Location = new System.Drawing.Point(88, 40);
			this.edPassword.Name = "edPassword";
			this.edPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.edPassword.Size = new System.Drawing.Size(120, 20);
			this.edPassword.TabIndex = 1;
			this.edPassword.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edPassword_Properties_ButtonClick);
			//
			//panel3
			//
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Location = new System.Drawing.Point(9, 219);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(315, 2);
			this.panel3.TabIndex = 52;
			//
			//labelControl2
			//
			this.labelControl2.Location = new System.Drawing.Point(12, 164);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(53, 13);
			this.labelControl2.TabIndex = 54;
			this.labelControl2.Text = "Meeting ID:";
			//
			//cbPassword
			//
			this.cbPassword.Location = new System.Drawing.Point(8, 41);
			this.cbPassword.Name = "cbPassword";
			this.cbPassword.Properties.Caption = "Password";
			this.cbPassword.Size = new System.Drawing.Size(82, 19);
			this.cbPassword.TabIndex = 1;
			this.cbPassword.CheckedChanged += new System.EventHandler(this.cbPassword_CheckedChanged);
			//
			//cbWaitingRoom
			//
			this.cbWaitingRoom.Checked = true;
			this.cbWaitingRoom.Location = new System.Drawing.Point(60, 18);
			this.cbWaitingRoom.Name = "cbWaitingRoom";
			this.cbWaitingRoom.Properties.Caption = "Waiting Room";
			this.cbWaitingRoom.Size = new System.Drawing.Size(106, 19);
			this.cbWaitingRoom.TabIndex = 0;
			//
			//cbJoinBeforeHost
			//
			this.cbJoinBeforeHost.Location = new System.Drawing.Point(60, 63);
			this.cbJoinBeforeHost.Name = "cbJoinBeforeHost";
			this.cbJoinBeforeHost.Properties.Caption = "Participants can join anytime, either before or after the host";
			this.cbJoinBeforeHost.Size = new System.Drawing.Size(262, 19);
			this.cbJoinBeforeHost.TabIndex = 2;
			//
			//labelControl3
			//
			this.labelControl3.BackColor = System.Drawing.Color.Transparent;
			this.labelControl3.Location = new System.Drawing.Point(11, 3);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(55, 13);
			this.labelControl3.TabIndex = 47;
			this.labelControl3.Text = "Security (v5)";
			//
			//rbMeetingIDAuto
			//
			this.rbMeetingIDAuto.Checked = true;
			this.rbMeetingIDAuto.Location = new System.Drawing.Point(68, 160);
			this.rbMeetingIDAuto.Name = "rbMeetingIDAuto";
			this.rbMeetingIDAuto.Properties.Caption = "Automatically generate Meeting ID";
			this.rbMeetingIDAuto.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
			this.rbMeetingIDAuto.Properties.RadioGroupIndex = 1;
			this.rbMeetingIDAuto.Size = new System.Drawing.Size(254, 19);
			this.rbMeetingIDAuto.TabIndex = 2;
			this.rbMeetingIDAuto.CheckedChanged += new System.EventHandler(this.cbPassword_CheckedChanged);
			//
			//rbMeetingIDPMI
			//
			this.rbMeetingIDPMI.Location = new System.Drawing.Point(68, 182);
			this.rbMeetingIDPMI.Name = "rbMeetingIDPMI";
			this.rbMeetingIDPMI.Properties.Caption = "Use Personal Meeting ID (PMI)";
			this.rbMeetingIDPMI.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
			this.rbMeetingIDPMI.Properties.RadioGroupIndex = 1;
			this.rbMeetingIDPMI.Size = new System.Drawing.Size(254, 19);
			this.rbMeetingIDPMI.TabIndex = 3;
			this.rbMeetingIDPMI.CheckedChanged += new System.EventHandler(this.cbPassword_CheckedChanged);
			//
			//cbRemember
			//
			this.cbRemember.Location = new System.Drawing.Point(9, 276);
			this.cbRemember.Name = "cbRemember";
			this.cbRemember.Properties.Caption = "Use these Meeting options for all meetings";
			this.cbRemember.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgCheckBox2;
			this.cbRemember.Size = new System.Drawing.Size(175, 19);
			this.cbRemember.TabIndex = 55;
			//
			//frmZoomMeeting
			//
			this.Appearance.Options.UseBackColor = true;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(334, 305);
			this.Controls.Add(this.cbRemember);
			this.Controls.Add(this.rbMeetingIDPMI);
			this.Controls.Add(this.rbMeetingIDAuto);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.cbJoinBeforeHost);
			this.Controls.Add(this.cbPassword);
			this.Controls.Add(this.cbWaitingRoom);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.edPassword);
			this.Controls.Add(this.lbDateTime);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.edTopic);
			this.Controls.Add(this.captionBar1);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.edDescription);
			this.Controls.Add(this.label1);
			this.Icon = global::ClinicOffice.Properties.Resources.Zoom_14x14;
			this.Name = "frmZoomMeeting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zoom Meeting";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmZoomMeeting_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.edDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edTopic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbWaitingRoom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbJoinBeforeHost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMeetingIDAuto.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbMeetingIDPMI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRemember.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region ======= Cleanup =======
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion ======= Cleanup =======
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl label1;
		/// <summary>
		/// Public, unlike the other editors, so callers can reach the control directly as well as
		/// through Description.
		/// </summary>
		public DevExpress.XtraEditors.MemoEdit edDescription;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DraraTix.CaptionBar captionBar1;
		private DevExpress.XtraEditors.TextEdit edTopic;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl lbDateTime;
		private DevExpress.XtraEditors.ButtonEdit edPassword;
		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit cbPassword;
		private DevExpress.XtraEditors.CheckEdit cbWaitingRoom;
		private DevExpress.XtraEditors.CheckEdit cbJoinBeforeHost;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit rbMeetingIDAuto;
		private DevExpress.XtraEditors.CheckEdit rbMeetingIDPMI;
		private DevExpress.XtraEditors.CheckEdit cbRemember;
	}
}

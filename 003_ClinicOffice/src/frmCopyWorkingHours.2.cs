/*
 * Dialog where the user picks how working hours are copied. A simple copy takes everything; an
 * advanced copy chooses default, defined or both kinds of hours, which defined hours (current and
 * future, all, or a date range) and which weekdays. The caller sets the CopyFrom and CopyTo
 * captions, shows the dialog, then reads CopyType, DefinedCopyType, the Between dates and
 * SelectedDays or IsDOWSelected. SaveToString and LoadFromString keep the choices in one
 * semicolon-separated string. UpdateControls re-enables the controls after every choice change and
 * after loading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;

namespace ClinicOffice
{
	/// <summary>
	/// Lets the user choose which working hours are copied and for which days.
	/// </summary>
	public class frmCopyWorkingHours : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.DateEdit edBetween1;
		private DevExpress.XtraEditors.DateEdit edBetween2;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Label lbTime;
		private DevExpress.XtraEditors.RadioGroup rgCopyType;
		private DevExpress.XtraEditors.RadioGroup rgDefinedCopy;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbFrom;
		private System.Windows.Forms.Label lbTo;
		private DevExpress.XtraEditors.CheckEdit cbMonday;
		private DevExpress.XtraEditors.CheckEdit cbSunday;
		private DevExpress.XtraEditors.CheckEdit cbSaturday;
		private DevExpress.XtraEditors.CheckEdit cbFriday;
		private DevExpress.XtraEditors.CheckEdit cbThursday;
		private DevExpress.XtraEditors.CheckEdit cbWednesday;
		private DevExpress.XtraEditors.CheckEdit cbTuesday;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlAdvanced;
		private DevExpress.XtraEditors.CheckEdit rbSimpleCopy;
		private DevExpress.XtraEditors.CheckEdit rbAdvanced;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// DefaultOnly disables the defined-hours choice and the dates, and skips the date check on
		/// OK.
		/// </summary>
		public enum eCopyType
		{
			Both,
			DefaultOnly,
			DefinedOnly
		}

		/// <summary>
		/// Only Range enables the date editors and the finish-before-start check.
		/// </summary>
		public enum eDefinedCopyType
		{
			CurrentAndFuture,
			All,
			Range
		}

		public frmCopyWorkingHours()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			UpdateControls();
		}

		/// <summary>
		/// CopyTo and CopyFrom only set label text for display.
		/// </summary>
		public string CopyTo
		{
			get { return lbTo.Text; }
			set { lbTo.Text = value; }
		}

		public string CopyFrom
		{
			get { return lbFrom.Text; }
			set { lbFrom.Text = value; }
		}

		public eCopyType CopyType
		{
			// Falls back to Both when the value is not an eCopyType, for example null.
			get { return rgCopyType.EditValue is eCopyType ? (eCopyType)rgCopyType.EditValue : eCopyType.Both; }
			set { rgCopyType.EditValue = value; }
		}

		public eDefinedCopyType DefinedCopyType
		{
			// Falls back to CurrentAndFuture when the value is not an eDefinedCopyType.
			get { return rgDefinedCopy.EditValue is eDefinedCopyType ? (eDefinedCopyType)rgDefinedCopy.EditValue : eDefinedCopyType.CurrentAndFuture; }
			set { rgDefinedCopy.EditValue = value; }
		}

		public DateTime BetweenStart
		{
			// Date drops the time part; BetweenFinish does the same.
			get { return edBetween1.DateTime.Date; }
		}

		public DateTime BetweenFinish
		{
			get { return edBetween2.DateTime.Date; }
		}

		public ZenleVo.cDateTime.eDaysOfWeek SelectedDays
		{
			get
			{
				// Starts from no flags and ORs in each ticked day, so Monday and Friday ticked
				// gives Monday | Friday, and nothing ticked gives 0.
				ZenleVo.cDateTime.eDaysOfWeek days = 0;

				if (cbMonday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Monday;
				if (cbTuesday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Tuesday;
				if (cbWednesday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Wednesday;
				if (cbThursday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Thursday;
				if (cbFriday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Friday;
				if (cbSaturday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Saturday;
				if (cbSunday.Checked) days |= ZenleVo.cDateTime.eDaysOfWeek.Sunday;

				return days;
			}
			set
			{
				cbMonday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Monday) != 0;
				cbTuesday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Tuesday) != 0;
				cbWednesday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Wednesday) != 0;
				cbThursday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Thursday) != 0;
				cbFriday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Friday) != 0;
				cbSaturday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Saturday) != 0;
				cbSunday.Checked = (value & ZenleVo.cDateTime.eDaysOfWeek.Sunday) != 0;
			}
		}

		private void UpdateControls()
		{
			// Simple mode disables the whole advanced panel. Defined hours count unless
			// DefaultOnly is chosen, and the dates need Range as well: DefinedOnly with Range
			// enables everything, while DefaultOnly with Range disables the defined choice and
			// both dates.
			pnlAdvanced.Enabled = rbAdvanced.Checked;

			bool defined = CopyType != eCopyType.DefaultOnly;
			bool range = defined && DefinedCopyType == eDefinedCopyType.Range;

			rgDefinedCopy.Enabled = defined;
			edBetween1.Enabled = range;
			edBetween2.Enabled = range;
		}

		private void rgCopyType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void rgDefinedCopy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void rbSimpleCopy_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		private void rbAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateControls();
		}

		public string SaveToString()
		{
			string days = (cbMonday.Checked ? "1" : "0") + (cbTuesday.Checked ? "1" : "0") + (cbWednesday.Checked ? "1" : "0")
				+ (cbThursday.Checked ? "1" : "0") + (cbFriday.Checked ? "1" : "0") + (cbSaturday.Checked ? "1" : "0")
				+ (cbSunday.Checked ? "1" : "0");

			// Six fields: the advanced flag as 1 or 0, the two enum names, both dates as
			// yyyy-MM-dd in the invariant culture, and seven day flags starting from Monday, so
			// Monday to Friday is 1111100. Renaming an enum member stops older strings from
			// loading that part.
			return string.Join(";", new string[] {
				rbAdvanced.Checked ? "1" : "0",
				CopyType.ToString(),
				DefinedCopyType.ToString(),
				BetweenStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
				BetweenFinish.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
				days });
		}

		public void LoadFromString(string s)
		{
			// Null, empty, or fewer than six fields leave every control as it is.
			if (string.IsNullOrEmpty(s))
				return;

			string[] parts = s.Split(';');

			if (parts.Length < 6)
				return;

			rbAdvanced.Checked = parts[0] == "1";
			rbSimpleCopy.Checked = !rbAdvanced.Checked;

			// If parts[1] names no member, parts[2] is not applied either, since both sit in one
			// try.
			try
			{
				CopyType = (eCopyType)Enum.Parse(typeof(eCopyType), parts[1]);
				DefinedCopyType = (eDefinedCopyType)Enum.Parse(typeof(eDefinedCopyType), parts[2]);
			}
			catch (ArgumentException)
			{ }

			DateTime dt;

			// Each date is set only when it parses exactly; otherwise the editor keeps its value.
			if (DateTime.TryParseExact(parts[3], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				edBetween1.DateTime = dt;

			if (DateTime.TryParseExact(parts[4], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				edBetween2.DateTime = dt;

			// Short day strings are padded with 0, so "11" ticks Monday and Tuesday and clears the
			// rest. Any character other than 1 clears that day, and extra characters are ignored.
			string days = parts[5].PadRight(7, '0');

			cbMonday.Checked = days[0] == '1';
			cbTuesday.Checked = days[1] == '1';
			cbWednesday.Checked = days[2] == '1';
			cbThursday.Checked = days[3] == '1';
			cbFriday.Checked = days[4] == '1';
			cbSaturday.Checked = days[5] == '1';
			cbSunday.Checked = days[6] == '1';

			// Keeps the enabled state in step with what was loaded.
			UpdateControls();
		}

		/// <summary>
		/// Maps System.DayOfWeek straight to the check boxes, so it does not depend on the ZenleVo
		/// flag values.
		/// </summary>
		public bool IsDOWSelected(System.DayOfWeek DOW)
		{
			switch (DOW)
			{
				case DayOfWeek.Monday:
					return cbMonday.Checked;
				case DayOfWeek.Tuesday:
					return cbTuesday.Checked;
				case DayOfWeek.Wednesday:
					return cbWednesday.Checked;
				case DayOfWeek.Thursday:
					return cbThursday.Checked;
				case DayOfWeek.Friday:
					return cbFriday.Checked;
				case DayOfWeek.Saturday:
					return cbSaturday.Checked;
				case DayOfWeek.Sunday:
					return cbSunday.Checked;
				// Reached only by a number outside the seven DayOfWeek values, which gives false.
				default:
					return false;
			}
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			// Checks run only in advanced mode; simple mode closes with OK at once. Equal start
			// and finish dates pass.
			if (rbAdvanced.Checked)
			{
				if (CopyType != eCopyType.DefaultOnly && DefinedCopyType == eDefinedCopyType.Range && BetweenFinish < BetweenStart)
				{
					MessageBox.Show("The finish date must not be before the start date.", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if (SelectedDays == 0)
				{
					MessageBox.Show("Please select at least one day of the week.", "No Days Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.lbFrom = new System.Windows.Forms.Label();
      this.lbTo = new System.Windows.Forms.Label();
      this.lbTime = new System.Windows.Forms.Label();
      this.edBetween1 = new DevExpress.XtraEditors.DateEdit();
      this.edBetween2 = new DevExpress.XtraEditors.DateEdit();
      this.btCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btOK = new DevExpress.XtraEditors.SimpleButton();
      this.rgCopyType = new DevExpress.XtraEditors.RadioGroup();
      this.rgDefinedCopy = new DevExpress.XtraEditors.RadioGroup();
      this.cbMonday = new DevExpress.XtraEditors.CheckEdit();
      this.cbTuesday = new DevExpress.XtraEditors.CheckEdit();
      this.cbWednesday = new DevExpress.XtraEditors.CheckEdit();
      this.cbThursday = new DevExpress.XtraEditors.CheckEdit();
      this.cbFriday = new DevExpress.XtraEditors.CheckEdit();
      this.cbSaturday = new DevExpress.XtraEditors.CheckEdit();
      this.cbSunday = new DevExpress.XtraEditors.CheckEdit();
      this.rbSimpleCopy = new DevExpress.XtraEditors.CheckEdit();
      this.rbAdvanced = new DevExpress.XtraEditors.CheckEdit();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.pnlAdvanced = new System.Windows.Forms.Panel();
      this.panel2.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.pnlAdvanced.SuspendLayout();
      this.SuspendLayout();
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 12);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(60, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "Copy from:";
      // 
      // lbFrom
      // 
      this.lbFrom.Location = new System.Drawing.Point(100, 12);
      this.lbFrom.Name = "lbFrom";
      this.lbFrom.Size = new System.Drawing.Size(272, 13);
      this.lbFrom.TabIndex = 1;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(12, 32);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(49, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Copy to:";
      // 
      // lbTo
      // 
      this.lbTo.Location = new System.Drawing.Point(100, 32);
      this.lbTo.Name = "lbTo";
      this.lbTo.Size = new System.Drawing.Size(272, 13);
      this.lbTo.TabIndex = 3;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Black;
      this.panel1.Location = new System.Drawing.Point(12, 54);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(360, 1);
      this.panel1.TabIndex = 4;
      // 
      // rbSimpleCopy
      // 
      this.rbSimpleCopy.EditValue = true;
      this.rbSimpleCopy.Location = new System.Drawing.Point(12, 64);
      this.rbSimpleCopy.Name = "rbSimpleCopy";
      this.rbSimpleCopy.Properties.Caption = "Copy all working hours";
      this.rbSimpleCopy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbSimpleCopy.Properties.RadioGroupIndex = 1;
      this.rbSimpleCopy.Size = new System.Drawing.Size(300, 19);
      this.rbSimpleCopy.TabIndex = 5;
      this.rbSimpleCopy.CheckedChanged += new System.EventHandler(this.rbSimpleCopy_CheckedChanged);
      // 
      // rbAdvanced
      // 
      this.rbAdvanced.Location = new System.Drawing.Point(12, 86);
      this.rbAdvanced.Name = "rbAdvanced";
      this.rbAdvanced.Properties.Caption = "Advanced copy";
      this.rbAdvanced.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbAdvanced.Properties.RadioGroupIndex = 1;
      this.rbAdvanced.Size = new System.Drawing.Size(300, 19);
      this.rbAdvanced.TabIndex = 6;
      this.rbAdvanced.TabStop = false;
      this.rbAdvanced.CheckedChanged += new System.EventHandler(this.rbAdvanced_CheckedChanged);
      // 
      // pnlAdvanced
      // 
      this.pnlAdvanced.Controls.Add(this.label4);
      this.pnlAdvanced.Controls.Add(this.rgCopyType);
      this.pnlAdvanced.Controls.Add(this.label5);
      this.pnlAdvanced.Controls.Add(this.rgDefinedCopy);
      this.pnlAdvanced.Controls.Add(this.label1);
      this.pnlAdvanced.Controls.Add(this.edBetween1);
      this.pnlAdvanced.Controls.Add(this.edBetween2);
      this.pnlAdvanced.Controls.Add(this.lbTime);
      this.pnlAdvanced.Controls.Add(this.cbMonday);
      this.pnlAdvanced.Controls.Add(this.cbTuesday);
      this.pnlAdvanced.Controls.Add(this.cbWednesday);
      this.pnlAdvanced.Controls.Add(this.cbThursday);
      this.pnlAdvanced.Controls.Add(this.cbFriday);
      this.pnlAdvanced.Controls.Add(this.cbSaturday);
      this.pnlAdvanced.Controls.Add(this.cbSunday);
      this.pnlAdvanced.Location = new System.Drawing.Point(12, 110);
      this.pnlAdvanced.Name = "pnlAdvanced";
      this.pnlAdvanced.Size = new System.Drawing.Size(360, 235);
      this.pnlAdvanced.TabIndex = 7;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(0, 6);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(34, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Copy:";
      // 
      // rgCopyType
      // 
      this.rgCopyType.EditValue = ClinicOffice.frmCopyWorkingHours.eCopyType.Both;
      this.rgCopyType.Location = new System.Drawing.Point(88, 0);
      this.rgCopyType.Name = "rgCopyType";
      this.rgCopyType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eCopyType.Both, "Default and defined working hours"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eCopyType.DefaultOnly, "Default working hours only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eCopyType.DefinedOnly, "Defined working hours only")});
      this.rgCopyType.Size = new System.Drawing.Size(268, 72);
      this.rgCopyType.TabIndex = 1;
      this.rgCopyType.SelectedIndexChanged += new System.EventHandler(this.rgCopyType_SelectedIndexChanged);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(0, 84);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(78, 13);
      this.label5.TabIndex = 2;
      this.label5.Text = "Defined hours:";
      // 
      // rgDefinedCopy
      // 
      this.rgDefinedCopy.EditValue = ClinicOffice.frmCopyWorkingHours.eDefinedCopyType.CurrentAndFuture;
      this.rgDefinedCopy.Location = new System.Drawing.Point(88, 78);
      this.rgDefinedCopy.Name = "rgDefinedCopy";
      this.rgDefinedCopy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eDefinedCopyType.CurrentAndFuture, "Current and future"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eDefinedCopyType.All, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(ClinicOffice.frmCopyWorkingHours.eDefinedCopyType.Range, "Between two dates (inc.)")});
      this.rgDefinedCopy.Size = new System.Drawing.Size(268, 72);
      this.rgDefinedCopy.TabIndex = 3;
      this.rgDefinedCopy.SelectedIndexChanged += new System.EventHandler(this.rgDefinedCopy_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(0, 162);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(50, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Between:";
      // 
      // edBetween1
      // 
      this.edBetween1.EditValue = null;
      this.edBetween1.Location = new System.Drawing.Point(88, 158);
      this.edBetween1.Name = "edBetween1";
      this.edBetween1.Properties.AutoHeight = false;
      this.edBetween1.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
      this.edBetween1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.edBetween1.Properties.EditFormat.FormatString = "dd/MM/yyyy";
      this.edBetween1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.edBetween1.Size = new System.Drawing.Size(100, 20);
      this.edBetween1.TabIndex = 5;
      // 
      // edBetween2
      // 
      this.edBetween2.EditValue = null;
      this.edBetween2.Location = new System.Drawing.Point(198, 158);
      this.edBetween2.Name = "edBetween2";
      this.edBetween2.Properties.AutoHeight = false;
      this.edBetween2.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
      this.edBetween2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.edBetween2.Properties.EditFormat.FormatString = "dd/MM/yyyy";
      this.edBetween2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.edBetween2.Size = new System.Drawing.Size(100, 20);
      this.edBetween2.TabIndex = 6;
      // 
      // lbTime
      // 
      this.lbTime.AutoSize = true;
      this.lbTime.Location = new System.Drawing.Point(0, 192);
      this.lbTime.Name = "lbTime";
      this.lbTime.Size = new System.Drawing.Size(34, 13);
      this.lbTime.TabIndex = 7;
      this.lbTime.Text = "Days:";
      // 
      // cbMonday
      // 
      this.cbMonday.EditValue = true;
      this.cbMonday.Location = new System.Drawing.Point(88, 190);
      this.cbMonday.Name = "cbMonday";
      this.cbMonday.Properties.Caption = "Mon";
      this.cbMonday.Size = new System.Drawing.Size(58, 19);
      this.cbMonday.TabIndex = 8;
      // 
      // cbTuesday
      // 
      this.cbTuesday.EditValue = true;
      this.cbTuesday.Location = new System.Drawing.Point(150, 190);
      this.cbTuesday.Name = "cbTuesday";
      this.cbTuesday.Properties.Caption = "Tue";
      this.cbTuesday.Size = new System.Drawing.Size(58, 19);
      this.cbTuesday.TabIndex = 9;
      // 
      // cbWednesday
      // 
      this.cbWednesday.EditValue = true;
      this.cbWednesday.Location = new System.Drawing.Point(212, 190);
      this.cbWednesday.Name = "cbWednesday";
      this.cbWednesday.Properties.Caption = "Wed";
      this.cbWednesday.Size = new System.Drawing.Size(58, 19);
      this.cbWednesday.TabIndex = 10;
      // 
      // cbThursday
      // 
      this.cbThursday.EditValue = true;
      this.cbThursday.Location = new System.Drawing.Point(274, 190);
      this.cbThursday.Name = "cbThursday";
      this.cbThursday.Properties.Caption = "Thu";
      this.cbThursday.Size = new System.Drawing.Size(58, 19);
      this.cbThursday.TabIndex = 11;
      // 
      // cbFriday
      // 
      this.cbFriday.EditValue = true;
      this.cbFriday.Location = new System.Drawing.Point(88, 212);
      this.cbFriday.Name = "cbFriday";
      this.cbFriday.Properties.Caption = "Fri";
      this.cbFriday.Size = new System.Drawing.Size(58, 19);
      this.cbFriday.TabIndex = 12;
      // 
      // cbSaturday
      // 
      this.cbSaturday.EditValue = true;
      this.cbSaturday.Location = new System.Drawing.Point(150, 212);
      this.cbSaturday.Name = "cbSaturday";
      this.cbSaturday.Properties.Caption = "Sat";
      this.cbSaturday.Size = new System.Drawing.Size(58, 19);
      this.cbSaturday.TabIndex = 13;
      // 
      // cbSunday
      // 
      this.cbSunday.EditValue = true;
      this.cbSunday.Location = new System.Drawing.Point(212, 212);
      this.cbSunday.Name = "cbSunday";
      this.cbSunday.Properties.Caption = "Sun";
      this.cbSunday.Size = new System.Drawing.Size(58, 19);
      this.cbSunday.TabIndex = 14;
      // 
      // btCancel
      // 
      this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btCancel.CausesValidation = false;
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(87, 11);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 1;
      this.btCancel.Text = "Cancel";
      // 
      // btOK
      // 
      this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btOK.Location = new System.Drawing.Point(6, 11);
      this.btOK.Name = "btOK";
      this.btOK.Size = new System.Drawing.Size(75, 23);
      this.btOK.TabIndex = 0;
      this.btOK.Text = "OK";
      this.btOK.Click += new System.EventHandler(this.btOK_Click);
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.Black;
      this.panel2.Controls.Add(this.pnlBottom);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.ForeColor = System.Drawing.Color.White;
      this.panel2.Location = new System.Drawing.Point(0, 355);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(384, 45);
      this.panel2.TabIndex = 8;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.btOK);
      this.pnlBottom.Controls.Add(this.btCancel);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlBottom.Location = new System.Drawing.Point(214, 0);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(170, 45);
      this.pnlBottom.TabIndex = 0;
      // 
      // frmCopyWorkingHours
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
      this.BackColor = System.Drawing.Color.White;
      this.AcceptButton = this.btOK;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(384, 400);
      this.Controls.Add(this.pnlAdvanced);
      this.Controls.Add(this.rbAdvanced);
      this.Controls.Add(this.rbSimpleCopy);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.lbTo);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.lbFrom);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.panel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmCopyWorkingHours";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Copy Working Hours";
      this.panel2.ResumeLayout(false);
      this.pnlBottom.ResumeLayout(false);
      this.pnlAdvanced.ResumeLayout(false);
      this.pnlAdvanced.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
	}
}

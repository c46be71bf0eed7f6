/*
 * Edits one cHours record: a single day's practising flag and up to three shifts, each with a
 * start time, a finish time and a room. Assigning Hours loads the clinic's active rooms into the
 * three room editors and copies the record into the controls; reading Hours or calling SaveHours
 * copies the controls back first. Change handlers set Modified and call UpdateControls, which sets
 * visibility and moves times past midnight from a base date of 1 January 2000 so they stay in
 * order. The m_reading and m_inRoutine flags mute the handlers while code fills the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using COCommon;
using NordeZa.Common.Classes;
using System.Data;
using NordeZa.Common.Methods;
using COVar;
using CDBNet30.CDBMSSQL;
using CDBNet30.Methods;
using NordeZa.DB;
using NordeZa.DB.Methods;
using NordeZa.DB.Classes;

namespace ClinicOffice
{
    public class ucWorkingDay : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The record being edited. It is null until Hours is set, and most members read it without
        /// checking.
        /// </summary>
        private cHours m_hours;
        /// <summary>
        /// The date UpdateControls treats as the first day of the shift times; a time moved past
        /// midnight lands on the day after it.
        /// </summary>
        private DateTime m_baseDate;
        // Flags whether the users has modified the data
        private bool m_modified;
        /// <summary>
        /// Starts false and changes only through the RoomVisible setter; ValidateHours requires
        /// rooms only while it is true.
        /// </summary>
        private bool m_roomVisible;
        /// <summary>
        /// m_reading covers ReadHoursToControls, m_inRoutine the Hours setter, and
        /// m_inUpdateControls UpdateControls itself.
        /// </summary>
        private bool m_reading, m_inUpdateControls, m_inRoutine;

        public DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit cbIsWorking;
        private DevExpress.XtraEditors.TimeEdit edStart1;
        private DevExpress.XtraEditors.TimeEdit edFinish1;
        private DevExpress.XtraEditors.TimeEdit edStart3;
        private DevExpress.XtraEditors.TimeEdit edFinish3;
        private DevExpress.XtraEditors.TimeEdit edStart2;
        private DevExpress.XtraEditors.TimeEdit edFinish2;
        private DevExpress.XtraEditors.CheckEdit cbShift2;
        private DevExpress.XtraEditors.CheckEdit cbShift3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private MyGridLookupEdit edRoom1;
        private System.Windows.Forms.Label lbRoom;
        private MyGridLookupEdit edRoom3;
        private MyGridLookupEdit edRoom2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The validation provider is set to manual mode below, so errors appear only when
        /// ValidateHours calls Validate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.edRoom3 = new ClinicOffice.MyGridLookupEdit();
            this.edRoom2 = new ClinicOffice.MyGridLookupEdit();
            this.edRoom1 = new ClinicOffice.MyGridLookupEdit();
            this.cbShift3 = new DevExpress.XtraEditors.CheckEdit();
            this.cbShift2 = new DevExpress.XtraEditors.CheckEdit();
            this.edStart1 = new DevExpress.XtraEditors.TimeEdit();
            this.edFinish3 = new DevExpress.XtraEditors.TimeEdit();
            this.edStart3 = new DevExpress.XtraEditors.TimeEdit();
            this.edFinish2 = new DevExpress.XtraEditors.TimeEdit();
            this.edStart2 = new DevExpress.XtraEditors.TimeEdit();
            this.edFinish1 = new DevExpress.XtraEditors.TimeEdit();
            this.cbIsWorking = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbRoom = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edRoom3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRoom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRoom1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsWorking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.edRoom3);
            this.panelControl1.Controls.Add(this.edRoom2);
            this.panelControl1.Controls.Add(this.edRoom1);
            this.panelControl1.Controls.Add(this.cbShift3);
            this.panelControl1.Controls.Add(this.cbShift2);
            this.panelControl1.Controls.Add(this.edStart1);
            this.panelControl1.Controls.Add(this.edFinish3);
            this.panelControl1.Controls.Add(this.edStart3);
            this.panelControl1.Controls.Add(this.edFinish2);
            this.panelControl1.Controls.Add(this.edStart2);
            this.panelControl1.Controls.Add(this.edFinish1);
            this.panelControl1.Controls.Add(this.cbIsWorking);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.lbRoom);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(538, 93);
            this.panelControl1.TabIndex = 0;
            // 
            // edRoom3
            // 
            this.edRoom3.Location = new System.Drawing.Point(385, 65);
            this.edRoom3.Name = "edRoom3";
            this.edRoom3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edRoom3.Size = new System.Drawing.Size(144, 20);
            this.edRoom3.TabIndex = 19;
            // 
            // edRoom2
            // 
            this.edRoom2.Location = new System.Drawing.Point(233, 65);
            this.edRoom2.Name = "edRoom2";
            this.edRoom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edRoom2.Size = new System.Drawing.Size(142, 20);
            this.edRoom2.TabIndex = 18;
            // 
            // edRoom1
            // 
            this.edRoom1.Location = new System.Drawing.Point(84, 65);
            this.edRoom1.Name = "edRoom1";
            this.edRoom1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edRoom1.Size = new System.Drawing.Size(143, 20);
            this.edRoom1.TabIndex = 17;
            // 
            // cbShift3
            // 
            this.cbShift3.Location = new System.Drawing.Point(5, 40);
            this.cbShift3.Name = "cbShift3";
            this.cbShift3.Properties.Caption = "3rd Shift";
            this.cbShift3.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbShift3.Size = new System.Drawing.Size(69, 19);
            this.cbShift3.TabIndex = 14;
            this.cbShift3.CheckedChanged += new System.EventHandler(this.cbShift3_CheckedChanged);
            // 
            // cbShift2
            // 
            this.cbShift2.Location = new System.Drawing.Point(5, 20);
            this.cbShift2.Name = "cbShift2";
            this.cbShift2.Properties.Caption = "2nd Shift";
            this.cbShift2.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cbShift2.Size = new System.Drawing.Size(69, 19);
            this.cbShift2.TabIndex = 13;
            this.cbShift2.CheckedChanged += new System.EventHandler(this.cbShift2_CheckedChanged);
            // 
            // edStart1
            // 
            this.edStart1.EditValue = null;
            this.edStart1.Location = new System.Drawing.Point(84, 0);
            this.edStart1.Name = "edStart1";
            this.edStart1.Properties.AutoHeight = false;
            this.edStart1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edStart1.Properties.DisplayFormat.FormatString = "t";
            this.edStart1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart1.Properties.EditFormat.FormatString = "t";
            this.edStart1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart1.Properties.Mask.EditMask = "t";
            this.edStart1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edStart1.Size = new System.Drawing.Size(67, 19);
            this.edStart1.TabIndex = 10;
            this.edStart1.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // edFinish3
            // 
            this.edFinish3.EditValue = null;
            this.edFinish3.Location = new System.Drawing.Point(385, 40);
            this.edFinish3.Name = "edFinish3";
            this.edFinish3.Properties.AutoHeight = false;
            this.edFinish3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edFinish3.Properties.DisplayFormat.FormatString = "t";
            this.edFinish3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish3.Properties.EditFormat.FormatString = "t";
            this.edFinish3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish3.Properties.Mask.EditMask = "t";
            this.edFinish3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edFinish3.Size = new System.Drawing.Size(67, 19);
            this.edFinish3.TabIndex = 9;
            this.edFinish3.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // edStart3
            // 
            this.edStart3.EditValue = null;
            this.edStart3.Location = new System.Drawing.Point(300, 40);
            this.edStart3.Name = "edStart3";
            this.edStart3.Properties.AutoHeight = false;
            this.edStart3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edStart3.Properties.DisplayFormat.FormatString = "t";
            this.edStart3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart3.Properties.EditFormat.FormatString = "t";
            this.edStart3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart3.Properties.Mask.EditMask = "t";
            this.edStart3.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edStart3.Size = new System.Drawing.Size(67, 19);
            this.edStart3.TabIndex = 8;
            this.edStart3.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // edFinish2
            // 
            this.edFinish2.EditValue = null;
            this.edFinish2.Location = new System.Drawing.Point(233, 40);
            this.edFinish2.Name = "edFinish2";
            this.edFinish2.Properties.AutoHeight = false;
            this.edFinish2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edFinish2.Properties.DisplayFormat.FormatString = "t";
            this.edFinish2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish2.Properties.EditFormat.FormatString = "t";
            this.edFinish2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish2.Properties.Mask.EditMask = "t";
            this.edFinish2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edFinish2.Size = new System.Drawing.Size(67, 19);
            this.edFinish2.TabIndex = 7;
            this.edFinish2.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // edStart2
            // 
            this.edStart2.EditValue = null;
            this.edStart2.Location = new System.Drawing.Point(152, 40);
            this.edStart2.Name = "edStart2";
            this.edStart2.Properties.AutoHeight = false;
            this.edStart2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edStart2.Properties.DisplayFormat.FormatString = "t";
            this.edStart2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart2.Properties.EditFormat.FormatString = "t";
            this.edStart2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edStart2.Properties.Mask.EditMask = "t";
            this.edStart2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edStart2.Size = new System.Drawing.Size(67, 19);
            this.edStart2.TabIndex = 6;
            this.edStart2.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // edFinish1
            // 
            this.edFinish1.EditValue = null;
            this.edFinish1.Location = new System.Drawing.Point(152, 0);
            this.edFinish1.Name = "edFinish1";
            this.edFinish1.Properties.AutoHeight = false;
            this.edFinish1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edFinish1.Properties.DisplayFormat.FormatString = "t";
            this.edFinish1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish1.Properties.EditFormat.FormatString = "t";
            this.edFinish1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edFinish1.Properties.Mask.EditMask = "t";
            this.edFinish1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edFinish1.Size = new System.Drawing.Size(67, 19);
            this.edFinish1.TabIndex = 5;
            this.edFinish1.EditValueChanged += new System.EventHandler(this.TimeEdit_EditValueChanged);
            // 
            // cbIsWorking
            // 
            this.cbIsWorking.Location = new System.Drawing.Point(5, 0);
            this.cbIsWorking.Name = "cbIsWorking";
            this.cbIsWorking.Properties.Caption = "Is Practicing";
            this.cbIsWorking.Size = new System.Drawing.Size(89, 19);
            this.cbIsWorking.TabIndex = 4;
            this.cbIsWorking.CheckedChanged += new System.EventHandler(this.cbIsWorking_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(232, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Finish";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(83, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Start";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbRoom
            // 
            this.lbRoom.Location = new System.Drawing.Point(5, 65);
            this.lbRoom.Name = "lbRoom";
            this.lbRoom.Size = new System.Drawing.Size(56, 16);
            this.lbRoom.TabIndex = 15;
            this.lbRoom.Text = "Rooms";
            this.lbRoom.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(300, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 17;
            this.label1.Text = "Finish";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // ucWorkingDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ucWorkingDay";
            this.Size = new System.Drawing.Size(538, 93);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edRoom3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRoom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edRoom1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShift2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStart2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFinish1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsWorking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        public ucWorkingDay()
        {
            InitializeComponent();
            this.cbShift2.Checked = false;
            this.cbShift3.Checked = false;
            this.cbIsWorking.Checked = false;
            // Room selections only set Modified; they do not run UpdateControls.
            foreach (MyGridLookupEdit edRoom in new[] { edRoom1, edRoom2, edRoom3 })
                edRoom.OnSelectionChanged += edRoom_OnSelectionChanged;
        }

        public cHours Hours
        {
            set
            {
                // Mutes the change handlers while rooms and values are loaded, so assigning Hours
                // does not set Modified; UpdateControls is called directly at the end instead.
                m_inRoutine = true;
                try
                {
                    m_hours = value;
                    m_baseDate = new DateTime(2000, 1, 1);
                    // Each shift's room is one of the active rooms of the hours' clinic.
                    foreach (MyGridLookupEdit edRoom in new[] { edRoom1, edRoom2, edRoom3 })
                    {
                        edRoom.Properties.DisplayMember = "name";
                        edRoom.Properties.ValueMember = "id";
                        // value.clinic_id is passed with CommandFlags.Parameters for the {0}
                        // placeholder; the list holds only active rooms of that clinic, sorted by
                        // name.
                        edRoom.Properties.DataSource = CO_DB.SQL.Table("SELECT id, name FROM room WHERE clinic_id = {0} AND active ORDER BY name", CO_DB.CommandFlags.Parameters, value.clinic_id);
                    }
                    ReadHoursToControls();
                    UpdateControls();
                }
                finally
                {
                    m_inRoutine = false;
                }
            }
            get
            {
                // Reading Hours writes the editors into the record first, so the getter changes
                // m_hours and needs Hours to have been set.
                WriteControlsToHours();
                return m_hours;
            }
        }

        public bool RoomVisible
        {
            get { return m_roomVisible; }
            set
            {
                // An unchanged value returns early, so the height is left alone.
                if (m_roomVisible == value)
                    return;

                m_roomVisible = value;
                edRoom1.Visible = value;
                edRoom2.Visible = value;
                edRoom3.Visible = value;
                lbRoom.Visible = value;
                // Showing the rooms grows the control to at least 88 pixels so the room row fits;
                // a taller control keeps its height.
                if (value == true && this.Height < 88)
                    this.Height = 88;
            }
        }
        public bool Modified { get { return m_modified; } set { m_modified = value; } }

        /// <summary>
        /// The getter reflects only cbIsWorking. The setter locks the three check boxes and six
        /// time editors and switches the background to ConstantVariable._labelColor while the
        /// control is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return cbIsWorking.Properties.ReadOnly; }
            set
            {
                cbIsWorking.Properties.ReadOnly = value;
                cbShift2.Properties.ReadOnly = value;
                cbShift3.Properties.ReadOnly = value;
                edStart1.Properties.ReadOnly = value;
                edStart2.Properties.ReadOnly = value;
                edStart3.Properties.ReadOnly = value;
                edFinish1.Properties.ReadOnly = value;
                edFinish2.Properties.ReadOnly = value;
                edFinish3.Properties.ReadOnly = value;
                if (value)
                    BackColor = ConstantVariable._labelColor;
                else
                    BackColor = Color.White;
            }
        }

        /// <summary>
        /// Runs with m_reading set, so the handlers ignore the values being put in. A shift counts
        /// as present when its start is not null.
        /// </summary>
        public void ReadHoursToControls()
        {
            m_reading = true;
            try
            {
                cbIsWorking.Checked = m_hours.is_practicing;

                edStart1.EditValue = m_hours.start;
                edFinish1.EditValue = m_hours.finish;
                edRoom1.EditValue = m_hours.room_id;

                cbShift2.Checked = (m_hours.start2 != null);
                edStart2.EditValue = m_hours.start2;
                edFinish2.EditValue = m_hours.finish2;
                edRoom2.EditValue = m_hours.room2_id;

                cbShift3.Checked = (m_hours.start3 != null);
                edStart3.EditValue = m_hours.start3;
                edFinish3.EditValue = m_hours.finish3;
                edRoom3.EditValue = m_hours.room3_id;
                // Editing is allowed only for a record with a practitioner, on a day that
                // COGeneral.IsDefaultDayOfTheWeek accepts. Here the shift 2 and 3 rooms show only
                // when they hold a room, whereas UpdateControls later shows them according to
                // their check boxes.
                panelControl1.Enabled = !(m_hours.practitioner_id == null) && COGeneral.IsDefaultDayOfTheWeek(m_hours.dayof_week);
                this.lbRoom.Visible = (panelControl1.Enabled == true);
                this.edRoom1.Visible = (panelControl1.Enabled == true);
                this.edRoom2.Visible = ((panelControl1.Enabled == true) && (this.edRoom2.EditValue != null));
                this.edRoom3.Visible = ((panelControl1.Enabled == true) && (this.edRoom3.EditValue != null));
            }
            finally
            {
                m_reading = false;
            }
        }

        /// <summary>
        /// An unchecked shift 2 or 3 clears its start, finish and room in the record whatever the
        /// editors hold. Times that are not DateTime become null through the as casts. Room values
        /// are unboxed, so they must be null or a boxed long.
        /// </summary>
        private void WriteControlsToHours()
        {
            m_hours.is_practicing = cbIsWorking.Checked;
            m_hours.start = edStart1.EditValue as DateTime?;
            m_hours.finish = edFinish1.EditValue as DateTime?;
            m_hours.room_id = (long?)edRoom1.EditValue;

            if (cbShift2.Checked == false)
            {
                m_hours.start2 = null;
                m_hours.finish2 = null;
                m_hours.room2_id = null;
            }
            else
            {
                m_hours.start2 = edStart2.EditValue as DateTime?;
                m_hours.finish2 = edFinish2.EditValue as DateTime?;
                m_hours.room2_id = (long?)edRoom2.EditValue;
            }
            if (cbShift3.Checked == false)
            {
                m_hours.start3 = null;
                m_hours.finish3 = null;
                m_hours.room3_id = null;
            }
            else
            {
                m_hours.start3 = edStart3.EditValue as DateTime?;
                m_hours.finish3 = edFinish3.EditValue as DateTime?;
                m_hours.room3_id = (long?)edRoom3.EditValue;
            }
        }

        /// <summary>
        /// Does nothing before Hours is set; otherwise it writes the editors into the record and
        /// saves it.
        /// </summary>
        public void SaveHours()
        {
            if (m_hours != null)
            {
                WriteControlsToHours();
                m_hours.Save();
            }
        }

        /// <summary>
        /// Clears errors left on all nine editors by an earlier run, and checks only practising
        /// days that COGeneral.GetDefaultDayOfTheWeek resolves. It stops at the first missing
        /// value, focusing that editor, running the provider and returning false. Shift 1 is read
        /// from the editors, but shifts 2 and 3 from m_hours, so read Hours or call SaveHours first
        /// for those values to match the editors. Rooms are required only while RoomVisible is
        /// true.
        /// </summary>
        public bool ValidateHours()
        {
            dxValidationProvider1.RemoveControlError(edStart1);
            dxValidationProvider1.RemoveControlError(edFinish1);
            dxValidationProvider1.RemoveControlError(edRoom1);
            dxValidationProvider1.RemoveControlError(edStart2);
            dxValidationProvider1.RemoveControlError(edFinish2);
            dxValidationProvider1.RemoveControlError(edRoom2);
            dxValidationProvider1.RemoveControlError(edStart3);
            dxValidationProvider1.RemoveControlError(edFinish3);
            dxValidationProvider1.RemoveControlError(edRoom3);

            if (COGeneral.GetDefaultDayOfTheWeek(m_hours.dayof_week) == null)
                return true;

            if (cbIsWorking.Checked == true)
            {
                if (edStart1.EditValue == null)
                {
                    edStart1.Select();
                    dxValidationProvider1.SetValidationRule(edStart1, null);
                    dxValidationProvider1.Validate();
                    return false;
                }

                if (edFinish1.EditValue == null)
                {
                    edFinish1.Select();
                    dxValidationProvider1.SetValidationRule(edFinish1, null);
                    dxValidationProvider1.Validate();
                    return false;
                }

                if (RoomVisible == true && edRoom1.EditValue == null)
                {
                    edRoom1.Select();
                    dxValidationProvider1.SetValidationRule(edRoom1, null);
                    dxValidationProvider1.Validate();
                    return false;
                }

                if (cbShift2.Checked == true)
                {
                    if (m_hours.start2 == null)
                    {
                        edStart2.Select();
                        dxValidationProvider1.SetValidationRule(edStart2, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }

                    if (m_hours.finish2 == null)
                    {
                        edFinish2.Select();
                        dxValidationProvider1.SetValidationRule(edFinish2, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }

                    if (RoomVisible == true && m_hours.room2_id == null)
                    {
                        edRoom2.Select();
                        dxValidationProvider1.SetValidationRule(edRoom2, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }
                }

                if (cbShift3.Checked == true)
                {
                    if (m_hours.start3 == null)
                    {
                        edStart3.Select();
                        dxValidationProvider1.SetValidationRule(edStart3, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }

                    if (m_hours.finish3 == null)
                    {
                        edFinish3.Select();
                        dxValidationProvider1.SetValidationRule(edFinish3, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }

                    if (RoomVisible == true && m_hours.room3_id == null)
                    {
                        edRoom3.Select();
                        dxValidationProvider1.SetValidationRule(edRoom3, null);
                        dxValidationProvider1.Validate();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Guarded against re-entry, because its own EditValue assignments raise
        /// TimeEdit_EditValueChanged, which calls back here.
        /// </summary>
        private void UpdateControls()
        {
            if (m_inUpdateControls == true)
                return;

            m_inUpdateControls = true;
            try
            {
                DateTime? d;

                // The room editors for shifts 2 and 3 show only while their shift check box is
                // ticked.
                panelControl1.Enabled = !(m_hours.practitioner_id == null) && COGeneral.IsDefaultDayOfTheWeek(m_hours.dayof_week);
                lbRoom.Visible = (panelControl1.Enabled == true);
                edRoom1.Visible = (lbRoom.Visible == true);
                edRoom2.Visible = ((lbRoom.Visible == true) && (cbShift2.Checked == true));
                edRoom3.Visible = ((lbRoom.Visible == true) && (cbShift3.Checked == true));

                // A finish earlier than its start moves to the next day: a start1 of 1 Jan 2000
                // 22:00 and a finish1 of 1 Jan 2000 06:00 give a finish1 of 2 Jan 2000 06:00. A
                // comparison with an empty value is false, so nothing moves when either side is
                // empty.
                d = edFinish1.EditValue as DateTime?;
                if (d != null)
                    if (d < (edStart1.EditValue as DateTime?))
                        edFinish1.EditValue = m_baseDate.Date.AddDays(((DateTime)edStart1.EditValue).Date == m_baseDate.Date ? 1 : 0).Date.Add(((DateTime)d).TimeOfDay);

                // A later shift's value earlier than the one before it is moved the same way, but one
                // day later also when that one is already past midnight (start2 03:00 after finish1
                // 2 Jan 2000 02:00 gives 2 Jan 2000 03:00). An empty start clears its finish.
                d = edStart2.EditValue as DateTime?;
                if (d == null)
                    edFinish2.EditValue = null;
                else
                    if (d < (edFinish1.EditValue as DateTime?))
                        edStart2.EditValue = m_baseDate.Date.AddDays(((DateTime)edFinish1.EditValue).Date >= m_baseDate.Date ? 1 : 0).Date.Add(((DateTime)d).TimeOfDay);

                // Each later finish is compared with its own start in the same way, after that
                // start has itself been moved.
                d = edFinish2.EditValue as DateTime?;
                if (d != null)
                    if (d < (edStart2.EditValue as DateTime?))
                        edFinish2.EditValue = m_baseDate.Date.AddDays(((DateTime)edStart2.EditValue).Date >= m_baseDate.Date ? 1 : 0).Date.Add(((DateTime)d).TimeOfDay);

                // Shift 3's start repeats the shift 2 rule against shift 2's finish.
                d = edStart3.EditValue as DateTime?;
                if (d == null)
                    edFinish3.EditValue = null;
                else
                    if (d < (edFinish2.EditValue as DateTime?))
                        edStart3.EditValue = m_baseDate.Date.AddDays(((DateTime)edFinish2.EditValue).Date >= m_baseDate.Date ? 1 : 0).Date.Add(((DateTime)d).TimeOfDay);

                d = edFinish3.EditValue as DateTime?;
                if (d != null)
                    if (d < (edStart3.EditValue as DateTime?))
                        edFinish3.EditValue = m_baseDate.Date.AddDays(((DateTime)edStart3.EditValue).Date >= m_baseDate.Date ? 1 : 0).Date.Add(((DateTime)d).TimeOfDay);
            }
            finally
            {
                m_inUpdateControls = false;
            }
        }

        /// <summary>
        /// The check box and time handlers share one pattern: they are ignored while code fills the
        /// controls; otherwise UpdateControls runs and the control is marked modified.
        /// </summary>
        private void cbIsWorking_CheckedChanged(object sender, EventArgs e)
        {
            if (m_reading == true || m_inRoutine == true)
                return;

            UpdateControls();
            m_modified = true;
        }

        private void cbShift2_CheckedChanged(object sender, EventArgs e)
        {
            if (m_reading == true || m_inRoutine == true)
                return;

            UpdateControls();
            m_modified = true;
        }

        private void cbShift3_CheckedChanged(object sender, EventArgs e)
        {
            if (m_reading == true || m_inRoutine == true)
                return;

            UpdateControls();
            m_modified = true;
        }

        /// <summary>
        /// Shared by all six time editors.
        /// </summary>
        private void TimeEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (m_reading == true || m_inRoutine == true)
                return;

            UpdateControls();
            m_modified = true;
        }

        /// <summary>
        /// No flag is checked here, so any selection event marks the control modified.
        /// </summary>
        private void edRoom_OnSelectionChanged(object sender, EventArgs e, object ID)
        {
            m_modified = true;
        }
    }
}

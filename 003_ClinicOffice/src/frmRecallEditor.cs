/*
 * Edits one patient recall (patient, appointment type, practitioner, recall date, duration and
 * notes) held in a cRecall. The constructors only build the controls and take or create the
 * recall; the look-up lists, the recall-date menu and the editor values are loaded when the form
 * is shown. OK copies the editor values into the recall and saves them through AcceptChanges, and
 * Delete removes the stored row by recall_id. The date menus write the new date to both the recall
 * and its editor, while the date picker writes only to the editor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;

using COLib;
using RalsaVan;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    public class frmRecallEditor : XtraForm
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private MyGridLookupEdit edAppType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusBar;
        private MyPerLookupEdit edPatient;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ContextMenuStrip menuLinks;
        protected internal System.Windows.Forms.ImageList images16;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        public DevExpress.XtraEditors.MemoEdit edNotes;
        private System.Windows.Forms.Label lbClinic;
        private System.Windows.Forms.Label label1;
        private MyGridLookupEdit edPractitioner;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.DateEdit edRecallDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel lbReminderSent;
        private DevExpress.XtraEditors.DropDownButton btRecallDate;
        private System.Windows.Forms.ContextMenuStrip cmsReminder;
        private System.Windows.Forms.ToolStripMenuItem miSendReminder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miSetToNow;
        private System.Windows.Forms.ToolStripMenuItem miSetTo;
        private System.Windows.Forms.ToolStripMenuItem miClearReminder;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit edDuration;
        private System.Windows.Forms.Label label9;
        private DraraTix.CaptionBar captionBar1;

        /// <summary>
        /// The recall being edited. It is null only between the parameterless constructor and the
        /// Shown handler.
        /// </summary>
        private cRecall m_Recall;
        private DevExpress.XtraBars.PopupMenu m_popupRecallDate;
        private bool m_isLoading;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, wires their events and places each caption and editor pair 28
        /// pixels below the previous one, starting at y 12. The fourth row (recall date) therefore
        /// sits at y 96, which matches the Set button's top of 95. The notes row starts at 152 and
        /// is 80 high, so it ends above the reminder label at 242.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.edAppType = new MyGridLookupEdit();
            this.edPractitioner = new MyGridLookupEdit();
            this.edPatient = new MyPerLookupEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbClinic = new System.Windows.Forms.Label();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.images16 = new System.Windows.Forms.ImageList(this.components);
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.edNotes = new DevExpress.XtraEditors.MemoEdit();
            this.edRecallDate = new DevExpress.XtraEditors.DateEdit();
            this.lbReminderSent = new System.Windows.Forms.LinkLabel();
            this.btRecallDate = new DevExpress.XtraEditors.DropDownButton();
            this.cmsReminder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSendReminder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miSetToNow = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetTo = new System.Windows.Forms.ToolStripMenuItem();
            this.miClearReminder = new System.Windows.Forms.ToolStripMenuItem();
            this.edDuration = new DevExpress.XtraEditors.ComboBoxEdit();
            this.captionBar1 = new DraraTix.CaptionBar();

            // statusStrip1
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lbStatusBar });

            // cmsReminder
            this.cmsReminder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miSendReminder, this.toolStripSeparator2, this.miSetToNow, this.miSetTo, this.miClearReminder });
            this.miSendReminder.Click += new System.EventHandler(this.miSendReminder_Click);
            this.miSetToNow.Click += new System.EventHandler(this.miSetToNow_Click);
            this.miSetTo.Click += new System.EventHandler(this.miSetTo_Click);
            this.miClearReminder.Click += new System.EventHandler(this.miClearReminder_Click);

            // editors
            this.lbReminderSent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbReminderSent_LinkClicked);
            this.edAppType.OnSelectionChanged += this.edAppType_OnSelectionChanged;

            // panel3
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Controls.Add(this.btDelete);
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // panel1
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
                this.label8, this.label9, this.lbClinic,
                this.edPatient, this.edAppType, this.edPractitioner, this.edNotes,
                this.edRecallDate, this.btRecallDate, this.edDuration, this.lbReminderSent });

            // layout: a caption and its editor a row
            int y = 12;
            foreach (var row in new System.Tuple<System.Windows.Forms.Label, string, System.Windows.Forms.Control>[] {
                System.Tuple.Create(this.label8, "Patient", (System.Windows.Forms.Control)this.edPatient),
                System.Tuple.Create(this.label5, "Appointment type", (System.Windows.Forms.Control)this.edAppType),
                System.Tuple.Create(this.label1, "Practitioner", (System.Windows.Forms.Control)this.edPractitioner),
                System.Tuple.Create(this.label3, "Recall date", (System.Windows.Forms.Control)this.edRecallDate),
                System.Tuple.Create(this.label2, "Duration (mins)", (System.Windows.Forms.Control)this.edDuration),
                System.Tuple.Create(this.label4, "Notes", (System.Windows.Forms.Control)this.edNotes) })
            {
                row.Item1.Text = row.Item2;
                row.Item1.SetBounds(12, y + 3, 110, 16);
                row.Item3.SetBounds(128, y, 240, 21);
                y += 28;
            }
            this.edNotes.Height = 80;
            this.btRecallDate.Text = "Set...";
            this.btRecallDate.SetBounds(374, 95, 60, 23);
            this.lbReminderSent.SetBounds(128, 242, 240, 16);
            this.label6.Visible = this.label9.Visible = this.lbClinic.Visible = false;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Height = 40;
            this.btOK.Text = "OK";
            this.btCancel.Text = "Cancel";
            this.btDelete.Text = "Delete";
            this.btDelete.SetBounds(12, 8, 75, 23);
            this.btOK.SetBounds(278, 8, 75, 23);
            this.btCancel.SetBounds(359, 8, 75, 23);
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ClientSize = new System.Drawing.Size(446, 340);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;

            // frmRecallEditor
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.captionBar1);
            this.Shown += new System.EventHandler(this.frmRecallEditor_Shown);
        }

        #endregion

        #region Constructor, Destructor and Settings

        public frmRecallEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps an existing recall; its values are copied into the editors when the form is shown.
        /// </summary>
        public frmRecallEditor(cRecall Recall)
        {
            InitializeComponent();
            m_Recall = Recall; 
        }

        /// <summary>
        /// Creates a new recall for the given person, due one year from today. Because m_Recall is
        /// then not null, Shown fills the editors from it as it would for an existing recall.
        /// </summary>
        public frmRecallEditor(Int64? per_id)
        {
            InitializeComponent();
            m_Recall = new cRecall();
            m_Recall.per_id = per_id;
            m_Recall.recall_date = DateTime.Today.AddYears(1);
        }
        #endregion

        #region Private Routines

        private void SetupForExistingRecall(cRecall Recall)
        {
            // Copies every stored field into its editor, then refreshes the reminder label from
            // reminder_sent.
            this.edPatient.PersonID = Recall.per_id;
            this.edAppType.EditValue = Recall.apptype_id;
            this.edNotes.EditValue = Recall.note;
            this.edPractitioner.EditValue = Recall.staff_id;
            this.edRecallDate.EditValue = Recall.recall_date;
            this.edDuration.EditValue = Recall.duration_mins;
            this.UpdateReminderSentLabel();
        }

        void UpdateReminderSentLabel()
        {
            if (this.m_Recall.reminder_sent.HasValue)
            {
                // The sent time is converted to local time and formatted with "t", the culture's
                // short time pattern, so only the time is shown and not the date.
                this.lbReminderSent.Text = String.Format("Reminder sent on {0:t}",((DateTime)m_Recall.reminder_sent).ToLocalTime());
            }
            else
            {
                this.lbReminderSent.Text = "No reminder sent";
            }
        }

        private bool SaveRecall()
        {
            // A failed validation returns false, so the dialog stays open with nothing changed on
            // the recall.
            if (this.dxValidationProvider1.Validate() == false)
                return false;

            int duration;
            this.m_Recall.per_id = this.edPatient.PersonID;
            // The "as long?" cast gives null when the editor value is not a boxed long, so an
            // empty editor stores null.
            this.m_Recall.apptype_id = this.edAppType.EditValue as long?;
            this.m_Recall.staff_id = this.edPractitioner.EditValue as long?;
            this.m_Recall.recall_date = this.edRecallDate.DateTime;
            // Duration text that parses as an integer is stored: "30" becomes 30, while "" or
            // other text becomes null.
            this.m_Recall.duration_mins = int.TryParse(this.edDuration.Text, out duration) ? duration : (int?)null;
            this.m_Recall.note = this.edNotes.Text;

            // Empty notes need confirmation, with No as the default button. Yes stores a null note
            // instead of an empty string, and No returns false without saving.
            if (edNotes.Text.Length == 0)
            {
                if (MessageBox.Show("Do you want to save even though you havent selected any notes?",Common.AppName(Common.APP_RECALL),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.m_Recall.note = null;
                }
                else
                {
                    return false;
                }
            }

            try
            {
                // AcceptChanges errors are shown and reported as false, which keeps the dialog
                // open.
                this.m_Recall.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Common.AppName(Common.APP_RECALL));
                return false;
            }

            return true;
        }


        #endregion

        #region User Events 
        private void frmRecallEditor_Shown(object sender, EventArgs e)
        {
            this.m_isLoading = true;
            try
            {
                this.m_popupRecallDate = new DevExpress.XtraBars.PopupMenu();
                DevExpress.XtraBars.BarButtonItem beRecallOneMonth = new BarButtonItem();
                beRecallOneMonth.Caption = "1 month from now, on the same day";
                // Each item's Tag holds the number of months that OnRecallDate_Click adds to the
                // server time.
                beRecallOneMonth.Tag = (Int32)1;
                beRecallOneMonth.ItemClick += OnRecallDate_Click;
                DevExpress.XtraBars.BarItem divider1 = new BarButtonItem();
                divider1.Caption = "-";
                DevExpress.XtraBars.BarButtonItem beRecallThreeMonths = new BarButtonItem();
                beRecallThreeMonths.Caption = "3 months from now, on the same day";
                beRecallThreeMonths.Tag = (Int32)3;
                beRecallThreeMonths.ItemClick += OnRecallDate_Click;
                DevExpress.XtraBars.BarItem divider2 = new BarButtonItem();
                divider2.Caption = "-";
                DevExpress.XtraBars.BarButtonItem beRecallSixMonths = new BarButtonItem();
                beRecallSixMonths.Caption = "6 months from now, on the same day";
                beRecallSixMonths.Tag = (Int32)6;
                beRecallSixMonths.ItemClick += OnRecallDate_Click;
                DevExpress.XtraBars.BarItem divider3 = new BarButtonItem();
                divider3.Caption = "-";
                DevExpress.XtraBars.BarButtonItem beRecallTwelveMonths = new BarButtonItem();
                beRecallTwelveMonths.Caption = "12 months from now, on the same day";
                beRecallTwelveMonths.Tag = (Int32)12;
                beRecallTwelveMonths.ItemClick += OnRecallDate_Click;
                m_popupRecallDate.AddItems(new DevExpress.XtraBars.BarItem[] { 
                    beRecallOneMonth, divider1, 
                    beRecallThreeMonths, divider2,
                    beRecallSixMonths, divider3,
                    beRecallTwelveMonths
                });
                // The month menu opens from the drop-down part of the Set button.
                this.btRecallDate.DropDownControl = m_popupRecallDate;

                // The look-up lists: appointment types (with their length) and practitioners.
                this.edAppType.Properties.DataSource = SQL.Table("SELECT id, name, length AS duration_mins FROM apptype ORDER BY name");
                this.edAppType.Properties.ValueMember = "id";
                this.edAppType.Properties.DisplayMember = "name";
                this.edPractitioner.Properties.DataSource = SQL.Table("SELECT id, name FROM staff ORDER BY name");
                this.edPractitioner.Properties.ValueMember = "id";
                this.edPractitioner.Properties.DisplayMember = "name";


                // The parameterless constructor leaves m_Recall null. A new recall is created here
                // so the menu handlers that use m_Recall have one.
                if (this.m_Recall == null)
                {
                    this.m_Recall = new cRecall();
                    this.Text = Common.AppName(Common.APP_RECALL) + " - New Recall";
                }
                else
                {
                    // An existing or prefilled recall fills the editors, and the title shows the
                    // recall's note after the application name.
                    this.SetupForExistingRecall(this.m_Recall);
                    this.Text = Common.AppName(Common.APP_RECALL) + " - " + this.m_Recall.note;
                }
            }
            finally
            {
                this.m_isLoading = false;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (this.SaveRecall())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, with No as the default button. A recall that was never saved
            // has a null recall_id and runs no delete, but still closes the dialog with OK.
            if (this.m_Recall != null)
            {
                if (MessageBox.Show("Are you sure you want to delete this recall?", Common.AppName(Common.APP_RECALL),
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                if (this.m_Recall.recall_id != null)
                    DBAPI.ExecuteNonQuery(String.Format(@"delete from Recall where recall_id={0}", this.m_Recall.recall_id));

                this.DialogResult = DialogResult.OK;
            }
        }

        private void OnRecallDate_Click(object sender, ItemClickEventArgs e)
        {
            // Months are added to the server time rather than today's date, so the time of day is
            // kept. Tag 3 on 31 January gives 30 April, because AddMonths clamps to the end of the
            // month.
            DateTime dt = Common.ServerTime;

            dt = dt.AddMonths(Convert.ToInt32(e.Item.Tag));

            this.m_Recall.recall_date = dt;
            this.edRecallDate.EditValue = dt;

        }

        private void lbReminderSent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the reminder menu at the label's top-left corner.
            this.cmsReminder.Show(this.lbReminderSent,0,0);
        }

        private void miSendReminder_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you wish to send a reminder about this recall to the patient?",
                Common.AppName(Common.APP_RECALL), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
        }

        private void miSetToNow_Click(object sender, EventArgs e)
        {
            // Starts from the server time and moves it relative to START_OF_DAY and END_OF_DAY. If
            // those were 08:00 and 18:00, 06:00 would take the second branch (diff -2h, result
            // 08:00 the same day), and 20:00 would take the third branch (diff 12h, result 08:00
            // the next day). The second branch reads ServerTime again for its difference.
            DateTime dt = Common.ServerTime;

            //Work out what constitutes "Today" for the purposes of the clinic.

            if (dt.TimeOfDay < Common.START_OF_DAY
                && dt.TimeOfDay > Common.END_OF_DAY)
                dt = dt.Add(Common.START_OF_DAY);
            else
                if (dt.TimeOfDay < Common.START_OF_DAY)
            {
                TimeSpan diff = Common.ServerTime.TimeOfDay - Common.START_OF_DAY;
                dt = dt.Subtract(diff);
            }
            else
                if (dt.TimeOfDay > Common.END_OF_DAY)
            {
                TimeSpan diff = dt.TimeOfDay - Common.START_OF_DAY;
                dt = dt.Add(diff);
            }

            //make sure that the date is set to "floating".

            this.m_Recall.recall_date = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);

            // The recall stores the date with Unspecified kind, while the editor receives dt as it
            // is.
            this.edRecallDate.EditValue = dt;
        }

        private void miSetTo_Click(object sender, EventArgs e)
        {
            // The picker starts at the recall's stored date. On OK only the editor changes, and
            // the recall takes the new date when SaveRecall runs.
            frmPickDateAndTime dlg = new frmPickDateAndTime();
            dlg.edDateTime.EditValue = this.m_Recall.recall_date;
            dlg.cmdOK.Enabled = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.edRecallDate.EditValue = dlg.edDateTime.DateTime;
            }
        }

        private void miClearReminder_Click(object sender, EventArgs e)
        {
            // Clears the sent time in memory and refreshes the recall's timestamp. Nothing is
            // stored until OK saves the recall.
            this.m_Recall.reminder_sent = null;
            this.m_Recall.RefreshTimestamp();
            this.UpdateReminderSentLabel();
        }

        void edAppType_OnSelectionChanged(object sender, EventArgs e, Object ID)
        {
            // Choosing an appointment type copies its length (duration_mins from the apptype
            // query) into the duration editor. Nothing changes when no row is displayed.
            System.Data.DataRow dr = this.edAppType.GetDisplayedRow();

            if (dr != null)
            {
                Int32 dur = Convert.ToInt32(dr["duration_mins"]);

                this.edDuration.EditValue = dur;
            }
        }
        #endregion
    }
}

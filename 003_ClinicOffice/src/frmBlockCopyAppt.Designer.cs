using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace ClinicOffice
{
    /// <summary>
    /// The layout of the block copy (its fields are declared in frmBlockCopyAppt.cs, which names no
    /// InitializeComponent): the appointment, the staff and rooms to copy to, the pattern (one page a
    /// kind, shown by the pattern picked) and its end, then OK and Cancel.
    /// </summary>
    partial class frmBlockCopyAppt
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            string[] ordinals = { "first", "second", "third", "fourth", "last" };
            string[] days = Array.ConvertAll(new[] { DayOfWeek.Sunday, DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday }, d => d.ToString());
            string[] months = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            Func<string, Label> label = t => new Label { Text = t, AutoSize = true };
            Func<string, int, CheckEdit> radio = (t, g) => { var c = new CheckEdit { Text = t, AutoSize = true }; c.Properties.CheckStyle = CheckStyles.Radio; c.Properties.RadioGroupIndex = g; return c; };
            Func<decimal, SpinEdit> spin = v => { var s = new SpinEdit { Width = 50 }; s.Properties.MaxValue = 999; s.Value = v; return s; };
            Func<string[], ComboBoxEdit> combo = items => { var c = new ComboBoxEdit { Width = 90 }; c.Properties.Items.AddRange(items); c.SelectedIndex = 0; return c; };
            Action<Control, Control[], int, int> row = (parent, ctrls, x, y) => { foreach (Control c in ctrls) { c.Location = new Point(x, y); parent.Controls.Add(c); x += Math.Max(c.Width, c.PreferredSize.Width) + 6; } };

            SuspendLayout();
            captionBar1 = new DraraTix.CaptionBar { Dock = DockStyle.Top, Height = 40 };
            myHelpTip1 = new MyHelpTip(components) { Location = new Point(490, 12) };
            labelControl1 = new LabelControl { Text = "Appointment:" };
            lbAppDescription = new Label { AutoSize = false, Width = 390 };
            labelControl2 = new LabelControl { Text = "Staff:" };
            // Each list drops down under its box.
            Func<Control, PopupContainerControl> popup = list =>
            {
                var container = new PopupContainerControl { Size = new Size(300, 200) };
                list.Dock = DockStyle.Fill;
                container.Controls.Add(list);
                return container;
            };
            Func<PopupContainerControl, KeyEventHandler, PopupContainerEdit> box = (container, keyDown) =>
            {
                var edit = new PopupContainerEdit { Width = 390 };
                edit.Properties.PopupControl = container;
                edit.KeyDown += keyDown;
                return edit;
            };
            ucStaffCheckedListBox1 = new ucStaffCheckedListBox();
            ucStaffCheckedListBox1.OnStaffSelChanged += OnStaffSelChanged;
            ucStaffCheckedListBox1.OnClosePopup += OnStaffClosePopup;
            popupContainerControl1 = popup(ucStaffCheckedListBox1);
            edStaff = box(popupContainerControl1, edStaff_KeyDown);
            label12 = label("Rooms:");
            // The active rooms of the clinic logged on to (setting the clinic loads them).
            ucRoomCheckedListBox1 = new ucRoomCheckedListBox { RoomMode = ucRoomCheckedListBox.eRoomMode.CurrentClinic };
            ucRoomCheckedListBox1.Clinic_ID = cOfficeSettings.OfficeSettings.Clinic_id;
            ucRoomCheckedListBox1.OnRoomSelChanged += OnRoomSelChanged;
            ucRoomCheckedListBox1.OnClosePopup += OnRoomClosePopup;
            popupContainerControl2 = popup(ucRoomCheckedListBox1);
            edRooms = box(popupContainerControl2, edRooms_KeyDown);
            edRooms.Leave += edRooms_Leave;
            row(this, new Control[] { labelControl1, lbAppDescription }, 12, 52);
            row(this, new Control[] { labelControl2 }, 12, 80);
            row(this, new Control[] { label12 }, 12, 106);
            edStaff.Location = new Point(100, 77);
            edRooms.Location = new Point(100, 103);
            Controls.AddRange(new Control[] { edStaff, edRooms, popupContainerControl1, popupContainerControl2 });
            popupContainerControl1.Visible = popupContainerControl2.Visible = false;

            labelControl3 = new LabelControl { Text = "Copy:", Location = new Point(12, 136) };
            rgDateRecurrence = new RadioGroup { Location = new Point(12, 156), Size = new Size(110, 130) };
            foreach (string kind in new[] { "One time only", "Daily", "Weekly", "Monthly", "Yearly" })
                rgDateRecurrence.Properties.Items.Add(new RadioGroupItem(kind, kind));
            rgDateRecurrence.SelectedIndexChanged += rgDateRecurrence_SelectedIndexChanged;
            rgDateRecurrence.SelectedIndexChanged += (s, e) => xtraTabControl1.SelectedTabPageIndex = rgDateRecurrence.SelectedIndex;
            Controls.AddRange(new Control[] { labelControl3, rgDateRecurrence });

            xtraTabControl1 = new XtraTabControl { Location = new Point(130, 136), Size = new Size(390, 150) };
            pgNone = new XtraTabPage { Text = "One time only" };
            pgDaily = new XtraTabPage { Text = "Daily" };
            pgWeekly = new XtraTabPage { Text = "Weekly" };
            pgMonthly = new XtraTabPage { Text = "Monthly" };
            pgYearly = new XtraTabPage { Text = "Yearly" };
            xtraTabControl1.TabPages.AddRange(new[] { pgNone, pgDaily, pgWeekly, pgMonthly, pgYearly });
            labelControl5 = new LabelControl { Text = "The appointment is not copied.", Location = new Point(10, 12) };
            pgNone.Controls.Add(labelControl5);

            rbDEveryXDays = radio("Every", 1);
            edDEveryXDays = spin(1);
            label1 = label("day(s)");
            rbDEveryWeekday = radio("Every weekday", 1);
            rbDEveryXDays.Checked = true;
            row(pgDaily, new Control[] { rbDEveryXDays, edDEveryXDays, label1 }, 10, 12);
            row(pgDaily, new Control[] { rbDEveryWeekday }, 10, 40);

            label2 = label("Recur every");
            edWEveryXWeeks = spin(1);
            label3 = label("week(s) on:");
            row(pgWeekly, new Control[] { label2, edWEveryXWeeks, label3 }, 10, 12);
            cbMonday = new CheckEdit(); cbTuesday = new CheckEdit(); cbWednesday = new CheckEdit(); cbThursday = new CheckEdit();
            cbFriday = new CheckEdit(); cbSaturday = new CheckEdit(); cbSunday = new CheckEdit();
            CheckEdit[] weekdays = { cbMonday, cbTuesday, cbWednesday, cbThursday, cbFriday, cbSaturday, cbSunday };
            for (int i = 0; i < weekdays.Length; i++)
            {
                weekdays[i].Width = 85;
                row(pgWeekly, new Control[] { weekdays[i] }, 10 + (i % 4) * 90, 40 + (i / 4) * 26);
            }

            rbMOnDay = radio("Day", 2);
            edMOnDayX = spin(1);
            label4 = label("of every");
            edMMonthInterval1 = spin(1);
            label5 = label("month(s)");
            rbMOnDay.Checked = true;
            row(pgMonthly, new Control[] { rbMOnDay, edMOnDayX, label4, edMMonthInterval1, label5 }, 10, 12);
            rbMOnThe = radio("The", 2);
            edMOrdinal = combo(ordinals);
            edMDow = combo(days);
            label6 = label("of every");
            edMMonthInterval2 = spin(1);
            label7 = label("month(s)");
            row(pgMonthly, new Control[] { rbMOnThe, edMOrdinal, edMDow, label6, edMMonthInterval2, label7 }, 10, 40);

            rbYEvery = radio("Every", 3);
            edYMonth1 = combo(Array.FindAll(months, m => m != ""));
            edYDayOfMonth = spin(1);
            rbYEvery.Checked = true;
            row(pgYearly, new Control[] { rbYEvery, edYMonth1, edYDayOfMonth }, 10, 12);
            rbYOnThe = radio("The", 3);
            edYOrdinal = combo(ordinals);
            edYDow = combo(days);
            label9 = label("of");
            edYMonth2 = combo(Array.FindAll(months, m => m != ""));
            row(pgYearly, new Control[] { rbYOnThe, edYOrdinal, edYDow, label9, edYMonth2 }, 10, 40);
            Controls.Add(xtraTabControl1);

            labelControl4 = new LabelControl { Text = "Ends:", Location = new Point(12, 296) };
            pnlRecurrenceEnd = new PanelControl { Location = new Point(130, 292), Size = new Size(390, 60), Enabled = false };
            rbEndAfter = radio("End after", 4);
            edEndAfterXOccurrences = spin(10);
            label8 = label("occurrences");
            rbEndAfter.Checked = true;
            row(pnlRecurrenceEnd, new Control[] { rbEndAfter, edEndAfterXOccurrences, label8 }, 6, 6);
            ebEndBy = radio("End by", 4);
            edEndByDate = new DateEdit { Width = 120, Enabled = false };
            ebEndBy.CheckedChanged += (s, e) => edEndByDate.Enabled = ebEndBy.Checked;
            row(pnlRecurrenceEnd, new Control[] { ebEndBy, edEndByDate }, 6, 32);
            Controls.AddRange(new Control[] { labelControl4, pnlRecurrenceEnd });

            labelControl6 = new LabelControl { Text = "Options:", Location = new Point(12, 362) };
            cbIgnoreAppStatus = new CheckEdit { Text = "Give the copies a new booking's status", AutoSize = true, Location = new Point(130, 360) };
            cbShowResults = new CheckEdit { Text = "Show the copies when done", AutoSize = true, Location = new Point(130, 384) };
            label10 = label("");
            label11 = label("");
            Controls.AddRange(new Control[] { labelControl6, cbIgnoreAppStatus, cbShowResults, label10, label11 });

            panel1 = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btOK = new SimpleButton { Text = "OK", Location = new Point(360, 8), Size = new Size(75, 24) };
            btOK.Click += btOK_Click;
            btCancel = new SimpleButton { Text = "Cancel", Location = new Point(441, 8), Size = new Size(75, 24), DialogResult = DialogResult.Cancel };
            panel1.Controls.AddRange(new Control[] { btOK, btCancel });
            Controls.AddRange(new Control[] { panel1, captionBar1, myHelpTip1 });

            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(530, 460);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmBlockCopyAppt";
            FormClosed += frmCopyAppointment_FormClosed;
            ResumeLayout(false);
        }
    }
}

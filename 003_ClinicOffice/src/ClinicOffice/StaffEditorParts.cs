using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // The names of the staff editor's framework that its file calls, over this program: the main
    // window's staff portraits and settings, the preferences, the small helpers (PSUtil), the message
    // boxes, and the editor's access-rights and working-hours pages.

    /// <summary>The main window as the staff editor names it.</summary>
    public class MainFrm
    {
        public static readonly MainFrm frm = new MainFrm();
        public const int IDV_PER_STAFF = 3;

        public readonly StaffPortraitImageList StaffPhotoImageList = new StaffPortraitImageList();
        public readonly cMySettings MySettings = new cMySettings();
        public readonly cMySettings SpecialProps = new cMySettings();

        /// <summary>The clinic the program works in: the logged-on staff member's.</summary>
        public long CurrentClinicID { get { return cStaff.StaffClinicID; } }
        /// <summary>Whether lists show every clinic's people or only those of the user's clinic (option ClinicsContext).</summary>
        public PSProps.eClinicsContext ClinicsContext { get { return Options.Option("ClinicsContext") == "myClinics" ? PSProps.eClinicsContext.myClinics : PSProps.eClinicsContext.allClinics; } }

        /// <summary>Per_Prompt: ask before a changed record is saved on leaving it; Per_AutoTrim: names lose their outer spaces.</summary>
        public class cMySettings
        {
            public bool Per_Prompt { get { return Options.Option("Per_Prompt") == "1"; } }
            public bool Per_AutoTrim { get { return Options.Option("Per_AutoTrim") != "0"; } }
            /// <summary>Per_Function: the person selector takes its clinic from the ini settings, not the main window.</summary>
            public bool Per_Function { get { return Options.Option("Per_Function") == "1"; } }
        }
    }

    /// <summary>The staff portraits (table staff_portrait), each stored once; a staff row holds its index.</summary>
    public class StaffPortraitImageList
    {
        public readonly cImages Images = new cImages();

        public class cImages
        {
            private List<byte[]> Load() { return SQL.Table("SELECT image FROM staff_portrait ORDER BY id").Rows.Cast<System.Data.DataRow>().Select(r => (byte[])r["image"]).ToList(); }

            public int Count { get { return Load().Count; } }
            public List<byte[]> Values { get { return Load(); } }

            /// <summary>The portrait of the index; null for none (-1) or one not stored.</summary>
            public Image this[int Index]
            {
                get
                {
                    List<byte[]> all = Load();
                    return Index < 0 || Index >= all.Count ? null : Image.FromStream(new MemoryStream(all[Index]));
                }
            }

            public int Add(byte[] Image)
            {
                SQL.Execute("INSERT INTO staff_portrait (image) VALUES ({0})", CommandFlags.Parameters, Image);
                return Count - 1;
            }
        }
    }

    /// <summary>The images of the staff editor's pages: details, access rights, working hours.</summary>
    public class StaffEditorForm
    {
        public static readonly StaffEditorForm Form = new StaffEditorForm();
        public readonly ImageList imagelist = new ImageList();
        private StaffEditorForm() { for (int i = 0; i < 3; i++) imagelist.Images.Add(new Bitmap(16, 16)); }
    }

    internal static class Options
    {
        /// <summary>The value of the option (table options); "" when it is not set.</summary>
        public static string Option(string Name) { return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Name); }
    }

    /// <summary>Whether the editor is about to delete a record: it is not, while its pages change.</summary>
    public static class DV
    {
        public static bool BeforeDelete { get { return false; } }
    }

    /// <summary>The preferences (table options) under a group.</summary>
    public class cPreferences
    {
        public static cPreferences GetDefaults(string Group) { return new cPreferences(); }
        public string Get(string Key, string Default) { string v = Options.Option(Key); return string.IsNullOrEmpty(v) ? Default : v; }
        /// <summary>The query a list runs: the program's own (PSSQL).</summary>
        public static string UsedSQL(string Sql) { return Sql; }
    }

    public enum eHyp { EDIT }

    public class PSTextEdit : TextEdit { }

    public static class PSUtil
    {
        public static IEnumerable<string> SplitByChar(string Text, char Separator) { return (Text ?? "").Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()); }
        public static T nz<T>(T Value, T Default) { return Value == null ? Default : Value; }
        public static int nz(int? Value, int Default) { return Value ?? Default; }
        public static bool VarIs(object Value) { return Value != null && !(Value is DBNull); }
        public static int VarIs(object Value, int Default) { return VarIs(Value) ? Convert.ToInt32(Value) : Default; }
        public static int? IntPtr2NullableInt(object Value) { return VarIs(Value) ? Convert.ToInt32(Value) : (int?)null; }
        /// <summary>The address as a link: "mailto:" for an e-mail address, "tel:" for a number.</summary>
        public static string ToHyperlink(string Text, bool Mail, bool Phone) { return Text; }
        public static string FromHyperlink(string Text) { return (Text ?? "").Replace("mailto:", "").Replace("tel:", ""); }
        public static void Hyperlink(PSTextEdit Edit, eHyp Mode) { Edit.Focus(); }
    }

    public enum eBut { YesNo }
    public enum eDef { Button1, Button2 }
    public enum eIco { Question, Information }
    public enum eResult { ResultYes, ResultNo }

    public class pcMsgEx
    {
        public readonly eBut Buttons;
        public readonly eDef Default;
        public pcMsgEx(eBut Buttons, eDef Default) { this.Buttons = Buttons; this.Default = Default; }
    }

    public static class ClinicMessageBox
    {
        public static eResult Show(string Caption, string Text, eIco Icon, pcMsgEx Ex)
        {
            return MessageBox.Show(Text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, Ex.Default == eDef.Button2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1) == DialogResult.Yes ? eResult.ResultYes : eResult.ResultNo;
        }
    }

    public static class SimpleDialog
    {
        public enum MessageTypes { Information }
        public static void Show(string Caption, string Text, MessageTypes Type) { MessageBox.Show(Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information); }
    }

    /// <summary>A text message to a mobile number, through the program's SMS sending (frmSendSMS).</summary>
    public static class MobileMessage
    {
        public static void SendSms(string Number) { using (var frm = new ObvaNex.frmSendSMS()) { frm.ShowDialog(); } }
    }

    /// <summary>The staff editor's access rights page: the roles it lists belong to the staff member in RecordID.</summary>
    public class ucStaffAccess : UserControl
    {
        public readonly CheckedListBox SelectedRole = new CheckedListBox { Dock = DockStyle.Fill };
        public long RecordID { get; set; }
        public ucStaffAccess() { Controls.Add(SelectedRole); }
        public void ResetInterface() { SelectedRole.Items.Clear(); RecordID = 0; }
        public void ReadRecord() { }
    }

    /// <summary>
    /// The staff editor's working hours page: the staff member's week at the clinic logged on to, a working-day
    /// editor (ucWorkingDay) a day from Monday, read from staff_hours (which the diary works by) when the page is
    /// first shown for the record, and saved with the record.
    /// </summary>
    public class ucWorkSchedule : UserControl
    {
        public readonly Panel HoursGrid = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly List<ucWorkingDay> m_days = new List<ucWorkingDay>();
        private long m_staffID;

        public ucWorkSchedule()
        {
            Controls.Add(HoursGrid);
            DayOfWeek[] week = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
            foreach (DayOfWeek day in Enumerable.Reverse(week))
            {
                var editor = new ucWorkingDay { Dock = DockStyle.Fill, Tag = day, ReadOnly = true };
                var box = new GroupBox { Text = day.ToString(), Dock = DockStyle.Top, Height = editor.Height + 20 };
                box.Controls.Add(editor);
                HoursGrid.Controls.Add(box);
                m_days.Insert(0, editor);
            }
        }

        /// <summary>The staff member's hours, read when the page shows another record than it holds.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            var editor = FindForm() as frmEditorStaff;
            if (Visible && editor != null && editor.RecordID > 0 && editor.RecordID != m_staffID)
                ReadHours(editor.RecordID);
        }

        private void ReadHours(long StaffID)
        {
            m_staffID = StaffID;
            foreach (ucWorkingDay day in m_days)
            {
                day.Hours = new cHours(StaffID, COLib.CO.ClinicID, (int)(DayOfWeek)day.Tag);
                day.Modified = false;
                day.ReadOnly = false;
            }
        }

        public bool Modified { get { return m_days.Any(d => d.Modified); } }

        /// <summary>
        /// A changed day is valid when its editors, written to its hours (reading Hours writes them), give
        /// each ticked shift a start and a finish; else its field is marked.
        /// </summary>
        private static bool IsValid(ucWorkingDay Day) { return Day.Hours != null && Day.ValidateHours(); }

        /// <summary>False while a changed day is not valid.</summary>
        public bool OnCanLeave() { return m_days.All(d => !d.Modified || IsValid(d)); }

        /// <summary>No record: the days can't be edited until the page shows a saved one.</summary>
        public void Clear()
        {
            m_staffID = 0;
            m_days.ForEach(d => d.ReadOnly = true);
        }

        /// <summary>Saves each valid changed day.</summary>
        public void SaveRecord()
        {
            foreach (ucWorkingDay day in m_days.Where(d => m_staffID > 0 && d.Modified && IsValid(d)))
            {
                day.SaveHours();
                day.Modified = false;
            }
        }

        public void CancelRecord()
        {
            if (m_staffID > 0)
                ReadHours(m_staffID);
        }
    }
}

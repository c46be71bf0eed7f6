using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraScheduler;
using DraraTix;

// The recalls panel's data layer (ObvaNex.ucRecalls), written from its callers over the program's
// schema: the recalls through the views table_recalls, table_staff and table_apptypes (table recall,
// staff, apptype), the dental chart's tables as schema.sql has them.
namespace ObvaNex
{
    public enum ParameterType { Integer }

    /// <summary>A value for the next ? of a query.</summary>
    public class Parameter
    {
        public string Name;
        public ParameterType Type;
        public object Value;

        public Parameter(string Name, ParameterType Type, object Value)
        {
            this.Name = Name;
            this.Type = Type;
            this.Value = Value;
        }
    }

    /// <summary>Runs the panel's queries, whose values stand at ? in the order of their parameters.</summary>
    public static class cTP
    {
        public const string StringDateFormat = "yyyy-MM-dd";
        public const string StringDateTimeFormat = "yyyy-MM-dd HH:mm";

        /// <summary>table.field, named alias when one is given.</summary>
        public static string sqlField(string Table, string Field, string Alias)
        {
            return Table + "." + Field + (Alias == null ? "" : " AS " + Alias);
        }

        /// <summary>Text as an SQL string literal.</summary>
        public static string pstring(string Value)
        {
            return SQL.Quote(Value);
        }

        private static string Numbered(string Sql)
        {
            string[] parts = Sql.Split('?');
            return parts[0] + string.Concat(parts.Skip(1).Select((p, i) => "{" + i + "}" + p));
        }

        private static DataTable Table(string Sql, IEnumerable<Parameter> Params)
        {
            object[] values = (Params ?? new Parameter[0]).Select(p => p.Value).ToArray();
            return SQL.Table(Numbered(Sql), values.Length > 0 ? CommandFlags.Parameters : CommandFlags.None, values);
        }

        public static IDataReader ExecuteReader(string Sql)
        {
            return Table(Sql, null).CreateDataReader();
        }

        public static void CloseReader(IDataReader Reader)
        {
            Reader.Close();
        }

        /// <summary>Adds the query's rows to Table.</summary>
        public static void FillTable(DataTable Table, string Sql, List<Parameter> Params)
        {
            Table.Merge(cTP.Table(Sql, Params));
        }

        public static DataTable ExecuteReadOnly(string Sql, string TableName, params Parameter[] Params)
        {
            DataTable tbl = Table(Sql, Params);
            tbl.TableName = TableName;
            return tbl;
        }

        /// <summary>The first value of the first row; null when there is no row.</summary>
        public static object ExecuteScalar(string Sql, params Parameter[] Params)
        {
            DataTable tbl = Table(Sql, Params);
            return tbl.Rows.Count == 0 || tbl.Rows[0][0] is DBNull ? null : tbl.Rows[0][0];
        }
    }

    /// <summary>
    /// A recall as the panel edits it (table recall): its card's id, its patient's name, and the
    /// appointment it books when dragged onto the diary.
    /// </summary>
    public class cRecalls : cRecall
    {
        /// <summary>The format of a dragged recall.</summary>
        public class cClip
        {
            public string Format = "ClinicOffice.Recall";
        }

        public static readonly cClip clip = new cClip();

        public long id { get { return recall_id ?? 0; } }

        /// <summary>A new recall, a year from today (as the recall editor sets one), for the active patient if any.</summary>
        public static cRecalls AddNew()
        {
            var rec = new cRecalls { recall_date = DateTime.Today.AddYears(1) };
            rec.per_id = cGlobals.MainForm == null ? null : cGlobals.MainForm.ActivePatientID;
            rec.AcceptChanges();
            return rec;
        }

        /// <summary>The recall as stored.</summary>
        public cRecalls Load()
        {
            return Load(id);
        }

        public static cRecalls Load(long ID)
        {
            var rec = new cRecalls();
            rec.Read(ID);
            return rec;
        }

        public static cRecalls SetupRecordForEditing(long ID)
        {
            return Load(ID);
        }

        public void Delete()
        {
            SQL.Execute("DELETE FROM recall WHERE recall_id = {0}", CommandFlags.Parameters, id);
        }

        public string PatientName
        {
            get { return SQL.Str("SELECT trim(firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, per_id ?? 0); }
        }

        /// <summary>
        /// The appointment the recall asks for: its patient, practitioner (the column it is dropped
        /// in decides), type and length (the recall's, else the type's; none: the diary's time scale).
        /// </summary>
        public Appointment Clip
        {
            get
            {
                int minutes = duration_mins ?? Convert.ToInt32(SQL.Scalar("SELECT COALESCE(MAX(length), 0) FROM apptype WHERE id = {0}", CommandFlags.Parameters, apptype_id ?? 0));
                var app = new Appointment { Subject = PatientName, Description = note ?? "", ResourceId = staff_id };
                app.End = app.Start.AddMinutes(minutes);
                app.CustomFields["PatientID"] = per_id;
                app.CustomFields["RecallID"] = id;
                return app;
            }
        }
    }

    /// <summary>What a dragged recall shows: its patient's name.</summary>
    public class cRecallDragVisualAdapter
    {
        private readonly string m_name;
        public cRecallDragVisualAdapter(string Name) { m_name = Name; }
        public override string ToString() { return m_name; }
    }

    /// <summary>The recall editor the panel opens for a stored recall (frmRecallEditor), and its print.</summary>
    public class frmRecall : frmRecallEditor
    {
        private readonly cRecall m_recall;

        public frmRecall(long id, bool ReadOnly) : this(Stored(id)) { }

        private frmRecall(cRecall Recall) : base(Recall)
        {
            m_recall = Recall;
        }

        private static cRecall Stored(long id)
        {
            var rec = new cRecall();
            rec.Read(id);
            return rec;
        }

        /// <summary>The recall's record (the editor's own part).</summary>
        public frmRecall ucRecall1 { get { return this; } }

        public void SaveRecord()
        {
            m_recall.AcceptChanges();
        }

        /// <summary>Previews the recall as a one-row report.</summary>
        public void Print()
        {
            var report = new DevExpress.XtraReports.UI.XtraReport();
            report.DisplayName = "Recall";
            report.DataSource = SQL.Table("SELECT r.recall_date, trim(p.firstname || ' ' || p.lastname) AS patient, a.apptype, s.staffcode, r.notes FROM table_recalls r " +
                "LEFT JOIN per p ON p.id = r.per_id LEFT JOIN table_apptypes a ON a.apptype_id = r.apptype_id LEFT JOIN table_staff s ON s.staff_id = r.staff_id WHERE r.id = {0}",
                CommandFlags.Parameters, m_recall.recall_id ?? 0);
            report.ShowPreview();
        }
    }

    public enum DragType { Move, Copy }

    /// <summary>The drag under way from a panel to the diary: what is dragged, and from which tab page.</summary>
    public class cDragController
    {
        /// <summary>A drag can go to the diary while one is open.</summary>
        public bool Enabled { get { return cSysMan.setOfFrames(eFrameType.Schedule).Count > 0; } }
        public DragType DragType;
        public string DataType;
        public SchedulerDragData Data;
        public DevExpress.XtraTab.XtraTabPage DragSource;

        public void CopyDataToDragController(SchedulerDragData Data)
        {
            this.Data = Data;
        }

        public void SetIsDragSource(DevExpress.XtraTab.XtraTabPage Page, bool IsSource)
        {
            DragSource = IsSource ? Page : null;
        }
    }

    public static class cSchedulerDragDropManager
    {
        public static readonly cDragController DragController = new cDragController();
    }

    /// <summary>Drags data onto the diary's scheduler; the diary books it there and then calls customdrop.</summary>
    public class cCustomDragDropScheduler
    {
        public SchedulerDropCallback customdrop;

        public cCustomDragDropScheduler(object Owner) { }

        public void CreateDrag(List<CO_Plugin.HostedFrame> Frames, string Format, SchedulerDragData Data, Control Source)
        {
            SchedulerControl scheduler = Frames.SelectMany(f => Schedulers(f)).FirstOrDefault();
            if (scheduler == null)
                return;
            Data.Callback = customdrop;
            cSchedulerDragDropManager.DragController.DataType = Format;
            cSchedulerDragDropManager.DragController.CopyDataToDragController(Data);
            SchedulerDragHelper.DoDragDrop(scheduler, Data, MouseButtons.Left);
        }

        private static IEnumerable<SchedulerControl> Schedulers(Control Parent)
        {
            foreach (Control c in Parent.Controls)
            {
                if (c is SchedulerControl)
                    yield return (SchedulerControl)c;
                foreach (SchedulerControl s in Schedulers(c))
                    yield return s;
            }
        }
    }

    /// <summary>The main window's open frames.</summary>
    public static class cSysMan
    {
        /// <summary>The open frames of the type (the diary: at most one).</summary>
        public static List<CO_Plugin.HostedFrame> setOfFrames(eFrameType FrameType)
        {
            var frames = new List<CO_Plugin.HostedFrame>();
            CO_Plugin.HostedFrame frame = cGlobals.MainForm == null ? null : cGlobals.MainForm.FindFrame(FrameType);
            if (frame != null)
                frames.Add(frame);
            return frames;
        }
    }

    /// <summary>What a drop on the diary does to the data dragged there.</summary>
    public static class cSchedDrop
    {
        /// <summary>
        /// A recall booked into the diary is satisfied, and is deleted (as a new appointment of its
        /// type deletes the patient's recall: ucRecalls.CheckRecallsForNewApp).
        /// </summary>
        public static bool doRecallDrop(Form Owner, DateTime Start, long StaffID, long RoomID, int RowHandle)
        {
            SchedulerDragData data = cSchedulerDragDropManager.DragController.Data;
            object recall = data == null ? null : data.PrimaryAppointment.CustomFields["RecallID"];
            if (recall == null)
                return false;
            cRecalls.SetupRecordForEditing(Convert.ToInt64(recall)).Delete();
            cSchedulerDragDropManager.DragController.Data = null;
            return true;
        }
    }

    public enum eReminderTypes { Appointment, Recall }

    /// <summary>A reminder of a recall: sent (recall.reminder_sent); none is dismissed.</summary>
    public class cAlarm
    {
        public class cItem { public string dismissed = "0"; }
        public List<cItem> items = new List<cItem>();
    }

    public static class cAlarms
    {
        /// <summary>Whether a reminder was sent for the recall (RecordID), and it.</summary>
        public static bool Exists(long RecordID, string ReminderType, out cAlarm Alarm)
        {
            Alarm = null;
            if (ReminderType != eReminderTypes.Recall.ToString()
                || SQL.Scalar("SELECT reminder_sent FROM recall WHERE recall_id = {0}", CommandFlags.Parameters, RecordID) is DateTime == false)
                return false;
            Alarm = new cAlarm();
            Alarm.items.Add(new cAlarm.cItem());
            return true;
        }
    }

    public static class cSkin
    {
        public static Color PageTitleColor(bool Active)
        {
            return Active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
        }
    }

    public static class cSystemOptions
    {
        /// <summary>What a group of patients is called: the patients of one family head (per.familyhead_id).</summary>
        public const string PluralGroupName = "Families";
    }

    public static class cClinicSettings
    {
        /// <summary>The clinic id that stands for every clinic.</summary>
        public const long AllClinics = 0;
    }

    /// <summary>An appointment type (table apptype).</summary>
    public class cAppType
    {
        public long id;
        public string name = "";
        public int length;

        public static cAppType Load(long ID)
        {
            DataRow row = SQL.Row("SELECT * FROM apptype WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
            return new cAppType { id = ID, name = Convert.ToString(row["name"]), length = row["length"] is DBNull ? 0 : Convert.ToInt32(row["length"]) };
        }
    }

    public enum eTrackingTemplate { BasicPatientTracking }

    public static class cPatientLookup
    {
        /// <summary>Opens the new-patient editor; the patient is saved there, so none is handed back.</summary>
        public static object AddNewPatient()
        {
            ((cController)cGlobals.MainForm.Controller).ShowEditor(eRecordType.Patient);
            return null;
        }
    }

    /// <summary>The search that fills the recalls panel's cards.</summary>
    public static class ApplicationLogic
    {
        /// <summary>
        /// The recalls the panel's options ask for: all, those due (today or before), or the
        /// selected (or active, or the panel's static) patient's, with their family's when rbShow is
        /// ticked; optionally only those with no reminder sent. The notes and telephone fields show
        /// when ticked.
        /// </summary>
        public static void RefreshRecallView(ref DataTable tbl, ref long? static_per_id, ref CaptionBar captionBar, ref CheckEdit rbPatient, ref CheckEdit rbShow,
            ref TransLinkLabel lbRefresh, CardView view, ref CheckEdit cbDisplayNotes, ref CheckEdit cbDisplayTel, ref ComboBoxEdit cbShowMode,
            ref MyPerLookupEdit edPatient, ref CheckEdit cbActivePatient, ref CheckEdit cbOnlyShowNoReminder)
        {
            string mode = Convert.ToString(cbShowMode.EditValue);
            long? per = static_per_id;
            if (per == null && mode == "RECALLS FOR SELECTED PATIENT")
                per = cbActivePatient.Checked && cGlobals.MainForm != null && cGlobals.MainForm.ActivePatientID != null ? cGlobals.MainForm.ActivePatientID : edPatient.PersonID;
            bool forPatient = static_per_id != null || mode == "RECALLS FOR SELECTED PATIENT";

            string sql = "SELECT r.id, r.recall_date, s.staffcode AS staff, r.notes, a.apptype, trim(p.firstname || ' ' || p.lastname) AS patient, " +
                "COALESCE(r.per_id, 0) AS per_id, r.duration, p.telephone AS tel, p.worktel, p.mobile, r.id AS appt_id FROM table_recalls r " +
                "LEFT JOIN table_staff s ON s.staff_id = r.staff_id LEFT JOIN table_apptypes a ON a.apptype_id = r.apptype_id LEFT JOIN per p ON p.id = r.per_id " +
                "WHERE (r.clinic_id = {0} OR r.clinic_id = 0)";
            if (mode == "DUE/OVERDUE")
                sql += " AND r.recall_date < {1}";
            if (forPatient)
                sql += rbShow.Checked
                    ? " AND r.per_id IN (SELECT f.id FROM per f, per me WHERE me.id = {2} AND (f.id = me.id OR COALESCE(NULLIF(f.familyhead_id, 0), f.id) = COALESCE(NULLIF(me.familyhead_id, 0), me.id)))"
                    : " AND r.per_id = {2}";
            if (cbOnlyShowNoReminder.Checked)
                sql += " AND r.reminder_sent IS NULL";
            tbl = SQL.Table(sql + " ORDER BY r.recall_date, r.id", CommandFlags.Parameters, COLib.CO.ClinicID, DateTime.Today.AddDays(1), per ?? 0);
            view.GridControl.DataSource = tbl;

            view.Columns["notes"].Visible = cbDisplayNotes.Checked;
            foreach (string tel in new[] { "tel", "worktel", "mobile" })
                view.Columns[tel].Visible = cbDisplayTel.Checked && cbDisplayTel.Enabled;
            captionBar.Caption = forPatient && per != null ? "Recalls for " + SQL.Str("SELECT trim(firstname || ' ' || lastname) FROM per WHERE id = {0}", CommandFlags.Parameters, per.Value) : "Recalls";
        }
    }

    /// <summary>A tooth of the dental chart (table_carious): its picture and its stage of treatment (SOP).</summary>
    public class cCarious
    {
        public class cSop { public int sop_order; }

        public long id;
        public byte[] Img;
        public long sop_id;

        public cSop SOP
        {
            get { return new cSop { sop_order = Convert.ToInt32(SQL.Scalar("SELECT COALESCE(MAX(sop_order), 0) FROM table_sop WHERE sop_id = {0}", CommandFlags.Parameters, sop_id)) }; }
        }

        public static cCarious Load(long ID)
        {
            DataRow row = SQL.Row("SELECT * FROM table_carious WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
            return new cCarious { id = ID, Img = row["img"] as byte[], sop_id = row["sop_id"] is DBNull ? 0 : Convert.ToInt64(row["sop_id"]) };
        }

        public void Save()
        {
            SQL.Execute("UPDATE table_carious SET sop_id = {0} WHERE id = {1}", CommandFlags.Parameters, sop_id, id);
        }

        /// <summary>The record's row of Table; its annotations are the rows of AttTable that name it.</summary>
        public static DataRow GetRecord(long ID, string Table, string AttTable)
        {
            return SQL.Row("SELECT * FROM " + Table + " WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
        }
    }

    /// <summary>A tooth's picture with its annotations (the rows of table_caratt) written on it.</summary>
    public class cPsiImage
    {
        private Image m_image;
        private List<string> m_notes = new List<string>();

        public static cPsiImage getAnnotatedImage(byte[] Bytes, DataRow Record, string Table, string AttTable)
        {
            var psi = new cPsiImage { m_image = CO_Plugin.cImageConversion.byteToImage(Bytes, CO_Plugin.enumImageTypes.LZW) };
            if (!(Record["id"] is DBNull))
                foreach (DataRow att in SQL.Table("SELECT annotation FROM " + AttTable + " WHERE carious_id = {0} ORDER BY id", CommandFlags.Parameters, Record["id"]).Rows)
                    psi.m_notes.Add(Convert.ToString(att[0]));
            return psi;
        }

        public void DrawBitmap(Graphics g, Rectangle r)
        {
            g.DrawImage(m_image, r);
            g.DrawString(string.Join(", ", m_notes), SystemFonts.DefaultFont, Brushes.Red, r);
        }
    }

    public static partial class CO_Client
    {
        /// <summary>The patient's clinical page in a window of its own (not shown yet).</summary>
        public static frmClinicalNotes OpenClinicalNotes(long per_id)
        {
            var page = new ucClinicalPatient();
            page.LoadRecord(per_id);
            return new frmClinicalNotes(page);
        }

        /// <summary>The new patient's clinical page; none while the patient is not saved.</summary>
        public static frmClinicalNotes OpenClinicalNotes(cPerson Person, eTrackingTemplate Template, cAppType AppType)
        {
            return Person == null ? null : OpenClinicalNotes(Person.per_id);
        }
    }

    public partial class frmClinicalNotes
    {
        /// <summary>Shows the window, on its page for the record's notes.</summary>
        public void ShowNewClinicalRecord(eRecordType RecordType)
        {
            Show();
        }
    }
}

namespace CO_Plugin
{
    public enum enumImageTypes { LZW }

    public static class cImageConversion
    {
        /// <summary>The picture the bytes hold (a TIFF's LZW compression is read as any other).</summary>
        public static Image byteToImage(byte[] Bytes, enumImageTypes Type)
        {
            return Image.FromStream(new MemoryStream(Bytes));
        }
    }

    public static class CO_Client
    {
        /// <summary>The recalls' manager: the change notices about recalls name its type.</summary>
        public static class RecallMan
        {
            public const string ChangeInfoType = "recall";
        }
    }
}

namespace ClinicOffice
{
    public partial class cChangeInfo
    {
        /// <summary>The kind of record changed: its table.</summary>
        public string changeinfotype { get { return TableName; } }
    }
}

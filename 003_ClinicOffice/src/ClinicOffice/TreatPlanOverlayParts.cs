using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using ObvaNex;

// What the treatment-plan overlay (ucTreatPlanOverlay) calls: the treatment plans (table apps, their
// items treatment_plan_items), the appointment types, the active patient, change notices and the
// drag of a plan onto the diary, each in its plainest working form.
namespace ClinicOffice
{
    public enum ChangeArea { Appointments, TreatmentPlans }

    public enum ChangeType { Updated, Deleted }

    public enum ResourceDragSource { WaitingList }

    public partial class cChangeInfo
    {
        /// <summary>The kind of records changed, where a change notice names it.</summary>
        public ChangeArea? area;
        public long record_id { get { return RecordID; } }
    }

    /// <summary>The main window as the overlay names it: the database, change notices and the user.</summary>
    public static class MainForm
    {
        public class cTheDB
        {
            public int executeNonQuery(string Sql) { return CO_DB.SQL.Execute(Sql); }
        }

        public static readonly cTheDB TheDB = new cTheDB();

        /// <summary>Counts the changes this session has written.</summary>
        public static long ModificationTick { get; private set; }
        public static void UpdateModificationTick() { ModificationTick++; }

        /// <summary>Tells the open screens that records of Area changed (RecordID 0 or less: any).</summary>
        public static void DispatchChangeNotification(Type Source, ChangeType Type, ChangeArea Area, long RecordID, long Other)
        {
            var info = new cChangeInfo(Type == ChangeType.Deleted ? cChangeInfo.ChangeType.ctDeleted : cChangeInfo.ChangeType.ctChanged,
                default(eRecordType), RecordID) { area = Area, TableName = Area == ChangeArea.Appointments ? "appointment" : "apps" };
            CO_DB.cDBase.Default.ReportChangedInfo(new[] { info }, Source.Name);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                foreach (IChangeObserver o in Observers(f))
                    o.OnChangeNotification(new[] { info });
        }

        /// <summary>The screens on the form (not forms: ReportChangedInfo tells those) that hear change notices.</summary>
        static List<IChangeObserver> Observers(Control Parent)
        {
            var list = new List<IChangeObserver>();
            foreach (Control c in Parent.Controls)
            {
                if (c is IChangeObserver && !(c is Form))
                    list.Add((IChangeObserver)c);
                list.AddRange(Observers(c));
            }
            return list;
        }

        /// <summary>The staff member logged on (their id), 0 before the log-on.</summary>
        public static long GetCOUser() { return Globals.SessionStaffID ?? 0; }
    }

    /// <summary>Keeps the deletions of a piece of work and writes them to the trace log when it is done.</summary>
    public static class HistoryLocalCollector
    {
        static readonly List<string> m_staged = new List<string>();

        public static void stageRecordDelete(long User, ChangeArea Area, long ID)
        {
            m_staged.Add(string.Format("User {0} deleted {1} {2}", User, Area, ID));
        }

        public static void commitWork()
        {
            foreach (string s in m_staged)
                System.Diagnostics.Trace.WriteLine(s);
            m_staged.Clear();
        }
    }

    /// <summary>The appointment types (table apptype).</summary>
    public class AppointmentTypes
    {
        public class AppointmentTypesRow
        {
            public long id;
            public string name;
            public int length;
            public TimeSpan duration() { return TimeSpan.FromMinutes(length); }
        }

        public AppointmentTypesRow findByPrimaryKey(long ID)
        {
            DataTable t = CO_DB.SQL.Table("select id, name, length from apptype where id = {0}", CO_DB.CommandFlags.Parameters, ID);
            if (t.Rows.Count == 0)
                return null;
            return new AppointmentTypesRow { id = ID, name = Convert.ToString(t.Rows[0]["name"]), length = Convert.ToInt32(t.Rows[0]["length"]) };
        }
    }

    public static class AppointmentType
    {
        /// <summary>Appointments planned ahead of booking: a patient's treatment plans.</summary>
        public static class PreplannedAppointment { public const string TABLE_KEY = "apps"; }
    }

    /// <summary>The appointments of one kind (a table key) of a patient.</summary>
    public class PatientAppointmentsList
    {
        public string TableKey { get; }
        public PatientAppointmentsList(string TableKey) { this.TableKey = TableKey; }
    }

    /// <summary>A patient as the overlay hands it on: id and name.</summary>
    public class PatientsRow
    {
        public long id;
        public string name;
    }

    public static partial class Globals
    {
        public static class GlobalUiHooks
        {
            public static class Patient
            {
                public static PatientsRow getPatientRowByCO(CurrentPatient Current)
                {
                    long? id = Current == null ? null : Current.ID;
                    return id.HasValue ? getPatientRowByCO(id.Value) : null;
                }

                public static PatientsRow getPatientRowByCO(long ID)
                {
                    string name = CO_DB.SQL.Str("select " + COLib.CDBMisc.FullNameSqlFrag() + " from per where id = {0}", CO_DB.CommandFlags.Parameters, ID);
                    return ID <= 0 || string.IsNullOrEmpty(name) ? null : new PatientsRow { id = ID, name = name };
                }
            }
        }
    }

    /// <summary>The main window's active patient.</summary>
    public class CurrentPatient
    {
        static readonly CurrentPatient m_instance = new CurrentPatient();
        public static CurrentPatient Instance() { return m_instance; }

        public long? ID { get { return cGlobals.MainForm == null ? null : cGlobals.MainForm.ActivePatientID; } }

        public void SetCurrent(PatientsRow Patient, int Tab)
        {
            if (Patient != null && cGlobals.MainForm != null)
                cGlobals.MainForm.SetActivePatient(Patient.id, Patient.name, true);
        }

        /// <summary>Opens the patient's record.</summary>
        public void tryOpenPatientDashboard(PatientsRow Patient, int Tab, bool Activate)
        {
            if (Patient != null && cGlobals.MainForm != null)
                ((cController)cGlobals.MainForm.Controller).ShowEditor(eRecordType.Patient, Patient.id);
        }
    }

    /// <summary>The dock panel of a patient's own window.</summary>
    public class PatientDashboardWindow : DevExpress.XtraBars.Docking.DockPanel { }

    public static class UICalendar
    {
        /// <summary>The length of a dragged appointment: its type's.</summary>
        public static string DefaultAppIntervalType = "AppointmentType";
    }

    /// <summary>A treatment plan dragged onto the diary: booked in the cell it is dropped on for the plan's patient.</summary>
    public class AppDrag2Data
    {
        readonly DevExpress.XtraScheduler.SchedulerDragData m_data;
        readonly SchedulerControl m_scheduler;

        public bool HideSchedulerWhileDragging;
        public bool HideGalleryUntilDrop;
        public string Instruction;
        public string DefaultIntervalType;

        public AppDrag2Data(object Appointment, ResourceDragSource Source, object AppointmentType, long TreatmentPlanID, SchedulerControl Scheduler, SchedulerDropCallback Callback)
        {
            var apptype = (AppointmentTypes.AppointmentTypesRow)AppointmentType;
            long per_id = Convert.ToInt64(CO_DB.SQL.Scalar("select coalesce(patient_id, -1) from apps where id = {0}", CO_DB.CommandFlags.Parameters, TreatmentPlanID) ?? -1L);
            m_data = new DevExpress.XtraScheduler.SchedulerDragData(per_id, "", apptype.name, "", apptype.duration(), -1, -1, Callback);
            m_scheduler = Scheduler ?? Application.OpenForms.Cast<Form>().Select(f => FindScheduler(f)).FirstOrDefault(c => c != null);
        }

        static SchedulerControl FindScheduler(Control Parent)
        {
            foreach (Control c in Parent.Controls)
            {
                SchedulerControl found = c as SchedulerControl ?? FindScheduler(c);
                if (found != null && found.Visible)
                    return found;
            }
            return null;
        }

        public void DoDragDrop()
        {
            if (m_scheduler != null)
                SchedulerDragHelper.DoDragDrop(m_scheduler, m_data, MouseButtons.Left);
        }
    }

    /// <summary>A patient's treatment plans: table apps, their items treatment_plan_items.</summary>
    public static class TreatmentPlan
    {
        public class TreatmentPlansRow
        {
            public long id;
            public long patient_id;
            public long staff_id;
            public long apptype_id;
            public string description = "";
            public string notes = "";
            public bool isinterval;
            public string code = "";
        }

        public class TreatmentPlans
        {
            public TreatmentPlansRow NewRow() { return new TreatmentPlansRow(); }

            /// <summary>A new plan for the patient, by the staff member logged on, with the clinic's default type.</summary>
            public static void FillDefaultValues(TreatmentPlansRow Row, PatientAppointmentsList List, object Template, PatientsRow Patient)
            {
                Row.patient_id = Patient.id;
                Row.staff_id = MainForm.GetCOUser();
                Row.apptype_id = Convert.ToInt64(CO_DB.SQL.Scalar("select coalesce((select default_apptype_id from clinic where id = {0}), (select min(id) from apptype), 0)",
                    CO_DB.CommandFlags.Parameters, COLib.CO.ClinicID));
            }

            /// <summary>Saves the row (a new one gets its id).</summary>
            public static void Save(TreatmentPlansRow Row)
            {
                object[] v = { Row.patient_id, Row.staff_id == 0 ? null : (object)Row.staff_id, Row.apptype_id == 0 ? null : (object)Row.apptype_id, Row.description, Row.notes, Row.isinterval, Row.code };
                if (Row.id == 0)
                    Row.id = Convert.ToInt64(CO_DB.SQL.Scalar("insert into apps (patient_id, staff_id, apptype_id, description, notes, isinterval, code) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) returning id", CO_DB.CommandFlags.Parameters, v));
                else
                    CO_DB.SQL.Execute("update apps set patient_id = {0}, staff_id = {1}, apptype_id = {2}, description = {3}, notes = {4}, isinterval = {5}, code = {6} where id = {7}", CO_DB.CommandFlags.Parameters, v.Concat(new object[] { Row.id }).ToArray());
            }
        }

        /// <summary>The plan's appointment code; null when there is no such plan.</summary>
        public static string GetAppointmentCode(long ID)
        {
            object code = CO_DB.SQL.Scalar("select code from apps where id = {0}", CO_DB.CommandFlags.Parameters, ID);
            return code == null || code == DBNull.Value ? null : Convert.ToString(code);
        }

        /// <summary>The plans by the staff given (all with none), keyed by id.</summary>
        public static DataTable GetTreatmentPlans(List<long> StaffIDs)
        {
            string where = StaffIDs == null || StaffIDs.Count == 0 ? "" : " where a.staff_id in (" + string.Join(",", StaffIDs) + ")";
            DataTable t = CO_DB.SQL.Table("select a.id, a.description, a.notes, a.isinterval, coalesce(t.colour, 0) as color, a.apptype_id, a.patient_id, " +
                "coalesce(" + COLib.CDBMisc.FullNameSqlFrag("p") + ", '') as patient, coalesce(s.name, '') as staff from apps a left join per p on p.id = a.patient_id " +
                "left join staff s on s.id = a.staff_id left join apptype t on t.id = a.apptype_id" + where + " order by a.id");
            t.PrimaryKey = new[] { t.Columns["id"] };
            return t;
        }
    }

    public partial class ucTreatPlanOverlay
    {
        /// <summary>The program runs on desktops, where a card is dragged with the mouse.</summary>
        bool IsOnMobileDevice { get { return false; } }
    }

    /// <summary>Edits a treatment plan: its description and notes; OK saves it.</summary>
    public class frmTreatPlan : DevExpress.XtraEditors.XtraForm
    {
        readonly TextBox txtDescription = new TextBox { Dock = DockStyle.Top };
        readonly TextBox txtNotes = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public frmTreatPlan()
        {
            Text = "Treatment Plan";
            Size = new Size(400, 300);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.AddRange(new Control[] { txtNotes, txtDescription, new Label { Text = "Description", Dock = DockStyle.Top }, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public DialogResult Execute(TreatmentPlan.TreatmentPlansRow Row, bool ReadOnly, bool IsNew)
        {
            txtDescription.Text = Row.description;
            txtNotes.Text = Row.notes;
            txtDescription.ReadOnly = txtNotes.ReadOnly = ReadOnly;
            DialogResult result = ShowDialog();
            if (result == DialogResult.OK && !ReadOnly)
            {
                Row.description = txtDescription.Text;
                Row.notes = txtNotes.Text;
                TreatmentPlan.TreatmentPlans.Save(Row);
                MainForm.DispatchChangeNotification(typeof(frmTreatPlan), ChangeType.Updated, ChangeArea.TreatmentPlans, -1, 0);
            }
            return result;
        }
    }

    /// <summary>Shows the appointment a treatment plan books: its type, length and code.</summary>
    public class frmAppFromOverlayDeprecated : DevExpress.XtraEditors.XtraForm
    {
        public frmAppFromOverlayDeprecated(AppointmentTypes.AppointmentTypesRow AppType, string Code)
        {
            Text = AppType.name;
            Size = new Size(300, 140);
            StartPosition = FormStartPosition.CenterParent;
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = AppType.name + "\n" + AppType.length + " minutes\nCode: " + Code });
            Controls.Add(close);
            CancelButton = close;
        }
    }

    /// <summary>Prints the treatment plans listed: their rows in the report preview.</summary>
    public class TreatPlanView
    {
        readonly DevExpress.XtraReports.UI.XtraReport m_report = new DevExpress.XtraReports.UI.XtraReport { DisplayName = "Treatment Plans" };

        public bool printTreatmentPlansList(DataTable Plans, List<long> StaffIDs, bool Landscape)
        {
            if (Plans == null || Plans.Rows.Count == 0)
                return false;
            m_report.DataSource = Plans;
            m_report.Landscape = Landscape;
            return true;
        }

        public void printAsynch() { m_report.ShowPreview(); }
    }
}

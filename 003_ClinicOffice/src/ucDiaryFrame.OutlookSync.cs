using System;
using System.Data;
using System.Drawing;
using System.Linq;
using CO_DB;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
    /// <summary>The diary members the Outlook sync window uses to show one staff member and read their appointments.</summary>
    public partial class ucDiaryFrame
    {
        /// <summary>A staff member's column of the diary.</summary>
        public class ucResource
        {
            public Resource Res;
        }

        public SchedulerControl schedulerControl { get { return schedulerControl1; } }

        /// <summary>Hides every staff column.</summary>
        public void OnClickClear()
        {
            SetAllResources(r => false);
        }

        /// <summary>The shown staff column at the point (columns side by side across the diary); null when none shows.</summary>
        public ucResource GetResourceBySideClick(Point Pt)
        {
            var shown = schedulerStorage1.Resources.Where(r => r.Visible).ToList();
            if (shown.Count == 0)
                return null;
            int width = Math.Max(1, schedulerControl1.Width / shown.Count);
            return new ucResource { Res = shown[Math.Min(shown.Count - 1, Math.Max(0, Pt.X / width))] };
        }

        /// <summary>The staff member chosen in the side list becomes the selected column.</summary>
        public void ChangeResourceByFocus()
        {
            if (clbResources.SelectedIndex < 0)
                return;
            Resource res = GetResourceFromID(Convert.ToInt64(clbResources.GetItemValue(clbResources.SelectedIndex)));
            if (res != null)
                schedulerControl1.DayView.SetSelection(schedulerControl1.SelectedInterval, res);
        }

        /// <summary>Reads the appointments anew; the columns shown stay.</summary>
        public void MainRenewAll()
        {
            Fill_tblApps();
        }

        /// <summary>Shows the staff member's column.</summary>
        public void AddStaffDetail(long staff_id)
        {
            MakeResourceVisible(staff_id);
        }

        /// <summary>The appointments of the shown staff columns that start in the period, one a row.</summary>
        public DataTable GetDiaryData(DateTime Start, DateTime End)
        {
            long[] staff = schedulerStorage1.Resources.Where(r => r.Visible).Select(r => Convert.ToInt64(r.Id)).ToArray();
            return SQL.Table("SELECT " + PracticeManager.cApptLinkRecurrance.DiaryColumns + " WHERE a.clinic_id = {0} AND a.start >= {1} AND a.start < {2} AND a.staff_id = ANY({3}) ORDER BY a.start",
                CommandFlags.Parameters, COLib.CO.ClinicID, Start, End, staff);
        }
    }
}

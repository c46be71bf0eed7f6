/*
 * Defines a form that holds a scheduler storage and control, two progress bars, two labels and a
 * data table field, plus a comparer that sorts appointments by start time and then by end time.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
	public partial class frmRecurrencyConverter : System.Windows.Forms.Form
	{
		#region ======= Internal Data =======
		private System.Data.DataTable tblApps;
		#endregion ======= Internal Data =======

		#region ======= Constructors =======
		public frmRecurrencyConverter()
		{
			InitializeComponent();
		}
		#endregion ======= Constructors =======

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
		public MySchedulerStorage schedulerStorage1;
		private SchedulerControl schedulerControl1;
		private DevExpress.XtraEditors.LabelControl label1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private DevExpress.XtraEditors.LabelControl lbDescription;
		private System.Windows.Forms.ProgressBar progressBar2;
	}

	/// <summary>Orders appointments by start, then by end.</summary>
	internal partial class AppointmentComparer : IComparer<Appointment>
	{
		/// <summary>
		/// Ties on Start fall back to End: two appointments starting at 9:00 and ending at 9:30 and
		/// 10:00 compare as -1, so the shorter one sorts first, and equal Start and End give 0.
		/// Both arguments must be non-null, because their members are read directly.
		/// </summary>
		public int Compare(Appointment x, Appointment y)
		{
			int c = x.Start.CompareTo(y.Start);
			return c != 0 ? c : x.End.CompareTo(y.End);
		}
	}
}

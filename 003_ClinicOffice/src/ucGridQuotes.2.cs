/*
 * Shows quotes in a grid built on ucGridBase. QuickSearch builds a QuoteAgg filtered by the
 * selected doctor and appointment, loads it into tblGrid, rewrites dates, and adds a
 * HasPrintedCopy flag to each row before binding. The popup menu is created with five items in a
 * fixed order, and PreparePopupMenu enables them by position from the clicked row, the user level
 * and the printed state. The open handlers check a permission named by caption, set the patient
 * context and raise a tab-selection event tagged with the main session.
 */
using CO_Plugin;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Psn;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice {
	public class ucGridQuotes : ucGridBase {

		public ucGridQuotes() : base() {
		}

		public override void OnInitialize() {
			//## This call is mandatory, it will call LoadData method of ucGridBase
			base.OnInitialize();
		}

		public override void OnActivated() {
			//## This call is mandatory, it will call LoadData method of ucGridBase
			base.OnActivated();
		}

		/// <summary>
		/// Filters come from the CurrentDoctorID and CurrentApptID state values. tblGrid is
		/// replaced on every call, so earlier rows are discarded.
		/// </summary>
		public override void QuickSearch(string SearchStr) {
			long? doctorID = getStateLong("CurrentDoctorID");
			QuoteAgg ag = new QuoteAgg();
			string quoteDate;
			string status;

			tblGrid = new tTable();
			ag.AddFilter("doctor_id", doctorID);
			ag.AddFilter("appt_id", getStateLong("CurrentApptID"));

			// Users below level 80 also get their own doctor ID as a filter. The preset query
			// utilities apply only when the selected doctor is the logged-in one.
			if (cPracticeOffice.GodLevel < 80) {
				ag.AddFilter("doctor_id", cPracticeOffice.CurrentLoginDoctorID);

				if (doctorID == cPracticeOffice.CurrentLoginDoctorID) {
					cGlobals.M_PresetUtils(ag.TLO_Query);
				}
			}

			DataTable quoteTypes = new DataTable("QuoteTypes");
			quoteTypes.Columns.Add("quote_type_id", typeof(int));
			quoteTypes.Columns.Add("quote_type_name", typeof(string));
			quoteTypes.PrimaryKey = new DataColumn [] { quoteTypes.Columns [0] };
			cEnumerator en = new cEnumerator("QUOTE_TYPE");
			foreach (string quoteType in en.Names) {
				// The primary key on quote_type_id makes ImportRow throw on a repeated ID. The
				// empty catch drops that row, so the first row for each ID wins, and other import
				// failures are skipped too.
				try {
					quoteTypes.ImportRow(en.GetEnum(quoteType));
				} catch {
				}
			}
			// A new lookup editor is created on each call, and its Properties become the
			// quote_type column editor, which shows names for the stored IDs.
			MyGridLookupEdit quoteTypeEdit = new MyGridLookupEdit();
			quoteTypeEdit.Properties.PopulateViewColumns();
			MyPSgrid psn = new MyPSgrid(quoteTypeEdit, 0);
			psn.LoadGridLookUp("quote_type_id", "quote_type_name", quoteTypes, true, false);
			gridView.Columns ["quote_type"].ColumnEdit = quoteTypeEdit.Properties;

			// The archived column stays in the data because the row loop reads it, but it is
			// hidden from view.
			gridView.Columns ["archived"].Visible = false;
			ag.Build(tblGrid);

			// HasPrintedCopy is added after Build so it can be filled row by row. PreparePopupMenu
			// reads it to choose which print item to enable.
			tblGrid.dataTable.Columns.Add("HasPrintedCopy", typeof(bool));

			foreach (DataRow dr in tblGrid.dataTable.Rows) {
				quoteDate = cGlobals.M_strDateTimeAsDateMed(dr ["quote_date"] as string);
				status = string.Empty;

				// The as-cast gives null for DBNull or a non-decimal value, which makes the
				// comparison false. Only a positive decimal total appends " (Accepted)" to the
				// formatted date.
				if (dr ["total_accepted"] as decimal? > 0) {
					status = "Accepted";
					quoteDate = quoteDate + " (" + status + ")";
				}

				dr ["quote_date"] = quoteDate;

				// An empty created_at is filled from quote_date as just rewritten, so it can carry
				// the Accepted suffix.
				if (string.IsNullOrEmpty(dr ["created_at"] as string)) {
					dr ["created_at"] = cGlobals.M_strDateTimeAsDateMed(dr ["quote_date"] as string);
				}

				// Archived rows are set to not printed without a lookup; every other row asks CPsn
				// using its guid.
				if (cGlobals.M_blnAsBool(dr ["archived"].ToString())) {
					status = "Archived";
					dr ["HasPrintedCopy"] = false;
				} else {
					dr ["HasPrintedCopy"] = CPsn.HasPrintedCopy(dr ["guid"].ToString());
				}

				// Patient IDs of zero or below become DBNull. A null or non-long value fails the
				// as-cast comparison and is left unchanged.
				if (dr ["patient_id"] as long? <= 0) {
					dr ["patient_id"] = DBNull.Value;
				}
			}
			gridControl.DataSource = tblGrid.dataTable;

			// When returning from navigation, the first row whose PatID equals CurrentRecordID as
			// an int becomes current. With no match, no row is made current.
			if ((string)getState("UserAction", "") == "UserNavigateOut") {
				string filter = string.Format("PatID={0}", cGlobals.M_lngAsInt(CurrentRecordID).ToString());
				DataRow[] selectedRows = tblGrid.dataTable.Select(filter);
				if (selectedRows.Length > 0) {
					makeCurrentRow(selectedRows [0], false);
				}
			}
			UpdateQuoteBtnStatus("Quote");
		}

		/// <summary>
		/// Items are added in a fixed order, and PreparePopupMenu addresses them by index 0 to 4.
		/// Any reorder here must be matched there.
		/// </summary>
		protected override void BuildGridPopupMenu() {
			BarButtonItem i;
			i = new BarButtonItem(this.BarManager, "Open &Patient Record");
			popupMenu.AddItem(i);
			i.ItemClick += OnOpenPatientRecord;

			i = new BarButtonItem(this.BarManager, "Open Clinical N&otes");
			popupMenu.AddItem(i);
			i.ItemClick += OnOpenClinicalNotes;

			i = new BarButtonItem(this.BarManager, "Open Clinical Summary");
			popupMenu.AddItem(i);
			i.ItemClick += OnOpenClinicalSummary;

			i = new BarButtonItem(this.BarManager, "Mark &As Printed");
			popupMenu.AddItem(i);
			i.ItemClick += OnMarkAsPrinted;

			i = new BarButtonItem(this.BarManager, "Mark As Not Printed");
			popupMenu.AddItem(i);
			i.ItemClick += OnMarkAsNotPrintedClick;
		}

		protected override void PreparePopupMenu() {
			ePatient patient = new ePatient();

			foreach (BarItemLink i in popupMenu.ItemLinks) {
				i.Item.Enabled = false;
			}
			// The slot comes from the clicked record's Column1 cell when it holds an int,
			// otherwise it is 0. That slot indexes both CurrentPatRecs and CurrentPatnts.
			int index = lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] is int ? (int)lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] : 0;
			if (!string.IsNullOrEmpty(CurrentPatRecs [index])) {
				popupMenu.ItemLinks [0].Item.Enabled = true;
			}

			// Level 101 enables the notes and summary items outright. Any other user gets each
			// item only if TLO_AllowForUser passes for that item's caption.
			if (string.IsNullOrEmpty(CurrentPatnts [index]) == false) {
				if (cPracticeOffice.GodLevel == 101) {
					popupMenu.ItemLinks [1].Item.Enabled = true;
					popupMenu.ItemLinks [2].Item.Enabled = true;
				}else {
					for (int i = 1; i < 3; i++) {
						if (patient.TLO_AllowForUser(null, popupMenu.ItemLinks [i].Caption) == false) {
							popupMenu.ItemLinks [i].Item.Enabled = false;
						} else {
							popupMenu.ItemLinks [i].Item.Enabled = true;
						}
					}
				}
			}

			popupMenu.ItemLinks [3].Item.Enabled = false;
			popupMenu.ItemLinks [4].Item.Enabled = false;

			// DBNull or false enables Mark As Printed, and true enables Mark As Not Printed. The
			// DBNull test short-circuits before the bool cast.
			object hasPrinted = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns ["HasPrintedCopy"]);
			if (hasPrinted is DBNull && hasPrinted == DBNull.Value || (bool)hasPrinted == false) {
				popupMenu.ItemLinks [3].Item.Enabled = true;
			} else if ((bool)hasPrinted) {
				popupMenu.ItemLinks [4].Item.Enabled = true;
			}
		}

		private void OnOpenPatientRecord(object Sender, EventArgs e) {
			int index = lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] is int ? (int)lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] : 0;
			ePatient patient = new ePatient();
			int mainSession = (int)getState("MainSession");

			// The permission name must match the menu caption. On success the patient context is
			// set and *SelectTab1 is raised for "PatRecords_" plus the session, so session 2 gives
			// PatRecords_2.
			if (patient.TLO_AllowForUser(cPracticeOffice.CurrentLoginUserID, "Open Patient Record")) {
				GodPatInBc(cGlobals.M_lngAsLong(CurrentPatRecs [index].ToString()).ToString());
				cGlobals.RaiseEvent(this, "*SelectTab1", "PatRecords" + "_" + mainSession, true);
			}
		}

		private void OnOpenClinicalNotes(object Sender, EventArgs e) {
			int index = lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] is int ? (int)lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] : 0;
			ePatient patient = new ePatient();
			int mainSession = (int)getState("MainSession");

			if (patient.TLO_AllowForUser(cPracticeOffice.CurrentLoginUserID, "Open Clinical N&otes")) {
				// Notes and summary take the ID from CurrentPatnts rather than CurrentPatRecs and
				// go through GodPatInBcA.
				GodPatInBcA(cGlobals.M_lngAsLong(CurrentPatnts [index].ToString()).ToString());
				cGlobals.RaiseEvent(this, "*SelectTab1", "Notes" + "_" + mainSession, true);
			}
		}

		private void OnOpenClinicalSummary(object Sender, EventArgs e) {
			int index = lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] is int ? (int)lastGridRecord.ItemArray [((DataView)gridView.DataSource).Table.Columns.IndexOf("Column1")] : 0;
			ePatient patient = new ePatient();
			int mainSession = (int)getState("MainSession");

			if (patient.TLO_AllowForUser(cPracticeOffice.CurrentLoginUserID, "Open Clinical Summary")) {
				GodPatInBcA(cGlobals.M_lngAsLong(CurrentPatnts [index].ToString()).ToString());
				cGlobals.RaiseEvent(this, "*SelectTab1", "PatSummary" + "_" + mainSession, true);
			}
		}

		private void OnMarkAsPrinted(object Sender, EventArgs e)
		{
		}

		private void OnMarkAsNotPrintedClick(object Sender, EventArgs e) {
		}

		protected override void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql) {
		}

		/// <summary>
		/// Disposes the designer components container, when present, before the base control
		/// releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

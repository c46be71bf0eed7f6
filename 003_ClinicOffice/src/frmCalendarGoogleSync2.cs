using System;
using System.Data;
using System.Windows.Forms;
using AlneMex;
using CO_DB;
using DevExpress.XtraEditors;
using ClinicOffice.ReportForms;

namespace ClinicOffice
{
	/// <summary>
	/// The code half of frmCalendarGoogleSync (the designer half is frmCalendarGoogleSync2.Designer.cs).
	/// Connect signs in to Google through cGoogleCalendar and lists the account's calendars; Sync reads the
	/// diary's appointments in the date range (of one staff member, or all), lets
	/// cEventCollection.SyncWithGoogleCollection mark what each side lacks, then creates, updates and deletes
	/// as marked, in the chosen direction.
	/// </summary>
	public partial class frmCalendarGoogleSync
	{
		/// <summary>
		/// The appointment columns SyncNow reads into each cEvent.
		/// </summary>
		const string AppColumns = "a.id, a.start, a.finish, a.allday, a.description, a.notes, a.google_entry_id, a.updatedon, " +
			"a.per_id, a.staff_id, a.clinic_id, a.room_id, a.apptype_id, a.appstatus_id";

		private System.Windows.Forms.Panel panel2;

		public frmCalendarGoogleSync()
		{
			InitializeComponent();
			m_googleCalendar = new cGoogleCalendar("ClinicOffice");
		}

		private void frmCalendarGoogleSync_Shown(object sender, EventArgs e)
		{
			edDateRange.Properties.Items.AddRange(new object[] { "7", "30", "90", "365" });
			edDateRange.EditValue = "30";
			ag.FillStaffToEdit(edOnlyStaff.Properties, false);
			ag.FillStaffToEdit(edDefaultStaff.Properties, false);
			cbOnlyForStaff_CheckedChanged(cbOnlyForStaff, EventArgs.Empty);
			ShowConnected();
		}

		private void frmCalendarGoogleSync_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void ShowConnected()
		{
			bool connected = m_googleCalendar.AccountEmail != "";
			lbConnectionStatus.Text = connected ? "Connected to " + m_googleCalendar.AccountName + " (" + m_googleCalendar.AccountEmail + ")" : "Not connected";
			btSync.Enabled = connected;
			pnlSettings2.Enabled = connected;
		}

		private void btConnect_Click(object sender, EventArgs e)
		{
			try
			{
				m_googleCalendar.Connect();
				cbCalendars.Properties.Items.Clear();
				cbCalendars.Properties.Items.AddRange(m_googleCalendar.CalendarNames.ToArray());
				cbCalendars.EditValue = m_googleCalendar.SelCalendarName;
			}
			catch (Exception ex)
			{
				// The inner exception's message is shown when there is one, since it usually names
				// the real cause.
				XtraMessageBox.Show("Could not connect to Google: " + (ex.InnerException ?? ex).Message, "Google Calendar Sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			ShowConnected();
		}

		private void edUsername_EditValueChanged(object sender, EventArgs e)
		{
		}

		private void cbOnlyForStaff_CheckedChanged(object sender, EventArgs e)
		{
			edOnlyStaff.Enabled = cbOnlyForStaff.Checked;
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>The days either side of today that a sync covers.</summary>
		private int RangeDays
		{
			// Text that is not a positive whole number falls back to 30 days.
			get { int days; return int.TryParse(edDateRange.Text, out days) && days > 0 ? days : 30; }
		}

		private void btSync_Click(object sender, EventArgs e)
		{
			if (cbOnlyForStaff.Checked && edOnlyStaff.SelectedID == 0)
			{
				XtraMessageBox.Show("Choose the staff member whose appointments to sync.", "Google Calendar Sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				m_googleCalendar.SelCalendarName = cbCalendars.Text;
				// The end is exclusive (a.start < To), so it goes one day past RangeDays. With 30,
				// appointments starting from today-30 up to the end of today+30 are covered.
				XtraMessageBox.Show(SyncNow(DateTime.Today.AddDays(-RangeDays), DateTime.Today.AddDays(RangeDays + 1)), "Google Calendar Sync", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("The sync stopped: " + (ex.InnerException ?? ex).Message, "Google Calendar Sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>Syncs the range and says what it did.</summary>
		private string SyncNow(DateTime From, DateTime To)
		{
			// Items[0] means export only and Items[1] means import only; any other choice does
			// both.
			bool export = edSyncDirection.Text != (string)edSyncDirection.Properties.Items[1];
			bool import = edSyncDirection.Text != (string)edSyncDirection.Properties.Items[0];
			// 0 stands for all staff; the query's "{2} = 0" test matches it.
			long staff_id = cbOnlyForStaff.Checked ? edOnlyStaff.SelectedID : 0;

			var ours = new cEventCollection();
			// The LEFT JOIN keeps appointments without a status. coalesce counts them as not
			// cancelled.
			DataTable apps = SQL.Table("SELECT " + AppColumns + " FROM appointment a LEFT JOIN appstatus s ON s.id = a.appstatus_id" +
				" WHERE a.start >= {0} AND a.start < {1} AND ({2} = 0 OR a.staff_id = {2}) AND ({3} OR NOT coalesce(s.cancelled, false))",
				CommandFlags.Parameters, From, To, staff_id, cbIncludeCancelled.Checked);
			foreach (DataRow row in apps.Rows)
			{
				var ev = new cEvent();
				ev.ReadFromDataRow(row);
				ours.Add(ev);
			}
			cEventCollection google = m_googleCalendar.FindEvents(From, To);
			// After this, each event's EventState says what to do. The export pass acts on the
			// events in google, and the import pass acts on those in ours.
			ours.SyncWithGoogleCollection(google);

			int toGoogle = 0, fromGoogle = 0;
			if (export)
				foreach (cEvent ev in google)
				{
					if (ev.EventState == eEventState.CreateNeeded)
					{
						m_googleCalendar.CreateGoogleEvent(ev);
						// The appointment keeps the id its new Google event got, so the next sync
						// pairs them instead of creating the event again.
						SQL.Execute("UPDATE appointment SET google_entry_id = {0} WHERE id = {1}", CommandFlags.Parameters, ev.google_entry_id, ev.id);
					}
					else if (ev.EventState == eEventState.UpdatedNeeded)
						m_googleCalendar.UpdateGoogleEvent(ev);
					else if (ev.EventState == eEventState.DeleteNeeded && cbCanDeleteGoogle.Checked)
						m_googleCalendar.DeleteGoogleEvent(ev);
					else
						continue;
					// Only events that had something sent to Google reach this count.
					toGoogle++;
				}
			if (import)
				foreach (cEvent ev in ours)
				{
					if (ev.EventState == eEventState.CreateNeeded)
					{
						// With a staff filter, new appointments go to that staff member; otherwise
						// they go to the default staff. If neither is set, the event is skipped
						// and not counted.
						long staff = staff_id != 0 ? staff_id : edDefaultStaff.SelectedID;
						if (staff == 0)
							continue;
						// The clinic comes from the staff row. Null description and notes are
						// stored as empty text.
						ev.id = Convert.ToInt64(SQL.Scalar("INSERT INTO appointment (clinic_id, staff_id, start, finish, allday, description, notes, google_entry_id, updatedon)" +
							" SELECT clinic_id, id, {1}, {2}, {3}, {4}, {5}, {6}, {7} FROM staff WHERE id = {0} RETURNING id",
							CommandFlags.Parameters, staff, ev.start, ev.finish, ev.allday, ev.description ?? "", ev.notes ?? "", ev.google_entry_id, ev.updatedon));
						// The Google event learns its appointment, so the next sync pairs the two.
						m_googleCalendar.UpdateGoogleEvent(ev);
					}
					else if (ev.EventState == eEventState.UpdatedNeeded)
						SQL.Execute("UPDATE appointment SET start = {1}, finish = {2}, allday = {3}, description = {4}, notes = {5}, google_entry_id = {6}, updatedon = {7} WHERE id = {0}",
							CommandFlags.Parameters, ev.id, ev.start, ev.finish, ev.allday, ev.description ?? "", ev.notes ?? "", ev.google_entry_id, ev.updatedon);
					else if (ev.EventState == eEventState.DeleteNeeded)
						SQL.Execute("DELETE FROM appointment WHERE id = {0}", CommandFlags.Parameters, ev.id);
					else
						continue;
					// Only events that changed the diary reach this count.
					fromGoogle++;
				}
			return "Sync done: " + toGoogle + " change(s) sent to Google, " + fromGoogle + " made in Clinic Office.";
		}

		/// <summary>Forgets which Google events the appointments were sent as, so the next sync sends them again.</summary>
		private void lbResetCODB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This clears every appointment, not only those in the date range.
			if (XtraMessageBox.Show("Forget the Google events of every appointment? The next sync sends them to Google again.", "Google Calendar Sync", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				SQL.Execute("UPDATE appointment SET google_entry_id = ''");
		}

		/// <summary>Deletes the events of the chosen Google calendar in the date range.</summary>
		private void lbResetGoogle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This uses the same range as Sync.
			DeleteGoogleEvents(DateTime.Today.AddDays(-RangeDays), DateTime.Today.AddDays(RangeDays + 1));
		}

		private void lbDelAllGoogle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DeleteGoogleEvents(null, null);
		}

		private void DeleteGoogleEvents(DateTime? From, DateTime? To)
		{
			if (XtraMessageBox.Show("Delete the events of the Google calendar '" + cbCalendars.Text + "'?", "Google Calendar Sync", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			try
			{
				// The events are looked up in the calendar shown in the box, not the one picked
				// when connecting.
				m_googleCalendar.SelCalendarName = cbCalendars.Text;
				foreach (cEvent ev in m_googleCalendar.FindEvents(From, To))
					m_googleCalendar.DeleteGoogleEvent(ev);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show((ex.InnerException ?? ex).Message, "Google Calendar Sync", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lbPurchaseCalendarSync_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lbViewLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		/// <summary>A double click on the bottom panel shows the debug panel.</summary>
		private void pnlBottom_DoubleClick(object sender, EventArgs e)
		{
			m_lastDblClick = DateTime.Now.Ticks;
			// Each double click toggles the debug panel between hidden (0 high) and 20 high.
			pnlDebug.Height = pnlDebug.Height == 0 ? 20 : 0;
		}
	}
}

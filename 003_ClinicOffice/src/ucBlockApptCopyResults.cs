/*
 * Shows a card-view grid of appointments bound to an in-memory DataTable, in one of two modes
 * chosen by whichever setter ran last: SetSrcApp enters copy mode for one source appointment,
 * while the AppIDs setter clears the source and enters list mode. RefreshData clears the table,
 * sets the caption, link and undo button for the mode, then awaits LoadData. Change notifications
 * trigger a refresh only in list mode and only when one of the shown IDs changed. Custom-draw
 * handlers colour card captions and fields from each row's apptype, clashes and color columns, and
 * Enter or double-click selects the focused appointment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using TalleZa;
using DraraTix;
using ZenleVo;
using DevExpress.XtraReports.UI;
using System.ServiceModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using CO_DB;
using System.Threading.Tasks;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>
    /// A user control used to show <br/>
    /// (a) the results of a "Copy Block Appointments" operation, <br/>
    /// (b) the results of an "Undo Last Appointment Copy" operation <br/>
    /// 
    /// The source of the data is set by calling SetSrcApp for (a); or by setting AppIDs for (b)
    /// RefreshData can be called and this will perform either (a) if the source appointment has been set; or (b) if there
    /// are valid AppIDs
    /// </summary>
    public partial class ucBlockApptCopyResults : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
    {
        /// <summary>
        /// Backing table for gridControl1; its columns are fixed in the constructor and RefreshData
        /// clears its rows on every call.
        /// </summary>
        DataTable m_tbl;
        string m_dateFormat;
        cApp m_srcApp;      // The appointment that was copied (copy mode only)          
        List<Int64> m_appIDs;   // The appointment IDs we're showing
        /// <summary>
        /// True from the start of RefreshData until LoadData has completed; the early return for an
        /// empty list also resets it.
        /// </summary>
        bool m_isRefreshing;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miLocateApp;
        private System.Windows.Forms.ToolStripMenuItem miDeleteApp;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff;
        private DevExpress.XtraGrid.Columns.GridColumn col_room;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.HyperlinkLabel transLinkLabel1;
        private DevExpress.XtraGrid.Columns.GridColumn col_start;
        private DevExpress.XtraGrid.Columns.GridColumn col_apptype;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraGrid.Columns.GridColumn col_clashes;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DraraTix.HyperlinkLabel lbSrcAppDesc;
        private DevExpress.XtraEditors.SimpleButton btUndoCopy;
        private DraraTix.InfoPanel pnlWorking;

        /// <summary>
        /// Class constructor
        /// </summary>
        public ucBlockApptCopyResults()
        {
            // Each character of StaffRes.sAt gets a backslash in front so DateTime.ToString prints
            // it literally instead of reading it as format specifiers; for a word such as "at"
            // this gives "\a\t", where an unescaped 't' would otherwise become the AM/PM
            // designator.
            m_dateFormat = $"ddd dd-MMM-yyyy {string.Concat(StaffRes.sAt.Select(c => "\\" + c))} {MyGlobals.dispDefaultTimeFormat}";

            // Must run before the FieldName assignments below, because the grid column objects are
            // created here.
            InitializeComponent();

            m_tbl = new DataTable();

            // These column names are the field names the grid columns bind to and the strings the
            // draw handlers look up ("apptype", "clashes", "color", "subject"), so renaming one
            // means changing every lookup.
            DataColumn col0 = m_tbl.Columns.Add("id", typeof(Int64));
            DataColumn col1 = m_tbl.Columns.Add("staff", typeof(string));
            DataColumn col2 = m_tbl.Columns.Add("room", typeof(string));
            DataColumn col3 = m_tbl.Columns.Add("start", typeof(DateTime));
            DataColumn col4 = m_tbl.Columns.Add("end", typeof(DateTime));
            DataColumn col5 = m_tbl.Columns.Add("type", typeof(string));
            DataColumn col6 = m_tbl.Columns.Add("label", typeof(string));
            DataColumn col7 = m_tbl.Columns.Add("color", typeof(Int32));
            DataColumn col8 = m_tbl.Columns.Add("subject", typeof(string));
            DataColumn col10 = m_tbl.Columns.Add("apptype", typeof(string));
            DataColumn col11 = m_tbl.Columns.Add("clashes", typeof(int));

            col_id.FieldName = col0.ColumnName;
            col_staff.FieldName = col1.ColumnName;
            col_room.FieldName = col2.ColumnName;
            col_start.FieldName = col3.ColumnName;
            col_apptype.FieldName = col5.ColumnName;
            col_clashes.FieldName = col11.ColumnName;

            // Binding happens once; later refreshes only change the rows of this same table.
            gridControl1.DataSource = m_tbl;
        }

        /// <summary>
        /// Return the currently focused row
        /// </summary>
        /// <returns></returns>
        private DataRow GetFocusedRow()
        {
            // Returns null when there is no focused view or when the focused handle is negative,
            // since negative handles are not data rows.
            ColumnView v = (ColumnView)gridControl1.FocusedView;

            if (v == null) return null;
            if (v.FocusedRowHandle < 0) return null;

            return v.GetDataRow(v.FocusedRowHandle);
        }

        /// <summary>
        /// Called when the Copy Block Appointment function has been run to generate some copied appointments.
        /// Must be called prior to RefreshData
        /// </summary>
        /// <param name="App">The appointment we copied</param>        
        public void SetSrcApp(cApp App)
        {
            // A null appointment clears both fields, so neither mode is active afterwards.
            if (App == null)
            {
                m_appIDs = null;
                m_srcApp = null;
                return;
            }

            // The list holds only the source appointment's own ID, and the non-null m_srcApp marks
            // copy mode, which OnChangeNotification ignores.
            m_appIDs = new List<Int64>() { App.AppID };
            m_srcApp = App;           
        }

        /// <summary>
        /// The list of appointment IDs to show (the copied appointments)
        /// </summary>
        public List<Int64> AppIDs
        {
            get { return m_appIDs; }
            set
            {
                // Clearing the source here switches the control to list mode for the next
                // RefreshData.
                m_appIDs = value;
                m_srcApp = null;
            }
        }

        /// <summary>
        /// Respond to a change in the underlying database
        /// 
        /// Refresh when any of the shown appointments has changed
        /// </summary>
        /// <param name="Infos"></param>
        public void OnChangeNotification(cChangeInfo[] Infos)
        {
            if (m_appIDs == null) return; // We're not displaying anything
            if (m_srcApp != null) return; // Copy Block appointments is active

            // Refreshes only when one of the changes concerns an ID in m_appIDs; unrelated changes
            // leave the grid untouched.
            if (cChangeInfo.HasAppointments(Infos, m_appIDs))
                RefreshData();
        }

        /// <summary>
        /// Always reports that there are records to show
        /// </summary>
        public bool HasRecords
        {
            // Returns true whatever the table holds, even when it has no rows.
            get { return true;  }
        }

        /// <summary>
        /// Clear any existing displayed data and (re)fill the list with any data
        /// </summary>
        public async void RefreshData()
        {
            // RefreshData is async void, so callers cannot await it; control returns to them at
            // the await with this flag still true.
            m_isRefreshing = true;
            // Rows are cleared before the mode checks so that an empty ID list leaves the grid
            // blank.
            m_tbl.Rows.Clear();

            // Nothing to show
            if (m_appIDs?.Count == 0)
            {
                m_isRefreshing = false;
                return;
            }

            // Source app
            if (m_srcApp != null)
            {
                // The plain label goes to the link, while the caption may be extended with the
                // copy count below; with three copied appointments the caption becomes the label,
                // ", " and StaffRes.sCountCopiedOK formatted with 3.
                string label = cBlockBookings.LabelForSourceApp(m_srcApp);
                List<sCopiedArgs.cCopiedApp> apps = m_srcApp.LastCopiedApps;

                lbSrcAppDesc.Text = label;
                lbSrcAppDesc.Visible = true;
                btUndoCopy.Visible = true;

                // The translation link is hidden and its Tag cleared in both modes.
                transLinkLabel1.Visible = false;
                transLinkLabel1.Tag = null;

                // With a null list the comparison is false, so the caption stays the plain label.
                if (apps?.Count > 0)
                    label = label + ", " + string.Format(StaffRes.sCountCopiedOK, apps.Count);

                captionBar1.Caption = label;
            }
            else
            {
                // Copied appointments 
                lbSrcAppDesc.Text = null;
                lbSrcAppDesc.Visible = false;

                transLinkLabel1.Visible = false;
                transLinkLabel1.Tag = null;

                // The undo button is shown only in copy mode, where a source appointment exists.
                btUndoCopy.Visible = false;

                captionBar1.Caption = StaffRes.sCopiedAppointmentSummary;
            }

            // Start the data loading
            await LoadData();           

            // Done
            m_isRefreshing = false;         
        }

        /// <summary>
        /// Load the appointment data 
        /// </summary>
        /// <returns></returns>
        private Task LoadData()
        {           
            // All done
            return Task.CompletedTask;
        }

        /// <summary>
        /// Key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cardView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects the focused appointment in the same way as a double-click.
            if (e.KeyCode == Keys.Enter)
            {
                DataRow row = GetFocusedRow();
                if (row == null) return;

                // SelectAppointment is called only when RunningInstances.Select returns true for
                // this ID.
                Int64 appID = Convert.ToInt64(row["id"]);
                if (RunningInstances.Select(appID) == true)
                    MyGlobals.Cfg.SelectAppointment(appID);
                // Stops the Enter key from being handled further once the appointment has been
                // selected.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete is suppressed here and routed to the same handler as the context menu
                // item, passing null sender and args.
                e.SuppressKeyPress = true;
                miDeleteApp_Click(null, null);
            }
        }

        /// <summary>
        /// Caption colour comes from the appointment type; unselected cards with clashes get a red
        /// background instead, selected cards get the type colour as the second gradient colour,
        /// and the text colour is always the type's.
        /// </summary>
        private void cardView1_CustomDrawCardCaption(object sender, CardCaptionCustomDrawEventArgs e)
        {
            int apptype = Convert.ToInt32(e.Card.Row["apptype"]);
            int clashes = Convert.ToInt32(e.Card.Row["clashes"]);
            Color backColor;
            Color txtColor;
            // No image list is passed, so only the two colours are asked for.
            SharedImages.ApptTypeColors(apptype, out backColor, out txtColor, null);

            if (e.Selected == false)
                e.Appearance.BackColor = clashes > 0 ? Color.Red: backColor;
            else
                e.Appearance.BackColor2 = backColor;
            e.Appearance.ForeColor = txtColor; 
        }

        private void VGrid_CustomDraw(RowCellCustomDrawEventArgs e)
        {
            // Only the staff column is recoloured: its cell value is converted to int and used as
            // the type for SharedImages.ApptTypeColors, and only the text colour is applied.
            if (e.Column == col_staff)
            {
                int apptype = Convert.ToInt32(e.CellValue);
                Color backColor;
                Color txtColor;
                SharedImages.ApptTypeColors(apptype, out backColor, out txtColor, null);
                e.Appearance.ForeColor = txtColor;
            }
        }

        private void cardView1_CustomDrawCardField(object sender, RowCellCustomDrawEventArgs e)
        {
            ColumnView v = (ColumnView)sender;

            // Subject fields and fields with a blank caption share the stored appointment colour.
            if (e.Column.FieldName == "subject" || e.Column.Caption == "")
            {
                int row = e.RowHandle;

                // The color column holds the appointment color stored when we loaded the data
                int backColor = Convert.ToInt32(v.GetCellValue(row, "color"));
                
                // A stored colour of 0 skips custom painting, leaving the default look.
                if (backColor != 0)
                {
                    // Draw the whole lot in light-weight colors

                    e.Appearance.BackColor = Color.FromArgb(backColor);
                    // The background is made lighter through BrushHelper with a factor of 0.67
                    // before it is drawn.
                    BrushHelper.ChangeBrightnessBG(e.Appearance, e.Cache, false, 0.67F);
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    e.Appearance.DrawBackground(e.Cache, e.Bounds);
                    // Marking the event handled stops default painting, so only the coloured
                    // background appears and no field text is drawn.
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Column.FieldName == "staff" && e.RowHandle >= 0)
            {
                // The row handle is used directly as an index into m_tbl, which matches the right
                // row only while the view's row order equals the table's.
                int apptype = Convert.ToInt32(m_tbl.Rows[e.RowHandle]["apptype"]);
                // Type 0 leaves the staff field with default painting.
                if (apptype == 0) return;

                Color backColor;
                Color txtColor;
                SharedImages.ApptTypeColors(apptype, out backColor, out txtColor, null);

                // Draw the whole lot in light-weight colors
                e.Appearance.BackColor = backColor;
                e.Appearance.ForeColor = txtColor;
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                return;
            }
            else if (e.Column.FieldName == "start" && e.RowHandle >= 0)
            {
                // When a copy has clashes, the start field shows the clash count on red instead of
                // the date.
                int clashes = Convert.ToInt32(m_tbl.Rows[e.RowHandle]["clashes"]);
                if (clashes > 0)
                {
                    e.Appearance.BackColor = Color.Red;
                    e.Appearance.ForeColor = Color.White;
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                    // The text rectangle is inset by 3 pixels on each side, so a 100-pixel field
                    // draws text in 94 pixels starting at X+3.
                    Rectangle r = e.Bounds;
                    r.X += 3;
                    r.Width -= 6;

                    e.Appearance.DrawBackground(e.Cache, e.Bounds);
                    e.Appearance.DrawString(e.Cache, clashes.ToString(), r);
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Subject values are filled with the stored colour at full strength, unlike the lightened
        /// caption below; nothing else is drawn because the event is marked handled.
        /// </summary>
        private void cardView1_CustomDrawCardFieldValue(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "subject")
            {
                int color = Convert.ToInt32(((ColumnView)sender).GetCellValue(e.RowHandle, "color"));
                e.Appearance.BackColor = Color.FromArgb(color);
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Handled = true;
            }
        }

        private void cardView1_CustomDrawCardFieldCaption(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "subject")
            {
                int color = Convert.ToInt32(((ColumnView)sender).GetCellValue(e.RowHandle, "color"));
                e.Appearance.BackColor = Color.FromArgb(color);
                BrushHelper.ChangeBrightnessBG(e.Appearance, e.Cache, false, 0.67F);
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same selection path as pressing Enter, but without any key suppression.
        /// </summary>
        private void cardView1_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = GetFocusedRow();
            if (row == null) return;
            Int64 appID = Convert.ToInt64(row["id"]);

            if (RunningInstances.Select(appID) == true)
                MyGlobals.Cfg.SelectAppointment(appID);
        }

        private void miLocateApp_Click(object sender, EventArgs e)
        {

        }

        private void miDeleteApp_Click(object sender, EventArgs e)
        {

        }

        private void miPrint_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only call this from within the GUI thread
        /// </summary>
        /// <returns></returns>
        private DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
        {
            // Returns the hosting dock panel when there is one; otherwise a new panel is added
            // through AddPanelTo inside a BeginUpdate/EndUpdate pair on the main form's dock
            // manager.
            DevExpress.XtraBars.Docking.DockPanel p = this.Parent as DevExpress.XtraBars.Docking.DockPanel;
            if (p != null) return p;

            DevExpress.XtraBars.Docking.DockPanel ret = null;

            MainForm frm = (MainForm)this.FindForm();
            frm.dockManager1.BeginUpdate();

            // Each later matching check overwrites ret, so if the search and data panels are both
            // docked and visible, a panel is added to each and the one beside the data panel is
            // returned.
            if (MyGlobals.Cfg.isSrchDockFloating == false && MyGlobals.Cfg.isVisibleSearch == true && frm.panelSearch.Visible == true)
            {
                ret = MyGlobals.Cfg.AddPanelTo(frm, frm.panelSearch, StaffRes.sAppDockPanelName, StaffRes.sAppDockPanelCaption);
            }

            if (MyGlobals.Cfg.isPrevApptDockFloating == false && MyGlobals.Cfg.isVisiblePreviousAppt == true && frm.panelPreviousAppt.Visible == true)
            {
                ret = MyGlobals.Cfg.AddPanelTo(frm, frm.panelPreviousAppt, StaffRes.sAppDockPanelName, StaffRes.sAppDockPanelCaption);
            }

            if (MyGlobals.Cfg.isHistDockFloating == false && MyGlobals.Cfg.isVisibleHistory == true && frm.panelHistory.Visible == true)
            {
                ret = MyGlobals.Cfg.AddPanelTo(frm, frm.panelHistory, StaffRes.sAppDockPanelName, StaffRes.sAppDockPanelCaption);
            }

            if (MyGlobals.Cfg.isDataDockFloating == false && MyGlobals.Cfg.isVisiblePatientData == true && frm.panelData.Visible == true)
            {
                ret = MyGlobals.Cfg.AddPanelTo(frm, frm.panelData, StaffRes.sAppDockPanelName, StaffRes.sAppDockPanelCaption);
            }

            // Falls back to the appointment panel only when none of the four checks matched.
            if (ret == null)
            {
                ret = MyGlobals.Cfg.AddPanelTo(frm, frm.panelAppointment, StaffRes.sAppDockPanelName, StaffRes.sAppDockPanelCaption);
            }

            // Must pair with BeginUpdate above so the dock manager applies the batched layout
            // changes.
            frm.dockManager1.EndUpdate();
            return ret;
        }

        /// <summary>
        /// Custom image for the card captions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cardView1_CustomCardCaptionImage(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionImageEventArgs e)
        {
            // The clash image replaces any caption image chosen through SharedImages; imageList1
            // is passed to ApptTypeColors only when the card's SelectedCount is not 1.
            int apptype = Convert.ToInt32(e.Card.Row["apptype"]);
            int clashes = Convert.ToInt32(e.Card.Row["clashes"]);
            Color backColor;
            Color txtColor;
            SharedImages.ApptTypeColors(apptype, out backColor, out txtColor, e.Card.SelectedCount != 1 ? imageList1: null);

            if (clashes > 0)
                e.Image = imageList1.Images[6];
        }

        /// <summary>
        /// Handle pressing the reload button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbRefresh_Click(object sender, EventArgs e)
        {
            // Reloads in whichever mode was set last.
            RefreshData();
        }

        /// <summary>
        /// Enable/disable context menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu does not open at all unless a data row is focused.
            if (GetFocusedRow() == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Format the start column using the display date/time format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cardView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "start")
            {
                // Only data rows holding a DateTime are reformatted into weekday, day, abbreviated
                // month, year, the literal word and time; every other value keeps its default
                // text.
                if (e.ListSourceRowIndex >= 0 && e.Value is DateTime)
                {
                    e.DisplayText = ((DateTime)e.Value).ToString(m_dateFormat);
                }
            }
        }


        private void btClose_Click(object sender, EventArgs e)
        {
            // Closes the dock panel hosting this control; when the parent is not a dock panel
            // nothing happens.
            MainForm.SafeFormCall(() =>
           {
               DevExpress.XtraBars.Docking.DockPanel p = this.Parent as DevExpress.XtraBars.Docking.DockPanel;
               if (p != null) p.Close();
           });
        }

        private void btUndoCopy_Click(object sender, EventArgs e)
        {
            // The source link and undo button are hidden and the working panel shown before the
            // hosting dock panel is closed.
            lbSrcAppDesc.Visible = false;
            btUndoCopy.Visible = false;
            pnlWorking.Visible = true;

            MainForm.SafeFormCall(() =>
            {
                DevExpress.XtraBars.Docking.DockPanel p = this.Parent as DevExpress.XtraBars.Docking.DockPanel;
                if (p != null) 
                    p.Close();
            });

        }

        private void lbSrcAppDesc_Click(object sender, EventArgs e)
        {
            // The link is visible only in copy mode, when RefreshData has shown it for a non-null
            // m_srcApp.
            MyGlobals.Cfg.SelectAppointment(m_srcApp.AppID);
        }
    }
}

/*
 * A DevExpress user control that shows journal rows in a grid with date, staff, type and notes
 * columns. Beside the grid are a search box, a ticket info panel and drop-down buttons for adding
 * a log or a new ticket. It implements IChangeObserver, so change notifications arrive through
 * OnChangeNotification. It also keeps popup menus and bar items for row actions, ticket lists, and
 * log or ticket types. Grid view events for row style, cell drawing, row preview drawing and
 * preview text are handled alongside colour helpers that each take a DataRow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using PSRuleSet;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using PSBias;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;

namespace ClinicOffice
{
	public class ucJournalSidebar : DevExpress.XtraEditors.XtraUserControl, IChangeObserver
	{
		private System.Data.DataTable m_tbl;
		private bool m_suppressRefresh;
		private bool m_initialised;
		private cPer m_parentPer;
		private int m_openTicketCount;
		/// <summary>
		/// BarButtonItem entries raise ItemClick, which the bbi handlers below receive as
		/// ItemClickEventArgs. A BarSubItem such as m_bsiMergeWith instead opens its own nested
		/// list of links.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu m_popupMain;
		private DevExpress.XtraBars.PopupMenu m_popupOpenTickets, m_popupClosedTickets;
		private DevExpress.XtraBars.PopupMenu m_popupActLogType, m_popupTicketType;
		private DevExpress.XtraBars.BarButtonItem m_bbiOpenTicket, m_bbiOpenEmail, m_bbiOpenLog, m_bbiDeleteLog, m_bbiConvertToTicket;
		private DevExpress.XtraBars.BarSubItem m_bsiMergeWith;
		private DevExpress.XtraBars.BarButtonItem m_bbiAddLog, m_bbiPrintJournal, m_bbiCreateTicket;

		/// <summary>
		/// Null means unset; reading .Value while null throws InvalidOperationException, so check
		/// HasValue before reading.
		/// </summary>
		private long? m_mergeSrcActLogID;
		private long? m_mergeSrcTicketID;
		private System.Drawing.Font m_boldFont;
		private bool m_refreshing;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private System.Windows.Forms.Panel pnlOptions;
		/// <summary>
		/// A repository item is one editor definition that grid columns point to; a memo edit shows
		/// and edits multi-line text.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DraraTix.CaptionBar captionBar1;
		private DraraTix.TransLinkLabel lbRefresh;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col_id;
		private DevExpress.XtraGrid.Columns.GridColumn col_datetime;
		private DevExpress.XtraGrid.Columns.GridColumn col_staffname;
		private DevExpress.XtraGrid.Columns.GridColumn col_actlogtype;
		private DevExpress.XtraGrid.Columns.GridColumn col_notes;
		private System.Windows.Forms.Panel pnlBottom;
		private DevExpress.XtraEditors.DropDownButton btAddLog;
		private DevExpress.XtraEditors.DropDownButton btNewTicket;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.ButtonEdit edSearch;
		private System.Windows.Forms.PictureBox imgSearch;
		private DraraTix.InfoPanel infoTickets;
		private ucAuxPerSidebar m_pluginAuxPerSidebar;

		public cPer ParentPer
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public ucAuxPerSidebar PluginAuxPerSidebar
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public int OpenTicketCount
		{
			get
			{
				return 0;
			}
		}

		public string Title
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public ucJournalSidebar()
		{
		}

		private void InitPopups()
		{
		}

		/// <summary>
		/// The IChangeObserver member; the array lets one call carry several cChangeInfo items.
		/// </summary>
		public void OnChangeNotification(cChangeInfo[] Infos)
		{
		}

		private bool IsEmail(DataRow row)
		{
			return true;
		}

		private bool IsActLog(DataRow row)
		{
			return true;
		}

		private bool IsTicketActLog(DataRow row)
		{
			return true;
		}

		public void Flash()
		{
		}
		
		private void miOpenLog_Click(object sender, System.EventArgs e)
		{
		}

		private void btAddLog_Click(object sender, System.EventArgs e)
		{
		}

		private void bbiAddLogWithType(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void btNewTicket_Click(object sender, System.EventArgs e)
		{
		}

		private void bbiNewTicketWithType(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void miDeleteLog_Click(object sender, System.EventArgs e)
		{
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
		}

		private DevExpress.XtraBars.Docking.DockPanel GetParentDockPanel()
		{
			return null;
		}

		private void lbRefresh_Click(object sender, System.EventArgs e)
		{
		}

		private void gridControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void OnMergeTicket_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void gridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
		}
		
		private Color CalcBKColor(DataRow row)
		{
			return Color.Black;
		}

		/// <summary>
		/// Unlike CalcBKColor, the nullable return lets a row report no fore colour at all.
		/// </summary>
		private Color? CalcForeColor(DataRow row)
		{
			return null;
		}

		/// <summary>
		/// Raised for each row: e.RowHandle names the row, and e.Appearance sets its colours and
		/// font.
		/// </summary>
		private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
		{
		}

		/// <summary>
		/// Raised for each cell; setting e.Handled to true stops the grid from drawing the cell
		/// itself.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
		}

		/// <summary>
		/// The preview is the extra band under a row's cells when the view shows previews;
		/// e.Handled works here as it does for cells.
		/// </summary>
		private void gridView1_CustomDrawRowPreview(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
		}

		/// <summary>
		/// Takes the DevExpress GraphicsCache of a paint event rather than a bare Graphics.
		/// </summary>
		private void FillGradient(GraphicsCache cache, Rectangle r, Color c1, Color c2, int angle)
		{
		}

		/// <summary>
		/// Whatever is assigned to e.PreviewText becomes the text the preview band shows for the
		/// row at e.RowHandle.
		/// </summary>
		private void gridView1_CalcPreviewText(object sender, DevExpress.XtraGrid.Views.Grid.CalcPreviewTextEventArgs e)
		{
		}

		private void edPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void miOpenEmail_Click(object sender, System.EventArgs e)
		{
		}

		private void miOpenTicket_Click(object sender, System.EventArgs e)
		{
		}
		
		private void miCreateTicket_Click(object sender, System.EventArgs e)
		{
		}

		private void miConvertToTicket_Click(object sender, System.EventArgs e)
		{
		}

		private void edSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// e.Button tells which of the ButtonEdit's buttons was pressed.
		/// </summary>
		private void edSearch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
		}

		public bool HasRecords
		{
			get
			{
				return true;
			}
		}

		public void SaveSettings()
		{
		}

		public void RefreshData()
		{
		}

		private void bbiTicketFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		private void infoTickets_OnLinkClicked2(object sender, string LinkText)
		{
		}

		private void UpdateFilter()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		#region Designer auto-gen

		private void InitializeComponent()
		{
		}

		#endregion
	}
}

/*
 * A DevExpress form that lists log entries in a grid with columns for id, time, type, text,
 * computer, user name, comment and account, together with Print and Close buttons, a refresh link
 * handler and an only-recent check box. Its handlers follow the form's Shown and FormClosed
 * events, the grid view's per-cell styling event and the button, link and check box clicks.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Drawing;
using PSTaskDialog;
using DevExpress.XtraEditors;
using PSRuleSet;

namespace ClinicOffice
{
	public class frmEmailLog : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl grid1;
		private DevExpress.XtraGrid.Views.Grid.GridView view1;
		private DevExpress.XtraGrid.Columns.GridColumn col_id;
		private DevExpress.XtraGrid.Columns.GridColumn col_computername;
		private DevExpress.XtraGrid.Columns.GridColumn col_username;
		private DevExpress.XtraGrid.Columns.GridColumn col_logcomment;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btClose;
		private DevExpress.XtraEditors.SimpleButton btPrint;
		private DevExpress.XtraGrid.Columns.GridColumn col_datetime;
		private DevExpress.XtraGrid.Columns.GridColumn col_logtype;
		private DevExpress.XtraGrid.Columns.GridColumn col_logtext;
		private DraraTix.CaptionBar captionBar1;
		private DraraTix.TransLinkLabel transLinkLabel1;
		private DevExpress.XtraGrid.Columns.GridColumn col_account;
		private DevExpress.XtraEditors.CheckEdit cbOnlyRecent;
		/// <summary>
		/// System.Drawing.Font holds a GDI+ handle and implements IDisposable.
		/// </summary>
		private System.Drawing.Font m_boldFont;

		/// <summary>
		/// Releases the designer container on an explicit dispose only; base.Dispose runs on both
		/// paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

		public frmEmailLog()
		{
		}
		
		private void frmEmailLog_Shown(object sender, System.EventArgs e)
		{
		}

		private void RefreshData()
		{
		}

		private void frmEmailLog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		private void btClose_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// DevExpress raises RowCellStyle for each cell it paints: e.RowHandle and e.Column name
		/// the cell, and changes to e.Appearance affect that cell alone.
		/// </summary>
		private void view1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
		}

		private void btPrint_Click(object sender, System.EventArgs e)
		{
		}

		private void lbRefresh_Click(object sender, System.EventArgs e)
		{
		}

		private void cbOnlyRecent_CheckedChanged(object sender, System.EventArgs e)
		{
		}
	}
}

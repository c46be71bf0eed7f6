/*
 * Wraps a DevExpress GridLookUpEdit so its popup grid view can be configured. SetupDataSource
 * binds a DataTable, hides the ID column, appends the listed display columns with the first one
 * sorted ascending, and keeps "<Add New>" on top. It then either locks the view into a read-only
 * grouped layout with custom-drawn group rows and per-cell styling, or hooks a right-click
 * handler. The view handlers and the group menu handlers all use m_editorGridView, which only
 * SetupDataSource sets, so it must run after the constructor and before the popup is used. The
 * label and check handlers forward their sender through OnButtonClicked, and each Checked property
 * reads false while its Show option is off.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using CO_DB;
using CloseIxmezo;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using COv4_Skin;
using DraraTix;
using DevExpress.Utils;
using DevExpress.Data;
using System.Text.RegularExpressions;


// since Dev EX doesn't expose the EditorGridView capability, we're going to wrap it in here

namespace ClinicOffice
{
    public partial class cGridLookupEditHelper
	{
		/// <summary>
		/// Editor passed to the constructor; every later step reads its Properties, View and Font.
		/// </summary>
		private GridLookUpEdit m_editor;
		/// <summary>
		/// The editor's popup view cast to GridView; null until SetupDataSource runs.
		/// </summary>
		private GridView m_editorGridView;
		/// <summary>
		/// An empty string selects the ungrouped setup; otherwise it names the column whose header
		/// may open the context menu.
		/// </summary>
		private string m_groupField;
		private Control m_popupWindow;
		/// <summary>
		/// Starts null, and the right-click handler shows it only when it is non-null.
		/// </summary>
		private ContextMenuStrip m_cmsPopup = null;

		/// <summary>
		/// Menu items whose text and enabled state ShowHideGroups switches together.
		/// </summary>
		private ToolStripItem m_tsiShowHide;
		private ToolStripItem m_tsiExpand;
		private ToolStripItem m_tsiCollapse;

		private bool m_initialized;
		private List<Control> m_myCtrls;
		private Font m_boldFont;
		private Font m_FontStrikeout;

		private bool m_showEditList;
		private bool m_showRefresh;
		private bool m_showAllClinics;
		private bool m_showDeleted;
		private bool m_allClinicsChecked;
		private long? m_activeClinicID;
		private bool m_deletedChecked;
		private string m_deletedLabel;


		public bool ShowEditList
		{
			get { return m_showEditList; }
			set { m_showEditList = value; }
		}

		public bool ShowRefresh
		{
			get { return m_showRefresh; }
			set { m_showRefresh = value; }
		}

		public bool ShowAllClinics
		{
			get { return m_showAllClinics; }
			set { m_showAllClinics = value; }
		}

		public bool ShowDeleted
		{
			get { return m_showDeleted; }
			set { m_showDeleted = value; }
		}

		public bool AllClinicsChecked
		{
			// Reads false while ShowAllClinics is off, whatever was stored: storing true with
			// ShowAllClinics false still reads false.
			get { return ShowAllClinics && m_allClinicsChecked; }
			set { m_allClinicsChecked = value; }
		}

		public long? ActiveClinicID
		{
			// Returns null whenever AllClinicsChecked reads true, so the stored clinic ID comes
			// through only while the all-clinics option is off or unchecked.
			get { if (AllClinicsChecked) return null;
				  return m_activeClinicID; }
			set { m_activeClinicID = value; }
		}

		public bool DeletedChecked
		{
			// Like AllClinicsChecked, the stored value only counts while ShowDeleted is on.
			get { return ShowDeleted && m_deletedChecked; }
			set { m_deletedChecked = value; }
		}

		public string DeletedLabel
		{
			get { return m_deletedLabel; }
			set { m_deletedLabel = value; }
		}

		/// <summary>
		/// Raised by the label and check-box handlers below, with the clicked control as sender.
		/// </summary>
		public event del_OnButtonClicked OnButtonClicked;

		public cGridLookupEditHelper(GridLookUpEdit aGridLookupEdit)
		{
			this.m_editor = aGridLookupEdit;
		}

		public void SetupDataSource(DataTable aDataTable,
									string IDField, string DisplayFields, string aGroupField)
		{
			m_editor.Properties.DataSource = aDataTable;
			// The cast requires the editor's view to be a GridView; every later step works on this
			// reference.
			m_editorGridView = (GridView) m_editor.Properties.View;
			
			// default setup of grid
			m_editorGridView.BestFitColumns();
			m_editorGridView.OptionsSelection.MultiSelect = true;
			m_editorGridView.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
			m_editorGridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			// Both values are cast to string, so the sort expects string cell values; a "<Add
			// New>" value gets -1 or 1 so it comes before the other value, and other pairs fall to
			// the default comparison because Handled stays false.
			m_editorGridView.CustomColumnSort += new CustomColumnSortEventHandler(
				delegate(object sender, CustomColumnSortEventArgs e)
				{
					// always put <Add New> on top
					if ((string) e.Value1 == "<Add New>")
					{
						e.Result = -1;
						e.Handled = true;
					}
					else if ((string) e.Value2 == "<Add New>")
					{
						e.Result = 1;
						e.Handled = true;
					}
				});
			m_editor.Properties.Appearance.BackColor = Color.White;

			// setup id field
			if (IDField != "")
			{
				m_editorGridView.Columns[IDField].Visible = false;
			}

			// setup display field
			string[] fields = DisplayFields.Split(new char[]{',', ';'});
			Int32 i = 0;
			foreach (string fld in fields)
			{
				if (fld == "") continue;

				GridColumn col = new GridColumn();
				// The caption comes from the DataTable column, so each display field must exist in
				// the bound table.
				col.Caption = ((DataTable)m_editor.Properties.DataSource).Columns[fld].Caption;
				col.FieldName = fld;

				col.Visible = true;
				// Taken before Add, so each new column is placed after all columns already in the
				// view.
				col.VisibleIndex = ((GridView)m_editor.Properties.View).Columns.Count;
				
				col.OptionsColumn.AllowEdit = false;
				col.OptionsFilter.AllowFilter = false;
				
				// i only counts fields that reach this point, so the first non-empty field is the
				// sorted one even when empty entries come before it.
				col.SortOrder = (i == 0) ? ColumnSortOrder.Ascending : ColumnSortOrder.None;
				i++;

				((GridView)m_editor.Properties.View).Columns.Add(col);
			}

			// Covers every column of the view, including the hidden ID column and any added before
			// this call.
			foreach (GridColumn col in ((GridView)m_editor.Properties.View).Columns)
			{
				col.OptionsColumn.AllowIncrementalSearch = true;
			}

			// setup parts of the popup window form containner
			m_groupField = aGroupField;
			// A group field makes the view read-only, removes its group panel, filter, sizing,
			// sorting and menus, and takes over group-row drawing and cell styling; without one,
			// only the right-click handler is attached.
			if (m_groupField != "")
			{
				m_editorGridView.OptionsView.ShowGroupPanel = false;
				m_editorGridView.OptionsBehavior.Editable = false;
				m_editorGridView.OptionsBehavior.AlignGroupSummaryInGroupRow = DefaultBoolean.True;
				m_editorGridView.OptionsBehavior.AutoExpandAllGroups = true;
				m_editorGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
				m_editorGridView.OptionsCustomization.AllowFilter = false;
				m_editorGridView.OptionsMenu.EnableGroupPanelMenu = false;
				m_editorGridView.OptionsCustomization.AllowGroup = false;
				m_editorGridView.OptionsCustomization.AllowRowSizing = false;
				m_editorGridView.OptionsView.ShowAutoFilterRow = false;
				m_editorGridView.OptionsView.ShowIndicator = false;
				m_editorGridView.OptionsView.ShowGroupSummary = false;
				
				m_editorGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
				m_editorGridView.OptionsMenu.EnableGroupPanelMenu = false;
				m_editorGridView.OptionsMenu.EnableFooterMenu = false;
				m_editorGridView.OptionsMenu.EnableColumnMenu = false;
				m_editorGridView.OptionsCustomization.AllowSort = false;

                m_editorGridView.CustomDrawGroupRow += this.m_editorGridView_CustomDrawGroupRow;
				m_editorGridView.RowCellStyle += new RowCellStyleEventHandler(this.m_editorGridView_RowCellStyle);
			}
			else
			{
				m_editorGridView.MouseUp += new MouseEventHandler(m_editorGridView_MouseUp);
			}
		}

		// always pass thru, may chg
		void m_editor_KeyDown(object sender, KeyEventArgs e)
		{

		}

        private void m_editor_Popup(object sender, EventArgs e)
		{
		}

		private void ctrl_Disposed(object sender, EventArgs e)
		{
			((Control)sender).Dispose();
		}

		private bool MyCtrlExists(string CtrlName)
		{
			// Looks only at direct children of m_popupWindow and matches by exact Name.
			foreach (Control ctrl in m_popupWindow.Controls)
			{
				if (ctrl.Name == CtrlName) return true;
			}
			return false;
		}

		private void lbEditList_Click(object sender, EventArgs e)
		{
			// These four handlers all raise OnButtonClicked with their sender, so subscribers tell
			// them apart by sender; the casts need the sender to be a LabelControl or CheckEdit.
			if (OnButtonClicked != null)
			{
				OnButtonClicked((LabelControl)sender, new EventArgs());				
			}
		}


		private void lbRefresh_Click(object sender, EventArgs e)
		{
			if (OnButtonClicked != null)
			{
				OnButtonClicked((LabelControl)sender, new EventArgs());
			}
		}

		private void cbShowAllClinics_CheckedChanged(object sender, EventArgs e)
		{
			if (OnButtonClicked != null)
			{
				OnButtonClicked((CheckEdit)sender, new EventArgs());
			}
		}

		private void cbShowDeleted_CheckedChanged(object sender, EventArgs e)
		{
			if (OnButtonClicked != null)
			{
				OnButtonClicked((CheckEdit) sender, new EventArgs());
			}
		}

		private void m_editorGridView_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a right-button release shows the menu, placed at the click point over the grid
			// control.
			if (e.Button == MouseButtons.Right)
			{
				if (m_cmsPopup != null)
				{
					m_cmsPopup.Show(m_editorGridView.GridControl, e.Location);
				}
			}
		}

		private void m_editorGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			// group row
			GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
			// Prefixes three spaces to indent the drawn text; this changes the draw info, not the
			// group value.
			info.GroupText = "   " + info.GroupText;

			info.Appearance.BackColor = SystemColors.Control;

			// A new 11-point font in the editor's font family is made on each draw.
			e.Appearance.Font = new Font(m_editor.Font.Name, 11);

			// Draws with the default painter and then sets Handled, so the grid does not draw the
			// row a second time over this one.
			e.Painter.DrawObject(e.Info);

			e.Handled = true;
		}

		private void m_editorGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			// Handles that are not data rows, and the auto-filter row, get a 4-point font on
			// white.
			if ((e.RowHandle == GridControl.AutoFilterRowHandle) || !m_editorGridView.IsDataRow(e.RowHandle))
			{
				e.Appearance.Font = new Font(m_editor.Font.Name, 4);
				e.Appearance.BackColor = Color.White;
			}
			else if (m_editorGridView.IsGroupRow(e.RowHandle))
			{
				e.Appearance.BackColor = Color.White;
            }
            else
            {
                // Matches the literal text "[Inactive]" anywhere in a value.
                var regInactive = new Regex(@"\[Inactive\]");

                var row = m_editorGridView.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    e.Appearance.Font = new Font(m_editor.Font.Name, m_editor.Font.SizeInPoints);
                    e.Appearance.ForeColor = SystemColors.ControlText;
                    e.Appearance.BackColor = Color.Silver;

                    // The Silver above is always replaced here: a DBNull ID cell goes White and
                    // every other cell WhiteSmoke; the next line also makes an ID cell WhiteSmoke
                    // when its string contains "[Inactive]".
                    e.Appearance.BackColor = (e.Column.FieldName == "ID" && row["ID"] == DBNull.Value) ? Color.White : Color.WhiteSmoke;
                    e.Appearance.BackColor = (e.Column.FieldName == "ID" && row["ID"].GetType() == typeof(string) && regInactive.Match((string)row["ID"]).Success) ? Color.WhiteSmoke : e.Appearance.BackColor;

                    // Each matching column overwrites the font, so the last column holding a bool,
                    // CheckState or string decides it. Bool and CheckState columns read the
                    // "Active" field for regular or strikeout, and strings strike out on
                    // "[Inactive]". With Name "Smith [Inactive]" before a bool Active of true, the
                    // result is regular. DBNull cells match none of the cases.
                    foreach (GridColumn col in m_editorGridView.Columns)
                    {
                        if (row[col.FieldName].GetType() == typeof(bool))
                        {
                            e.Appearance.Font = new Font(m_editor.Font.Name, m_editor.Font.SizeInPoints, ((bool)row["Active"] ? FontStyle.Regular : FontStyle.Strikeout));
                        }
                        else if (row[col.FieldName].GetType() == typeof(CheckState))
                        {
                            e.Appearance.Font = new Font(m_editor.Font.Name, m_editor.Font.SizeInPoints, ((CheckState)row["Active"] == CheckState.Checked ? FontStyle.Regular : FontStyle.Strikeout));
                        }
                        else if (row[col.FieldName].GetType() == typeof(string))
                        {
                            e.Appearance.Font = new Font(m_editor.Font.Name, m_editor.Font.SizeInPoints, (regInactive.Match((string)row[col.FieldName]).Success ? FontStyle.Strikeout : FontStyle.Regular));
                        }
                    }
                }
            }
		}

		private void ExpandGroups(object sender, EventArgs e)
		{
			m_editorGridView.ExpandAllGroups();
		}

		private void CollapseGroups(object sender, EventArgs e)
		{
			m_editorGridView.CollapseAllGroups();
		}

		/// <summary>
		/// Toggles ShowGroupedColumns and keeps the menu text and the expand and collapse items in
		/// step: while grouped columns are hidden, expand and collapse are disabled.
		/// </summary>
		private void ShowHideGroups(object sender, EventArgs e)
		{
			if (m_editorGridView.OptionsView.ShowGroupedColumns)
			{
				m_editorGridView.OptionsView.ShowGroupedColumns = false;
				m_tsiShowHide.Text = "Show Groups";
				m_tsiExpand.Enabled = false;
				m_tsiCollapse.Enabled = false;
			}
			else
			{
				m_editorGridView.OptionsView.ShowGroupedColumns = true;
				m_tsiShowHide.Text = "Hide Groups";
				m_tsiExpand.Enabled = true;
				m_tsiCollapse.Enabled = true;
			}
		}

		private void m_cmsPopup_Opening(object sender, CancelEventArgs e)
		{
			// Hit-tests the current mouse position in grid client coordinates, not the position
			// where the menu was requested.
			GridHitInfo hitInfo = m_editorGridView.CalcHitInfo(m_editorGridView.GridControl.PointToClient(Control.MousePosition));
			if (hitInfo != null)
			{
				if (hitInfo.Column == null)
				{
					e.Cancel = true;
					return;
				}
				// right click on a header?
				if (hitInfo.InColumn && hitInfo.Column.GetType() == typeof(GridColumn))
				{
					// The menu opens only on the header of the group field column; every other hit
					// cancels it.
					if ((GridColumn)hitInfo.Column == m_editorGridView.Columns[m_groupField])
					{
						// ok the set is already valid
						e.Cancel = false;
					}
					else
					{
						// clicked a column, but its not one I'm intrested in
						e.Cancel = true;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}
	}
}

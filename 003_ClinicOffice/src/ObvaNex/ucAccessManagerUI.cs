/*
 * Builds a DevExpress vertical grid that lets a user set the access for every screen, editor and
 * other right, and keeps the edits in a DataTable snapshot. LoadFromAccessManager stores the
 * manager and calls InitializeDataTable, which takes the table from AccessData.Copy(), clears the
 * grid, lists and sorts the enum values of each group and adds one category for each group through
 * AddCategory. Each editor row's Tag holds its clinic-0 DataRow, so vGridControl1_CellValueChanged
 * can write the edited level or tick straight into the snapshot and set m_modified.
 * SaveToAccessManager gives the snapshot back through ExtractAccessDataFromUI, so
 * LoadFromAccessManager must have run first or m_accessMan is still null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using ZenleVo;
using CO_DB;
using ClinicOffice;

namespace ObvaNex
{
    /// <summary>
    /// UI for access manager
    /// </summary>
    public class ucAccessManagerUI : DevExpress.XtraEditors.XtraUserControl
    {
        #region constructor
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
        /// <summary>
        /// Combo editor for screen and editor rows; InitializeComponent fills it with the
        /// eAccessLevel member names, so the text it returns can be parsed back with Enum.Parse.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_AccessLevel;
        /// <summary>
        /// Check editor for the "Other rights" rows; the Editable setter turns it on or off and
        /// leaves the combo rows alone.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_FinanceRestriction;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_PractitionerRestriction;
        #endregion

        #region dispose method
        /// <summary>
        /// Disposes the designer container, which InitializeComponent always creates, before the
        /// base control is released.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components is not null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
 
		#region static members
        /// <summary>
        /// Each delegate binds to the SwitchMethod overload whose parameter type matches its
        /// Comparison&lt;T&gt;, so one method name serves all three enum sorts.
        /// </summary>
        private static Comparison<eFrameType> frameTypeComparison = SwitchMethod;
        private static Comparison<eEditorType> editorTypeComparison = SwitchMethod;
        private static Comparison<eExAccess> exAccessComparison = SwitchMethod;
		#endregion
 		
        #region private & protected fields
 				
        /// <summary>
        /// The working snapshot the grid edits; rows added by AddCategory and CopyDefaultToClinic
        /// live only here until SaveToAccessManager hands the table over.
        /// </summary>
        private DataTable m_tbl;
        private cAccessManager m_accessMan;
        /// <summary>
        /// Set to true by a cell edit and back to false by each InitializeDataTable.
        /// </summary>
        private bool m_modified;
        /// <summary>
        /// Only InitializeDataTable assigns this, and only to true.
        /// </summary>
        private bool m_dataTableInitialized;
		#endregion
		
		#region windows designer code
        /// <summary>
        /// Wires only CellValueChanged on the grid, so cell edits are the only grid event that
        /// reaches this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repositoryItemComboBox_AccessLevel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox_FinanceRestriction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_PractitionerRestriction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_AccessLevel.Items.AddRange(Enum.GetNames(typeof(eAccessLevel)));
            this.vGridControl1.Dock = DockStyle.Fill;
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.RowHeaderWidth = 260;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemComboBox_AccessLevel, repositoryItemCheckEdit1, repositoryItemComboBox_FinanceRestriction, repositoryItemComboBox_PractitionerRestriction });
            this.vGridControl1.CellValueChanged += new CellValueChangedEventHandler(vGridControl1_CellValueChanged);
            this.Controls.Add(this.vGridControl1);
            this.Name = "ucAccessManagerUI";
            this.Size = new System.Drawing.Size(520, 480);
        }
        #endregion

		#region constructor
		/// <summary>
		/// Builds the empty grid; no rows exist until LoadFromAccessManager supplies a manager.
		/// </summary>
		public ucAccessManagerUI()
		{
			InitializeComponent();
		}
		#endregion
	 	
		#region public methods
		#region interface properties
		/// <summary>
		/// Set/get whether the UI has been updated and needs to be saved to the database
		/// </summary>
		public bool Modified
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return true;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				m_modified = value;
			}
		}

		/// <summary>
		/// Set whether the UI is editable. Never standard system tables should be disallowed
		/// for removing any distinct access (i.e. distinct_access==false)
		/// </summary>
		public bool Editable
		{
			[System.Diagnostics.DebuggerStepThrough()]get
			{
				return true;
			}
			[System.Diagnostics.DebuggerStepThrough()]set
			{
				// Only the check editor of "Other rights" rows is affected; screen and editor
				// combo rows stay editable whatever value is set.
				repositoryItemCheckEdit1.Enabled = value;
			}
		}

		/// <summary>
		/// Replaces a clinic's stored access with a copy of the defaults: first every row of that
		/// clinic with clinic_stored=1 is deleted, then each clinic-0 row is cloned with the given
		/// clinic id. Example: clinic 5 with 3 stored rows and 10 default rows ends with those 3
		/// deleted and 10 new rows. The second Select returns a fixed array, so the rows added
		/// inside the loop are not visited again.
		/// </summary>
		private void CopyDefaultToClinic(long clinic_id)
		{
            // first, delete existing clinic access control
            DataRow[] rows = m_tbl.Select("clinic_id=" + clinic_id.ToString() + " AND clinic_stored=1");
            foreach (DataRow row in rows)
                row.Delete();

            rows = m_tbl.Select("clinic_id=0");
            foreach (DataRow row in rows)
            {
                DataRow rowNew = m_tbl.NewRow();
                rowNew[eTableRole.LookUpResource.ToString()] = row[eTableRole.LookUpResource.ToString()];
                rowNew[eTableRole.LookUpFrameType.ToString()] = row[eTableRole.LookUpFrameType.ToString()];
                rowNew[eTableRole.LookUpEditorType.ToString()] = row[eTableRole.LookUpEditorType.ToString()];
                rowNew[eTableRole.LookUpExAccess.ToString()] = row[eTableRole.LookUpExAccess.ToString()];
                rowNew[eTableRole.LookUpExStaff.ToString()] = row[eTableRole.LookUpExStaff.ToString()];
                rowNew[eTableRole.LookUpExFinance.ToString()] = row[eTableRole.LookUpExFinance.ToString()];
                rowNew[eTableRole.LookUpExPei.ToString()] = row[eTableRole.LookUpExPei.ToString()];
                rowNew["resource"] = row["resource"];
                rowNew["active"] = row["active"];
                rowNew["clinic_id"] = clinic_id;
                // Copies are marked as not distinct but clinic_stored, so calling this again for
                // the same clinic deletes them before copying, instead of adding a second set.
                rowNew["distinct_resource"] = false;
                rowNew["this_row_disabled"] = row["this_row_disabled"];
                rowNew["clinic_stored"] = true;
                m_tbl.Rows.Add(rowNew);
            }
		}
		
		private bool IsClinicValueStored(int resource)
		{
            return true;
		}
		
		private bool IsClinicValueStored(eFrameType FrameType)
		{
            return true;
		}
		
		private bool IsClinicValueStored(eEditorType EditorType)
		{
			return true;
		}
		
		private bool IsClinicValueStored( eExAccess ExAccess ) 
		{	
            return true;
		}
		
		/// <summary>
		/// Check the state of the object
		/// </summary>
		public bool DataTableInitialized
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return m_dataTableInitialized;
			}
		}
		
		/// <summary>
		/// Initialize the UI to display all aspects of access control for
		/// all resources
		/// </summary>
		public void InitializeDataTable() 
		{
			// The snapshot of the group's rows; a resource without a row gets one with full access (the defaults, clinic 0).
			m_tbl = m_accessMan.AccessData.Copy();
			// Existing rows point at rows of the previous snapshot, so they are removed before new
			// ones are built.
			ClearVGridRows();
			// Enum.GetValues yields one entry for each member name, so members that share a value
			// would repeat; the Contains check keeps one grid row for each value, and Unknown and
			// the MAX_ sentinel are left out.
			var frames = new List<eFrameType>();
			foreach (eFrameType t in Enum.GetValues(typeof(eFrameType)))
				if (t != eFrameType.Unknown && t != eFrameType.MAX_eFrameType && !frames.Contains(t))
					frames.Add(t);
			// Unknown is already filtered out, so the frame comparison here orders the screens by
			// their enum names.
			frames.Sort(frameTypeComparison);
			var editors = new List<eEditorType>();
			// Uses a numeric test, so every editor value at or below Unknown is skipped, along
			// with the MAX_ sentinel.
			foreach (eEditorType t in Enum.GetValues(typeof(eEditorType)))
				if (t > eEditorType.Unknown && t != eEditorType.MAX_eEditorType && !editors.Contains(t))
					editors.Add(t);
			// CustomEditor, if present, sorts first, and the others follow by name.
			editors.Sort(editorTypeComparison);
			var others = new List<eExAccess>();
			foreach (eExAccess t in Enum.GetValues(typeof(eExAccess)))
				if (t != eExAccess.None && t != eExAccess.MAX_eAccessOther)
					others.Add(t);
			others.Sort(exAccessComparison);

			// BeginInit and EndInit wrap the row building so the grid lays itself out once at the
			// end.
			vGridControl1.BeginInit();
			// Values go in as ints so AddCategory works for all three enums; the lambda turns each
			// int back into its member name for the row name and caption.
			AddCategory("Screens", eTableRole.LookUpFrameType, frames.ConvertAll(t => (int)t), i => ((eFrameType)i).ToString());
			AddCategory("Editors", eTableRole.LookUpEditorType, editors.ConvertAll(t => (int)t), i => ((eEditorType)i).ToString());
			AddCategory("Other rights", eTableRole.LookUpExAccess, others.ConvertAll(t => (int)t), i => ((eExAccess)i).ToString());
			vGridControl1.EndInit();
			// The snapshot now matches the manager plus any default rows, so nothing counts as a
			// user change yet.
			m_modified = false;
			m_dataTableInitialized = true;
		}

		/// <summary>
		/// A category row with an editor row a resource: an access level for screens and editors, a tick for other rights.
		/// </summary>
		private void AddCategory(string Caption, eTableRole Role, List<int> Values, Func<int, string> Name)
		{
			// Builds one category and, for each value, an editor row bound to the clinic-0 row
			// whose Role column holds that value.
			var category = new CategoryRow { Name = "cat" + Role };
			category.Properties.Caption = Caption;
			foreach (int value in Values)
			{
				// The Role name is the column name. Example: Role LookUpFrameType and value 7 give
				// the filter "clinic_id=0 AND LookUpFrameType=7"; when several rows match, the
				// first is used.
				DataRow[] found = m_tbl.Select("clinic_id=0 AND " + Role + "=" + value);
				DataRow row = found.Length > 0 ? found[0] : null;
				if (row == null)
				{
					// A value with no default row gets one with Full_Access, active and
					// clinic_stored false, so every grid row has a DataRow to write into.
					row = m_tbl.NewRow();
					row["clinic_id"] = 0;
					row[Role.ToString()] = value;
					row["resource"] = (int)eAccessLevel.Full_Access;
					row["active"] = true;
					row["distinct_resource"] = false;
					row["this_row_disabled"] = false;
					row["clinic_stored"] = false;
					m_tbl.Rows.Add(row);
				}
				// The Tag link is what lets vGridControl1_CellValueChanged find the DataRow to
				// update.
				var editor = new EditorRow { Name = Role + "_" + Name(value), Tag = row };
				// Double underscores are replaced before single ones, so "A__B_C" reads "A - B C"
				// rather than "A  B C".
				editor.Properties.Caption = Name(value).Replace("__", " - ").Replace('_', ' ');
				// Other rights show the active flag as a tick; screens and editors show the
				// resource column as an eAccessLevel name.
				if (Role == eTableRole.LookUpExAccess)
				{
					editor.Properties.RowEdit = repositoryItemCheckEdit1;
					editor.Properties.Value = Convert.ToBoolean(row["active"]);
				}
				else
				{
					editor.Properties.RowEdit = repositoryItemComboBox_AccessLevel;
					editor.Properties.Value = ((eAccessLevel)Convert.ToInt32(row["resource"])).ToString();
				}
				category.ChildRows.Add(editor);
			}
			vGridControl1.Rows.Add(category);
		}
		#endregion
		
		#region private methods
		/// <summary>
		/// Works on a copy of the top-level rows because DeleteRowAndChildren removes rows from the
		/// collection being walked.
		/// </summary>
		private void ClearVGridRows()
		{
			foreach( BaseRow topRow in new List<BaseRow>(vGridControl1.Rows) )
                DeleteRowAndChildren(topRow);
		}

		/// <summary>
		/// Children are visited before their parent; editor rows and top-level rows are removed
		/// through the grid's Rows, and any other nested row through its parent's ChildRows.
		/// </summary>
		private void DeleteRowAndChildren(BaseRow row) 
		{
			foreach(BaseRow childRow in row.ChildRows )
                DeleteRowAndChildren(childRow);

			if(row is EditorRow)
                vGridControl1.Rows.Remove(row);
			else if( row.Parent is null )
				vGridControl1.Rows.Remove(row);
			else
                row.Parent.ChildRows.Remove(row);
		}

		/// <summary>
		/// Setup the control to display the passed access manager object. Make
		/// a snapshot of the systabs table for user modification.
		/// </summary>
		/// <param name="AccessMan"></param>
		public void LoadFromAccessManager( cAccessManager AccessMan )
		{
			// A null manager leaves the previous manager, snapshot and grid as they were.
			if(AccessMan==null)
				return;
			m_accessMan = AccessMan;
			InitializeDataTable();
		}
		
		public void SaveToAccessManager()
		{
			// Passes the whole snapshot, including default rows created only for display.
			m_accessMan.ExtractAccessDataFromUI(m_tbl);
		}
		#endregion

		#region vgrid events
        private void vGridControl1_CustomDrawRowHeaderCell(object sender, CustomDrawRowHeaderCellEventArgs e)
        {
		}
		
		private bool BlankOutCell(EditorRow vgrid_row, int record_index) 
		{
            return true;
		}
		
		private void vGridControl1_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
		{
		}
		
		private bool CanEditCell(EditorRow vgrid_row, int record_index) 
		{	
		    return true;
		}
		
        private void vGridControl1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Category rows carry no DataRow in Tag, and a null value has nothing to store, so both
        /// are ignored.
        /// </summary>
        private void vGridControl1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The edited value goes into the resource's row of the snapshot.
            DataRow row = e.Row.Tag as DataRow;
            if (row == null || e.Value == null)
                return;
            // A bool comes from the check editor and sets active; any other value is combo text
            // parsed back to its eAccessLevel and stored as an int, so "Full_Access" becomes
            // (int)eAccessLevel.Full_Access.
            if (e.Value is bool)
                row["active"] = (bool)e.Value;
            else
                row["resource"] = (int)(eAccessLevel)Enum.Parse(typeof(eAccessLevel), e.Value.ToString());
            m_modified = true;
        }

        private void repositoryItemComboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
        }
		#endregion

		#region Sorting extract for Access Levels
		/// <summary>
		/// Equal values give 0, Unknown goes before all others, and the rest compare by their names
		/// with string.CompareTo.
		/// </summary>
		private static int SwitchMethod( eFrameType x,eFrameType y)
		{	
			if( x.Equals(y))
				return 0;
			else if( x.Equals(eFrameType.Unknown))
				return -1;
			else if( y.Equals(eFrameType.Unknown))
				return 1;
			else
				return x.ToString().CompareTo(y.ToString());
		}

		/// <summary>
		/// CustomEditor goes before every other editor type; the rest compare by name.
		/// </summary>
		private static int SwitchMethod( eEditorType x,eEditorType y)
		{	
			if( x.Equals(y))
				return 0;
			else if( x.Equals(eEditorType.CustomEditor))
				return -1;
			else if( y.Equals(eEditorType.CustomEditor))
				return 1;
			else
				return x.ToString().CompareTo(y.ToString());
		}
		
		/// <summary>
		/// None goes first; InitializeDataTable has already removed None, so in practice the rights
		/// sort by name.
		/// </summary>
		private static int SwitchMethod( eExAccess x,eExAccess y)
		{	
			if( x.Equals(y))
				return 0;
			else if( x.Equals(eExAccess.None))
				return -1;
			else if( y.Equals(eExAccess.None))
				return 1;
			else
				return x.ToString().CompareTo(y.ToString());
		}
		#endregion	
		#endregion
	}
}

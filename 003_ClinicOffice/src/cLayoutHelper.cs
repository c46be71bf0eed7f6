/*
 * Keeps the arrangement of a DevExpress LayoutControl in the database table layout, keyed by
 * SectionName: the row with an empty backup_name is the current layout, and rows with a name are
 * backups. The constructor loads the current row into the control through InitLayoutControl and
 * LoadLayoutFromDesignTable, and SaveLayout writes it back, updating that row or inserting it when
 * none exists. BeginCustomizing keeps the shown layout as XML in memory, and CheckSave then either
 * saves it or restores that copy. Creating an item sets m_layoutChanged, which CheckSave reads and
 * which saving, loading or the No answer clears. Custom field controls are matched by name to the
 * columns of a record's row, and ReadCustomCtrlsFromRec and WriteCustomCtrlsToRec copy values in
 * each direction.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;
using System.Data;
using System.Data.Common;
using CO_DB;
namespace ClinicOffice
{
	public partial class cLayoutHelper : IDisposable
	{
		private Control m_parent;
		private LayoutControl m_layoutControl;
		private string m_aliasTableName;
		private string m_customTableName;
		private string m_customDesignTableName;
		private EventHandler m_customizationFormClosed;
		private DbDataAdapter m_adapLayout;
		private DataTable m_tblLayout;
		/// <summary>
		/// Layout XML as UTF-8 bytes, written by BackupLayoutInMem and read back by
		/// RestoreLayoutInMem; it is null until the first backup.
		/// </summary>
		private System.IO.MemoryStream msLayoutBackup;
		private DevExpress.XtraLayout.Customization.UserCustomizationForm m_customizationForm;
		/// <summary>
		/// Set through SectionName; when non-empty it wins over every other source of the section
		/// name.
		/// </summary>
		private string m_overrideSectionName;
		private DevExpress.Utils.DefaultBoolean m_canExpandGroups;
		private bool m_multipleGroupExpandMode;
		private bool m_ignore_GroupExpandChanged;
		private LayoutGroup m_rightClickedLayoutGroup;
		private DataTable m_tblDesignTable;
		private DbDataAdapter m_adapDesignTable;
		private DateTime dtLayoutStamp;
		/// <summary>
		/// Items made by CreateLayoutItem and CreateStaticImage; InitLayoutControl sets it to a new
		/// list, so the parameterless constructor leaves it null.
		/// </summary>
		private List<LayoutControlItem> m_createdItems;
		/// <summary>
		/// Set when an item is created; cleared by SaveLayout, LoadLayoutFromDesignTable and the No
		/// branch of CheckSave, and CheckSave asks only while it is true.
		/// </summary>
		private bool m_layoutChanged;
		/// <summary>
		/// Turns true once any CreateLayoutItem call passes UpdateDatabase, and nothing here sets
		/// it back.
		/// </summary>
		private bool m_databaseStructureChanged;

		public Control Parent
		{
			get
			{
				return m_parent;
			}
			set
			{
				m_parent = value;
			}
		}

		public LayoutControl LayoutCtrl
		{
			get
			{
				return m_layoutControl;
			}
			set
			{
				m_layoutControl = value;
			}
		}

		public String AliasTableName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public String CustomTableName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public event EventHandler OnCustomizationFormClosed
		{
			add
			{
				m_customizationFormClosed += value;
			}
			remove
			{
				m_customizationFormClosed -= value;
			}
		}

		/// <summary>The name the layout is stored under: the one set, else the form's table name, else the form's name.</summary>
		public String SectionName
		{
			get
			{
				if (!string.IsNullOrEmpty(m_overrideSectionName)) return m_overrideSectionName;
				if (!string.IsNullOrEmpty(m_customTableName)) return m_customTableName;
				// The helper's own parent is preferred; without one, the layout control itself is
				// used to find the form.
				Control parent = m_parent ?? m_layoutControl;
				// FindForm gives null when the control is on no form, and the control's own name
				// is used instead; for example, a panel named pnl that is on no form gives the
				// section pnl.
				Control owner = parent == null ? null : (Control)parent.FindForm() ?? parent;
				// With neither a parent nor a layout control, the section is the empty string.
				return owner == null ? "" : owner.Name;
			}
			set
			{
				m_overrideSectionName = value;
			}
		}

		public DevExpress.Utils.DefaultBoolean CanExpandGroups
		{
			get
			{
				return m_canExpandGroups;
			}
			set
			{
			}
		}

		public Boolean MultipleGroupExpandMode
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public cLayoutHelper()
		{
		}

		/// <summary>
		/// When the parent is not a LayoutControl, the layout control stays null, so no stored
		/// layout is loaded.
		/// </summary>
		public cLayoutHelper(Control AParent) : this(AParent, AParent as LayoutControl)
		{
		}

		/// <summary>
		/// Loads the stored layout at once through InitLayoutControl, which the parameterless
		/// constructor never calls.
		/// </summary>
		public cLayoutHelper(Control AParent, LayoutControl LayoutCtrl)
		{
			m_parent = AParent;
			m_layoutControl = LayoutCtrl;
			InitLayoutControl();
		}

		public void Dispose()
		{
		}

		/// <summary>Puts the layout stored for the section on the control.</summary>
		private void InitLayoutControl()
		{
			m_createdItems = new List<LayoutControlItem>();
			// Nothing is read unless the control has a Root group, so otherwise the control keeps
			// whatever layout it already has.
			if (m_layoutControl != null && m_layoutControl.Root != null) LoadLayoutFromDesignTable();
		}

		private void m_layoutControl_ShowCustomization(object sender, EventArgs e)
		{
		}

		private void m_layoutControl_HideCustomization(object sender, EventArgs e)
		{
		}

		private void m_layoutControl_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void m_layoutControl_GroupExpandChanged(object sender, DevExpress.XtraLayout.Utils.LayoutGroupEventArgs e)
		{
		}

		private void CollapseSiblings(LayoutGroup grp)
		{
		}

		private void m_layoutControl_ItemRemoved(object sender, EventArgs e)
		{
		}

		private void m_layoutControl_ItemAdded(object sender, EventArgs e)
		{
		}

		private void m_layoutControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
		}

		private void AlignmentMenuPopup(object sender, EventArgs e)
		{
		}

		private void SetGroupAlignment_Click(object sender, EventArgs e)
		{
		}

		private void IncreaseMemo_Click(object sender, EventArgs e)
		{
		}

		private void DecreaseMemo_Click(object sender, EventArgs e)
		{
		}

		private void ToggleGroupExpanded_Click(object sender, EventArgs e)
		{
		}

		private void ToggleGroupExpandable_Click(object sender, EventArgs e)
		{
		}

		private void ExpandAllGroups_Click(object sender, EventArgs e)
		{
		}

		private void CollapseAllGroups_Click(object sender, EventArgs e)
		{
		}

		private void DeleteLayoutItem_Click(object sender, EventArgs e)
		{
		}

		private void DeleteLCI(LayoutControlItem item)
		{
		}

		private void EditLayoutItem_Click(object sender, EventArgs e)
		{
		}

		private void RefreshDesignTableObjects()
		{
		}

		private List<BaseLayoutItem> GetSelectedItems()
		{
			return null;
		}

		private List<LayoutControlItem> GetSelectedLayoutControlItems()
		{
			return null;
		}

		private List<LayoutControlItem> GetAllLayoutControlItems()
		{
			return null;
		}

		private List<LayoutControlItem> GetOrderedItems()
		{
			return null;
		}

		private void CollectGroupItemsInOrder(LayoutGroup grp, List<LayoutControlItem> lst)
		{
		}

		private Boolean IsCustomField(BaseLayoutItem item)
		{
			return true;
		}

		private Boolean IsCustomListField(BaseLayoutItem item)
		{
			return true;
		}

		private DataRow GetDesignRowFromItem(BaseLayoutItem item)
		{
			return null;
		}

		private long GetListIDFromItem(BaseLayoutItem item)
		{
			return 0L;
		}

		private LayoutControlItem FindCustomLayoutItem(String FieldName)
		{
			return null;
		}

		private void RefreshCustomListField(LayoutControlItem item)
		{
		}

		private void RefreshCustomListField(DevExpress.XtraEditors.ComboBoxEdit combo, long formlist_id)
		{
		}

		public void SetupMemoEdits(Boolean IsClinicalForm)
		{
		}

		public void RefreshAllCustomListFields()
		{
		}

		public void BackupLayoutInMem()
		{
			// With no control or root there is nothing to serialise, and any earlier backup stays
			// as it was.
			if (m_layoutControl == null || m_layoutControl.Root == null) return;
			// The text is encoded as UTF-8 and RestoreLayoutInMem decodes it with the same
			// encoding, so the XML comes back unchanged.
			msLayoutBackup = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(LayoutToXml()));
		}

		public void RestoreLayoutInMem()
		{
			// With no backup, nothing happens; the backup is kept after use, so it can be restored
			// more than once.
			if (msLayoutBackup != null) LayoutFromXml(System.Text.Encoding.UTF8.GetString(msLayoutBackup.ToArray()));
		}

		public Boolean LoadLayout(cDBBaseRec Record)
		{
			return true;
		}

		private Boolean LoadLayoutFromRow(cDBBaseRec Record, DataRow row)
		{
			return true;
		}

		/// <summary>
		/// The saved backups of this layout section, by name, with their layout ids; empty when there are none.
		/// </summary>
		public Dictionary<String, long> GetLayoutBackups()
		{
			var backups = new Dictionary<String, long>();
			// Only rows with a non-empty backup_name count as backups. Rows come newest id first,
			// so if two backups share a name, the later assignment wins and the dictionary holds
			// the lower id.
			foreach (DataRow row in SQL.Table("SELECT id, backup_name FROM layout WHERE section = {0} AND backup_name <> '' ORDER BY id DESC", CommandFlags.Parameters, SectionName).Rows)
				backups[(string)row["backup_name"]] = Convert.ToInt64(row["id"]);
			return backups;
		}

		private void UpdateCanExpandGroups()
		{
		}

		public void SaveLayout()
		{
			// Saves without a message and without making a backup.
			SaveLayout(true, false);
		}

		public void SaveLayout(Boolean Silent, Boolean MakeUserBackup)
		{
			// With no control or root nothing is saved, and m_layoutChanged keeps its value.
			if (m_layoutControl == null || m_layoutControl.Root == null) return;
			// The backup copies the stored row before it is overwritten below, so it holds the
			// previous save rather than the layout on screen.
			if (MakeUserBackup) BackupCurrentLayoutRecord(false);
			string xml = LayoutToXml();
			// The update comes first; when it touches zero rows, the section has no current row
			// yet and one is inserted.
			if (SQL.Execute("UPDATE layout SET layout = {1}, stamp = now() WHERE section = {0} AND backup_name = ''", CommandFlags.Parameters, SectionName, xml) == 0)
				SQL.Execute("INSERT INTO layout (section, layout) VALUES ({0}, {1})", CommandFlags.Parameters, SectionName, xml);
			m_layoutChanged = false;
			// The parameterless overload passes true, so only callers passing false see this
			// message.
			if (!Silent) MessageBox.Show("The layout is saved.", SectionName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void SaveLayoutToDesignTable(List<LayoutControlItem> ordered_items)
		{
		}

		private void SaveLayoutToAliasTable(List<LayoutControlItem> ordered_items)
		{
		}

		/// <summary>Keeps a copy of the stored layout (else of the one shown) under the time's name; a daily one once a day.</summary>
		public void BackupCurrentLayoutRecord(Boolean Daily)
		{
			// Daily names carry only the day, so later daily calls that day find the name and
			// stop; other names include the time to the second, so two calls within one second
			// make a single backup.
			string name = DateTime.Now.ToString(Daily ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
			if (GetLayoutBackups().ContainsKey(name)) return;
			// The stored current row is preferred, so the backup holds the last saved layout
			// rather than unsaved changes on screen.
			string xml = SQL.Str("SELECT layout FROM layout WHERE section = {0} AND backup_name = ''", CommandFlags.Parameters, SectionName);
			// Only when the query yields an empty string is the layout shown on the control used.
			if (xml == "" && m_layoutControl != null && m_layoutControl.Root != null) xml = LayoutToXml();
			// With neither a stored nor a shown layout, no row is written.
			if (xml != "") SQL.Execute("INSERT INTO layout (section, backup_name, layout) VALUES ({0}, {1}, {2})", CommandFlags.Parameters, SectionName, name, xml);
		}

		public static Boolean IsSytemField(String fieldname)
		{
			return true;
		}

		public void BuildCustomFields()
		{
		}

		public void LoadLayoutFromDesignTable()
		{
			// An empty result leaves the control's layout as it is; either way the layout counts
			// as unchanged afterwards.
			string xml = SQL.Str("SELECT layout FROM layout WHERE section = {0} AND backup_name = ''", CommandFlags.Parameters, SectionName);
			if (xml != "") LayoutFromXml(xml);
			m_layoutChanged = false;
		}

		public void ForceControlsToReadFromDataBinding()
		{
		}

		/// <summary>The fields added in Design show the record's values of the columns they name.</summary>
		public void ReadCustomCtrlsFromRec(cDBBaseRec Record)
		{
			// A check box is checked only when the column text equals bool.TrueString, and any
			// other text, empty included, unchecks it; other controls take the text as it is.
			foreach (Control c in CustomControls(Record))
				if (c is DevExpress.XtraEditors.CheckEdit check) check.Checked = Record.Str(c.Name) == bool.TrueString;
				else c.Text = Record.Str(c.Name);
		}

		/// <summary>The values of the fields added in Design go to the record's columns they name.</summary>
		public void WriteCustomCtrlsToRec(cDBBaseRec Record)
		{
			// A check box writes bool.ToString, the same text ReadCustomCtrlsFromRec compares
			// against, so the value comes back the same when read.
			foreach (Control c in CustomControls(Record))
				Record.SetField(c.Name, c is DevExpress.XtraEditors.CheckEdit check ? check.Checked.ToString() : c.Text);
		}

		private IEnumerable<Control> CustomControls(cDBBaseRec Record)
		{
			// With no record, row or layout control the sequence is empty, so reading and writing
			// do nothing.
			if (Record == null || Record.Row == null || m_layoutControl == null) yield break;
			// Only direct children of the layout control count, and only when their Tag is an
			// eCustomFieldType and their Name is a column of the record's table; static images
			// carry a FileInfo tag, so they never qualify.
			foreach (Control c in m_layoutControl.Controls)
				if (c.Tag is eCustomFieldType && Record.Row.Table.Columns.Contains(c.Name)) yield return c;
		}

		private void RemoveInvalidItems(cDBBaseRec Record)
		{
		}

		/// <summary>
		/// Each of these Add methods differs only in the eCustomFieldType it passes to AddField.
		/// </summary>
		public void AddTextField()
		{
			AddField(eCustomFieldType.Text);
		}

		public void AddCheckboxField()
		{
			AddField(eCustomFieldType.CheckBox);
		}

		public void AddNumberField()
		{
			AddField(eCustomFieldType.Number);
		}

		public void AddListField()
		{
			AddField(eCustomFieldType.List);
		}

		public void AddDecimalField()
		{
			AddField(eCustomFieldType.Decimal);
		}

		public void AddMemoField()
		{
			AddField(eCustomFieldType.Memo);
		}

		public void AddDateField()
		{
			AddField(eCustomFieldType.Date);
		}

		public void AddPatientLookupField()
		{
			AddField(eCustomFieldType.PerLookup);
		}

		public int CountCustomFields()
		{
			return 0;
		}

		public LayoutControlItem CreateStaticImage(cLayout layout)
		{
			return null;
		}

		/// <summary>The picture of the file, as an item at the end of the layout (the layout keeps the file's name).</summary>
		public LayoutControlItem CreateStaticImage(String FileName)
		{
			// Takes the first free number counting up from 1; with StaticImage1 and StaticImage3
			// present, the loop stops at 2 and the new control is StaticImage2.
			int n = 1;
			while (m_layoutControl.Controls.ContainsKey("StaticImage" + n)) n++;
			// Image.FromFile throws when the file is missing or not an image, and that happens
			// before anything is added to the control.
			var pic = new DevExpress.XtraEditors.PictureEdit { Name = "StaticImage" + n, Tag = new System.IO.FileInfo(FileName), Image = System.Drawing.Image.FromFile(FileName) };
			m_layoutControl.Controls.Add(pic);
			var item = new LayoutControlItem(m_layoutControl, pic) { Name = pic.Name, TextVisible = false };
			m_layoutControl.Root.AddItem(item);
			m_createdItems.Add(item);
			// Marks the layout changed so CheckSave will ask, and PerformLayout shows the new
			// item.
			m_layoutChanged = true;
			m_layoutControl.PerformLayout();
			return item;
		}

		public LayoutControlItem CreateLayoutItem(String FieldName, String DisplayName, eCustomFieldType FieldType, Boolean UpdateDatabase)
		{
			return CreateLayoutItem(FieldName, DisplayName, FieldType, null, null, UpdateDatabase);
		}

		public LayoutControlItem CreateLayoutItem(String FieldName, String DisplayName, eCustomFieldType FieldType, short? Options, long? formlist_id, Boolean UpdateDatabase)
		{
			Control ctl = NewFieldControl(FieldType, formlist_id);
			// The name ties the control to the record column of the same name in CustomControls,
			// and the field type in Tag marks it as a custom field there.
			ctl.Name = FieldName;
			ctl.Tag = FieldType;
			m_layoutControl.Controls.Add(ctl);
			var item = new LayoutControlItem(m_layoutControl, ctl) { Name = FieldName, Text = DisplayName };
			m_layoutControl.Root.AddItem(item);
			m_createdItems.Add(item);
			m_layoutChanged = true;
			// The or-assignment keeps the flag true through later calls that pass false.
			m_databaseStructureChanged |= UpdateDatabase;
			if (UpdateDatabase)
			{
				// The field's value is kept in a column of the editor's table; the open record gets the column too.
				SQL.Execute("ALTER TABLE " + m_aliasTableName + " ADD COLUMN IF NOT EXISTS \"" + FieldName + "\" text");
				// The open record's table gets a string column of that name only if it lacks one,
				// so the new control can be read and written at once.
				DataTable tbl = EditorRecord == null || EditorRecord.Row == null ? null : EditorRecord.Row.Table;
				if (tbl != null && !tbl.Columns.Contains(FieldName)) tbl.Columns.Add(FieldName, typeof(string));
			}
			m_layoutControl.PerformLayout();
			return item;
		}

		private void cLayoutHelper_DateEditLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// True between BeginCustomizing and FinishCustomizing, because the form field is set and
		/// cleared only there.
		/// </summary>
		public Boolean IsCustomizing
		{
			get
			{
				return m_customizationForm != null;
			}
		}

		public Boolean LayoutChanged
		{
			get
			{
				return m_layoutChanged;
			}
		}

		public Boolean DatabaseStructureChanged
		{
			get
			{
				return m_databaseStructureChanged;
			}
		}

		/// <summary>Customizing: fields can be added; the layout as it was is kept in memory.</summary>
		public void BeginCustomizing()
		{
			// A second call returns early, so the in-memory backup from the first call is not
			// overwritten.
			if (IsCustomizing) return;
			BackupLayoutInMem();
			m_customizationForm = new DevExpress.XtraLayout.Customization.UserCustomizationForm();
		}

		/// <summary>Asks to save a changed layout; No puts back the layout as it was before customizing.</summary>
		public void CheckSave()
		{
			if (!m_layoutChanged) return;
			// Yes saves through SaveLayout() without a message; No restores the in-memory copy
			// from BeginCustomizing, or nothing when there is no copy.
			if (MessageBox.Show("Save the changes to the layout?", SectionName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				SaveLayout();
			else
			{
				RestoreLayoutInMem();
				// Cleared even when there was no backup to restore.
				m_layoutChanged = false;
			}
		}

		public void FinishCustomizing()
		{
			if (!IsCustomizing) return;
			// The form is disposed and cleared before the event fires, so handlers already see
			// IsCustomizing as false.
			m_customizationForm.Dispose();
			m_customizationForm = null;
			// The null-conditional call does nothing when no handler is attached.
			m_customizationFormClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

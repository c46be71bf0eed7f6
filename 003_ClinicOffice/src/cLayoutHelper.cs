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
	/// <summary>
	/// Ties one LayoutControl to the tables its layout and custom fields are kept in, with an
	/// in-memory stream for layout backups; IDisposable lets the owning form release it with the
	/// form.
	/// </summary>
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
		/// In-memory copy of a layout, used by BackupLayoutInMem and RestoreLayoutInMem, separate
		/// from the backups kept in the database.
		/// </summary>
		private System.IO.MemoryStream msLayoutBackup;
		private DevExpress.XtraLayout.Customization.UserCustomizationForm m_customizationForm;
		private string m_overrideSectionName;
		private DevExpress.Utils.DefaultBoolean m_canExpandGroups;
		private bool m_multipleGroupExpandMode;
		/// <summary>
		/// Flag for skipping GroupExpandChanged handling while groups are expanded or collapsed
		/// from code.
		/// </summary>
		private bool m_ignore_GroupExpandChanged;
		private LayoutGroup m_rightClickedLayoutGroup;
		private DataTable m_tblDesignTable;
		private DbDataAdapter m_adapDesignTable;
		/// <summary>
		/// Time stamp for the layout record, kept beside the layout table and adapter.
		/// </summary>
		private DateTime dtLayoutStamp;
		/// <summary>
		/// Items created through CreateLayoutItem while this helper is in use.
		/// </summary>
		private List<LayoutControlItem> m_createdItems;
		private bool m_layoutChanged;
		private bool m_databaseStructureChanged;

		public Control Parent
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public LayoutControl LayoutCtrl
		{
			get
			{
				return null;
			}
			set
			{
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
			}
			remove
			{
			}
		}

		public String SectionName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// The getter returns the m_canExpandGroups field; the setter does not write to that field,
		/// so a read after an assignment still returns the earlier field value.
		/// </summary>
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

		public cLayoutHelper(Control AParent)
		{
		}

		public cLayoutHelper(Control AParent, LayoutControl LayoutCtrl)
		{
		}

		public void Dispose()
		{
		}

		private void InitLayoutControl()
		{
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

		/// <summary>
		/// Always returns 0, whatever item is passed, including null.
		/// </summary>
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
		}

		public void RestoreLayoutInMem()
		{
		}

		/// <summary>
		/// Returns true whatever record is passed.
		/// </summary>
		public Boolean LoadLayout(cDBBaseRec Record)
		{
			return true;
		}

		private Boolean LoadLayoutFromRow(cDBBaseRec Record, DataRow row)
		{
			return true;
		}

		/// <summary>
		/// Returns null, not an empty dictionary, so callers need a null check before enumerating.
		/// </summary>
		public Dictionary<String, long> GetLayoutBackups()
		{
			return null;
		}

		private void UpdateCanExpandGroups()
		{
		}

		public void SaveLayout()
		{
		}

		/// <summary>
		/// Silent and MakeUserBackup are accepted here; the parameterless overload gives no values
		/// of its own.
		/// </summary>
		public void SaveLayout(Boolean Silent, Boolean MakeUserBackup)
		{
		}

		private void SaveLayoutToDesignTable(List<LayoutControlItem> ordered_items)
		{
		}

		private void SaveLayoutToAliasTable(List<LayoutControlItem> ordered_items)
		{
		}

		public void BackupCurrentLayoutRecord(Boolean Daily)
		{
		}

		/// <summary>
		/// Static, so it can be called without a helper instance; it returns true for every name,
		/// null included.
		/// </summary>
		public static Boolean IsSytemField(String fieldname)
		{
			return true;
		}

		public void BuildCustomFields()
		{
		}

		public void LoadLayoutFromDesignTable()
		{
		}

		public void ForceControlsToReadFromDataBinding()
		{
		}

		public void ReadCustomCtrlsFromRec(cDBBaseRec Record)
		{
		}

		public void WriteCustomCtrlsToRec(cDBBaseRec Record)
		{
		}

		private void RemoveInvalidItems(cDBBaseRec Record)
		{
		}

		public void AddTextField()
		{
		}

		public void AddCheckboxField()
		{
		}

		public void AddNumberField()
		{
		}

		public void AddListField()
		{
		}

		public void AddDecimalField()
		{
		}

		public void AddMemoField()
		{
		}

		public void AddDateField()
		{
		}

		public void AddPatientLookupField()
		{
		}

		/// <summary>
		/// Always returns 0, so code relying on it sees no custom fields.
		/// </summary>
		public int CountCustomFields()
		{
			return 0;
		}

		public LayoutControlItem CreateStaticImage(cLayout layout)
		{
			return null;
		}

		public LayoutControlItem CreateStaticImage(String FileName)
		{
			return null;
		}

		public LayoutControlItem CreateLayoutItem(String FieldName, String DisplayName, eCustomFieldType FieldType, Boolean UpdateDatabase)
		{
			return null;
		}

		/// <summary>
		/// Options and formlist_id are nullable so field types that use neither can pass null.
		/// </summary>
		public LayoutControlItem CreateLayoutItem(String FieldName, String DisplayName, eCustomFieldType FieldType, short? Options, long? formlist_id, Boolean UpdateDatabase)
		{
			return null;
		}

		private void cLayoutHelper_DateEditLeave(object sender, EventArgs e)
		{
		}

		public Boolean IsCustomizing
		{
			get
			{
				return true;
			}
		}

		public Boolean LayoutChanged
		{
			get
			{
				return true;
			}
		}

		public Boolean DatabaseStructureChanged
		{
			get
			{
				return true;
			}
		}

		public void BeginCustomizing()
		{
		}

		public void CheckSave()
		{
		}

		public void FinishCustomizing()
		{
		}
	}
}

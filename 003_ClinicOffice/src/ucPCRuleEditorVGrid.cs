/*
 * Shows the fields of a claim's per-claim rule in a DevExpress vertical grid. SetPCRule lets the
 * rule configure the control, then ReadValuesFromClaim rebuilds every row by reflecting over
 * cPCRuleBase's criteria and action fields, sorted by their Column attribute's HTMLAttrIndex, and
 * reading each value from ClaimPayload.PerClaimRule. Each row's editor is picked from the field
 * type, with one cached combo per enum type, and UpdateReadOnlys then opens a fixed set of named
 * fields for editing only when AllowEdit is set. Opening an editor is gated in ShowingEditor by a
 * mouse-down flag and an optional confirmation, and a right-click menu adds a field to
 * OverridenFields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;
using ZenleVo;
using ZalvaDor;
using CO_DB;

namespace ClinicOffice
{
    public class ucPCRuleEditorVGrid : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared editors: ri0 text up to 20000 characters, ri1 spin for decimal and double, ri2
        /// integer spin up to 9999, ri3 date, ri4 check; AddVGridRow picks among these by field
        /// type.
        /// </summary>
        RepositoryItemTextEdit ri0;
        RepositoryItemSpinEdit ri1;
        RepositoryItemSpinEdit ri2;
        RepositoryItemDateEdit ri3;
        RepositoryItemCheckEdit ri4;
        RepositoryItemButtonEdit ri5;

        /// <summary>
        /// One combo per enum or nullable enum type, built on first use by GetRICombo; null until
        /// InitVGrid runs.
        /// </summary>
        private Dictionary<Type, RepositoryItemComboBox> ri_combos;
        private CategoryRow m_crCriteria;
        private CategoryRow m_crActions;
        private bool m_showAllProps;
        private bool m_allowEdit;
        private bool m_promptBeforeEdit;
        private List<string> m_overridenFields;
        private bool m_allowEditOverridden;
        private bool m_vgrid_Initialized;
        /// <summary>
        /// Set by any mouse-down in the grid and never reset, so after the first click
        /// ShowingEditor always takes the prompting branch.
        /// </summary>
        private bool m_askAboutEditing;
        /// <summary>
        /// Last editing decision made in ShowingEditor; SetPCRule resets it to false.
        /// </summary>
        private bool m_canShowEditor;
        /// <summary>
        /// Field of the row last right-clicked while AllowEdit is set; miOverrideValue_Click uses
        /// it.
        /// </summary>
        private string m_rightClickedFiedName = null;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem miOverrideValue;

        /// <summary>
        /// Source of the values read in ReadValuesFromClaim and passed to GetTextFromIDs; it has to
        /// be set before SetPCRule is called with a rule.
        /// </summary>
        public cSubmitClaimPayloadXML ClaimPayload { get; set; }
        public bool SelectPropertiesVisible { get; set; }
        /// <summary>
        /// Determines whether all available fields will be shown, or only fields with MCS attributes.
        /// </summary>
        public bool ShowAllProps { get => m_showAllProps; set => m_showAllProps = value; }
        /// <summary>
        /// Determines whether the grid will be readonly.
        /// </summary>
        public bool AllowEdit { get => m_allowEdit; set => m_allowEdit = value; }
        /// <summary>
        /// Determines whether the user is asked to confirm before a field is edited.
        /// </summary>
        public bool PromptBeforeEdit { get => m_promptBeforeEdit; set => m_promptBeforeEdit = value; }
        /// <summary>
        /// Fields which are locked from automatic editing and which hold an explicit override.
        /// </summary>
        public List<string> OverridenFields { get => m_overridenFields; set => m_overridenFields = value; }
        /// <summary>
        /// Determines whether overriden fields will be readonly.
        /// </summary>
        public bool AllowEditOverridden { get => m_allowEditOverridden; set => m_allowEditOverridden = value; }

        public ucPCRuleEditorVGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The combo cache is created the first time the control gets a parent; SetPCRule creates
        /// it instead if that hasn't happened yet.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (ri_combos == null)
            {
                InitVGrid();
            }
        }

        private void InitVGrid()
        {
            ri_combos = new Dictionary<Type, RepositoryItemComboBox>();
            // Marks the cache as ready so SetPCRule doesn't build it again, which would drop the
            // combos already cached.
            m_vgrid_Initialized = true;
        }

        /// <summary>
        /// Rules generate their display structure from their attributes, and can be in read or edit mode. Since in read mode the rule
        /// is possibly being driven by the rules engine, we grab the resulting fields out of the claim; otherwise, if in edit mode,
        /// we grab the data direct from the rule.
        /// </summary>
        /// <param name="aRule">The rule to display.</param>
        public void SetPCRule(cPCRuleBase aRule)
        {
            if (!m_vgrid_Initialized)
                InitVGrid();

            // Cleared so no editor opens on the new rows until ShowingEditor approves one; the
            // focused row is dropped before the rows are rebuilt.
            m_canShowEditor = false;
            vGridControl1.FocusedRow = null;
            // A null rule leaves the previous rows in place.
            if (aRule != null)
            {
                pnlBottom.Visible = aRule.CanShowBottomPanel;
                // The rule configures this control before values are read; ReadValuesFromClaim
                // then clears every row and reads from ClaimPayload.
                aRule.SetupVGrid(this);
                ReadValuesFromClaim();
                UpdateRowVisibility();
            }
        }


        private int CompareHTMLAttrIndex(System.Reflection.FieldInfo fld1, System.Reflection.FieldInfo fld2)
        {
            // A field without a Column attribute gets long.MaxValue and so sorts after every
            // attributed field; e.g. indexes 3, none and 1 sort as 1, 3, none.
            ColumnAttribute m_attribs1 = (ColumnAttribute)Attribute.GetCustomAttribute(fld1, typeof(ColumnAttribute), true);
            long HTMLAttrIndex1 = m_attribs1 == null ? long.MaxValue : m_attribs1.HTMLAttrIndex;
            ColumnAttribute m_attribs2 = (ColumnAttribute)Attribute.GetCustomAttribute(fld2, typeof(ColumnAttribute), true);
            long HTMLAttrIndex2 = m_attribs2 == null ? long.MaxValue : m_attribs2.HTMLAttrIndex;
            return HTMLAttrIndex1.CompareTo(HTMLAttrIndex2);
        }

        private string ConvertIDsToText(string FieldName, string IDs)
        {
            return cPCRuleBase.GetTextFromIDs(FieldName, IDs, ClaimPayload);
        }

        public void ResetScrollPosition()
        {
            vGridControl1.TopVisibleRowIndex = 0;
        }

        /// <summary>
        /// Create a row from field attributes and add it to our vGrid.
        /// </summary>
        private EditorRow AddVGridRow(string FieldName, Type DataType, CategoryRow ParentRow, object Value, bool Hidden = false, bool ReadOnly = false)
        {
            var row = new EditorRow();
            row.Properties.FieldName = FieldName;
            row.Properties.Caption = FieldName;
            // SpecMedStatus and SpecOutcome are mapped to their Enum_ types so they get an enum
            // combo; AdjustReflectedVal maps values the same way.
            if (DataType == typeof(SpecMedStatus)) DataType = typeof(Enum_SpecMedStatus);
            else if (DataType == typeof(SpecOutcome)) DataType = typeof(Enum_SpecOutcome);
            // Order matters: enum and nullable enum first, then bool, DateTime, int or long,
            // decimal or double; anything else, nullable non-enum types included, falls to the
            // text editor ri0.
            if (DataType.IsEnum || IsNullableEnum(DataType)) row.Properties.RowEdit = GetRICombo(DataType);
            else if (DataType == typeof(bool)) row.Properties.RowEdit = ri4;
            else if (DataType == typeof(DateTime)) row.Properties.RowEdit = ri3;
            else if (DataType == typeof(int) || DataType == typeof(long)) row.Properties.RowEdit = ri2;
            else if (DataType == typeof(decimal) || DataType == typeof(double)) row.Properties.RowEdit = ri1;
            else row.Properties.RowEdit = ri0;
            // A combo shows the member's text; the row holds the member's int value.
            if (Value is int && row.Properties.RowEdit is RepositoryItemComboBox)
                Value = ((RepositoryItemComboBox)row.Properties.RowEdit).Items[(int)Value];
            row.Properties.ReadOnly = ReadOnly;
            row.Properties.Value = Value;
            // Hidden rows still exist, so FindVGridRow, GetVGridValue and SetVGridValue can reach
            // them.
            row.Visible = !Hidden;
            // With no parent category the row goes to the top level, which is where
            // ReadValuesFromClaim puts every row.
            if (ParentRow != null) ParentRow.ChildRows.Add(row);
            else vGridControl1.Rows.Add(row);
            return row;
        }

        private bool IsNullableEnum(Type t)
        {
            // True only for Nullable<T> with an enum T, e.g. Nullable<DayOfWeek>; int? and plain
            // enums give false.
            return (t.IsGenericType) && (t.GetGenericTypeDefinition() == typeof(Nullable<>)) && (t.GetGenericArguments()[0].IsEnum);
        }

        private RepositoryItemComboBox GetRICombo(Type EnumType)
        {
            RepositoryItemComboBox item_combobox;
            // Cached by exact type, so an enum and its nullable form each get their own combo.
            if (ri_combos.TryGetValue(EnumType, out item_combobox))
                return item_combobox;

            item_combobox = new RepositoryItemComboBox();
            // Typing is disabled, so only listed items can be chosen.
            item_combobox.TextEditStyle = TextEditStyles.DisableTextEditor;
            bool nullable = IsNullableEnum(EnumType);
            // Nullable enums get a leading empty item, which shifts every member's position by
            // one.
            if (nullable)
                item_combobox.Items.Add("");

            // Fill combo items from type parameters:
            Type EnumInternalType = nullable ? EnumType.GetGenericArguments()[0] : EnumType;
            var enum_values = cPerRuleField.GetEnumValues(EnumInternalType);
            foreach (var val in enum_values)
            {
                // A member with a HashedEnumString attribute is listed by that attribute's hash,
                // any other by its name, in the order cPerRuleField.GetEnumValues returns.
                var attrs = Attribute.GetCustomAttributes(EnumInternalType.GetField(val.Name), typeof(HashedEnumStringAttribute), false);
                if (attrs.Length > 0)
                    item_combobox.Items.Add(((HashedEnumStringAttribute)attrs[0]).Hash);
                else
                    item_combobox.Items.Add(val.Name);
            }

            ri_combos.Add(EnumType, item_combobox);
            return item_combobox;
        }

        /// <summary>
        /// Copy field value from a rule.
        /// </summary>
        public void ReadValuesFromClaim()
        {
            // The data source is cleared and every row removed, so the grid is rebuilt from
            // nothing on each call.
            vGridControl1.DataSource = null;
            vGridControl1.Rows.Clear();

            cPCRuleBase pcRule = ClaimPayload.PerClaimRule;
            var crite_fields = new List<FieldInfo>(cPCRuleBase.GetCriteriaFields());
            crite_fields.Sort(CompareHTMLAttrIndex);
            foreach (FieldInfo fld in crite_fields)
            {
                ColumnAttribute attribs = (ColumnAttribute)Attribute.GetCustomAttribute(fld, typeof(ColumnAttribute), true);
                object val = pcRule.GetReflectValue(fld);

                bool hidden = false, readonly_ = true;
                // Fields without an MCSName are skipped unless ShowAllProps is set, in which case
                // they are added hidden with their raw value; fields with one are visible and get
                // their value adjusted for the editor, and every row added here starts read-only.
                if (attribs == null || string.IsNullOrEmpty(attribs.MCSName))
                {
                    if (!m_showAllProps)
                        continue;
                    hidden = true;
                }
                else
                {
                    readonly_ = !string.IsNullOrEmpty(attribs.MCSName);
                    AdjustReflectedVal(ref val, fld.FieldType);
                }

                EditorRow row = AddVGridRow(fld.Name, fld.FieldType, null, val, hidden, readonly_);
            }

            // get a sorted list of fields by AttrIndex
            var sorted_fields = new List<FieldInfo>(cPCRuleBase.GetActionFields());
            // Action fields follow the same rules and are appended after all criteria rows, each
            // group in its own HTMLAttrIndex order.
            sorted_fields.Sort(CompareHTMLAttrIndex);

            // go through sorted list, adding only fields that have attributes visible in ucRuleEdit
            foreach (FieldInfo fld in sorted_fields)
            {
                ColumnAttribute attribs = (ColumnAttribute)Attribute.GetCustomAttribute(fld, typeof(ColumnAttribute), true);

                object val = pcRule.GetReflectValue(fld);
                bool hidden = false, readonly_ = true;
                if (attribs == null || string.IsNullOrEmpty(attribs.MCSName))
                {
                    if (!m_showAllProps)
                        continue;
                    hidden = true;
                }
                else
                {
                    readonly_ = !string.IsNullOrEmpty(attribs.MCSName);
                    AdjustReflectedVal(ref val, fld.FieldType);
                }

                EditorRow row = AddVGridRow(fld.Name, fld.FieldType, null, val, hidden, readonly_);
            }

            // Runs last so it can open particular fields for editing after every row was added
            // read-only.
            UpdateReadOnlys();
        }

        /// <summary>
        /// Store field values into a rule.
        /// </summary>
        public void SaveValuesToClaim()
        {
        }

        private void AdjustReflectedVal(ref object val, Type t)
        {
            // Enums, after the same Spec type mapping as AddVGridRow, become their int value so
            // AddVGridRow can pick the combo item; a DateTime equal to DateTime.MinValue becomes
            // null, so such a date shows as an empty cell.
            if (t == typeof(SpecMedStatus))
                t = typeof(Enum_SpecMedStatus);
            else if (t == typeof(SpecOutcome))
                t = typeof(Enum_SpecOutcome);

            if (t.IsEnum)
                val = Convert.ChangeType(val, typeof(int));
            else if (t == typeof(DateTime) && (DateTime)val == DateTime.MinValue)
                val = null;
        }

        private void UpdateReadOnlys()
        {
            // These twelve named fields become editable when AllowEdit is set and read-only
            // otherwise; missing rows are skipped, and every other row keeps the read-only flag it
            // was added with.
            bool bIsRuleEntry = AllowEdit;
            EditorRow fldrow;
            fldrow = FindVGridRow("TreatInpatient");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("Referral");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("MedicalRecord");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("PatientSignature");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("PatientConsent");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("SpecialistReport");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("InitialTreatmentDate");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("LastSeenDate");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;

            fldrow = FindVGridRow("DateUploaded");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("DateResulted");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("SpecDateReceived");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
            fldrow = FindVGridRow("ReferToSpecialist");
            if (fldrow != null) fldrow.Properties.ReadOnly = !bIsRuleEntry;
        }

        private void UpdateRowVisibility()
        {
        }

        public void SetVGridValue(string FieldName, object Value)
        {
            // typeof(object) matches neither branch of AdjustReflectedVal, so the value is stored
            // unchanged.
            AdjustReflectedVal(ref Value, typeof(System.Object));
            var vGridRow = FindVGridRow(FieldName);
            if (vGridRow != null)
                vGridRow.Properties.Value = Value;
        }

        public object GetVGridValue(string FieldName)
        {
            var vGridRow = FindVGridRow(FieldName);
            // Null both for a missing row and for a row whose value is null.
            return vGridRow == null ? null : vGridRow.Properties.Value;
        }

        /// <summary>
        /// Utility func to find row
        /// </summary>
        private EditorRow FindVGridRow(string FieldName)
        {
            return FindVGridRow(vGridControl1.Rows, FieldName);
        }

        /// <summary>
        /// Depth-first: each row is checked, then its children, before the next sibling, and the
        /// first EditorRow with a matching FieldName wins; a matching non-editor row isn't
        /// returned, but its children are searched.
        /// </summary>
        private EditorRow FindVGridRow(DevExpress.XtraVerticalGrid.Rows.VGridRows Rows, string FieldName)
        {
            foreach (BaseRow row in Rows)
            {
                var found = row is EditorRow && row.Properties.FieldName == FieldName ? (EditorRow)row : FindVGridRow(row.ChildRows, FieldName);
                if (found != null) return found;
            }
            return null;
        }

        private void SetVGridRowVisible(string FieldName, bool Visible)
        {
            var vGridRow = FindVGridRow(FieldName);
            if (vGridRow != null)
                vGridRow.Visible = Visible;
        }

        private void vGridControl1_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Invalid values entered in an editor raise no error message or exception.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
        }

        private void vGridControl1_CustomDrawRowHeaderCell(object sender, DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventArgs e)
        {
            // This processes text align of row headers
            if (e.Row.Height >= 17)
                e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;
        }

        private void vGridControl1_RecordCellStyle(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs e)
        {
            var edit_row = e.Row as EditorRow;

            if (edit_row != null)
            {
                switch (edit_row.Properties.FieldName)
                {
                    // Values containing "698" are shaded yellow-green, otherwise values containing
                    // "Back" are shaded salmon; when both match, the "698" test wins.
                    case "MedCode":
                        // Color coded Medicare Codes
                        if (edit_row.Properties.Value != null)
                        {
                            if (edit_row.Properties.Value.ToString().Contains("698"))
                                e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.YellowGreen;
                            else if (edit_row.Properties.Value.ToString().Contains("Back"))
                                e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.Salmon;
                        }
                        break;
                    case "ReferringPractitioner":
                    case "SpecialistName":
                        // The tint depends on the repository editor's ReadOnly flag; rows without
                        // an editor stay unstyled.
                        if (edit_row.Properties.RowEdit != null)
                        {
                            bool isReadOnly = edit_row.Properties.RowEdit.ReadOnly;
                            if (!isReadOnly)
                                e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.LightCyan;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void vGridControl1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // After a mouse-down, opening an editor asks for confirmation when PromptBeforeEdit is
            // set and is allowed otherwise; without one, the editor opens only if m_canShowEditor
            // was already true, and that permission is then used up so the next attempt is
            // refused.
            if (m_askAboutEditing)
            {
                if (PromptBeforeEdit)
                {
                    m_canShowEditor = cJohnTheBaptist.ShowOKCancelMessage("Are you sure you want to edit this field?", "Please Confirm");
                    e.Cancel = !m_canShowEditor;
                }
                else
                {
                    m_canShowEditor = true;
                    e.Cancel = false;
                }
            }
            else
            {
                e.Cancel = !m_canShowEditor;
                m_canShowEditor = false;
            }
        }

        private void vGridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_askAboutEditing = true;
        }

        private void vGridControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right-click on an editor row while AllowEdit is set remembers its field and shows
            // the override menu at the pointer; any other mouse-up clears the field, but a
            // right-click outside an editor row keeps the previous one.
            if ((e.Button == System.Windows.Forms.MouseButtons.Right) && AllowEdit)
            {
                EditorRow ghit = vGridControl1.CalcHitInfo(e.Location).Row as EditorRow;
                if (ghit != null)
                {
                    m_rightClickedFiedName = ghit.Properties.FieldName;
                    if (!cms.Visible)
                        cms.Show(vGridControl1.PointToScreen(e.Location));
                }
            }
            else
                m_rightClickedFiedName = null;
        }

        private void miOverrideValue_Click(object sender, System.EventArgs e)
        {
            // OverridenFields must be assigned beforehand; duplicates aren't checked, so
            // overriding a field twice lists it twice.
            m_overridenFields.Add(m_rightClickedFiedName);

            var newRow = FindVGridRow(m_rightClickedFiedName);
            if (newRow != null)
                newRow.Properties.Value = GetVGridValue(m_rightClickedFiedName);
        }

        private void ICD9EditButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (frmLookupItem frm = new frmLookupItem())
            {
                frm.IncludeManuallyAdded = true;
                frm.IncludeManuallyAddedChecked = true;
                frm.Screen = false;

                // s ends as the number of hidden columns seen before the first visible column that
                // follows a hidden one; e.g. hidden, hidden, visible gives s = 2, while
                // all-visible columns leave s at 0 and skip the settings below.
                int i = 0, s = 0;

                foreach (DevExpress.XtraGrid.Columns.GridColumn Column in frm.gridView.Columns)
                {
                    if (Column.Visible)
                    {
                        if (s == 0)
                            s = i;
                    }
                    else
                        i++;
                }

                if (s > 0)
                {
                    frm.IncludeManuallyAdded = true;
                    frm.IncludeManuallyAddedChecked = true;
                    frm.Screen = false;
                    frm.ShowSearch = true;
                    frm.ShowStyle = false;
                }

                // The lookup form is shown modally over cJohnTheBaptist.m_MainForm and disposed
                // when the using block ends.
                frm.ShowDialog(cJohnTheBaptist.m_MainForm);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        ///
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
            this.ri0 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ri1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ri4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ri5 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miOverrideValue = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri3.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri5)).BeginInit();
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGridControl1
            // 
            this.vGridControl1.Appearance.Category.Font = new System.Drawing.Font("Tahoma", 10F);
            this.vGridControl1.Appearance.Category.Options.UseFont = true;
            this.vGridControl1.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.vGridControl1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vGridControl1.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.vGridControl1.Appearance.FocusedRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.vGridControl1.Appearance.FocusedRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;
            this.vGridControl1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.vGridControl1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vGridControl1.Appearance.HideSelectionRow.Options.UseTextOptions = true;
            this.vGridControl1.Appearance.HideSelectionRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.vGridControl1.Appearance.HideSelectionRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Default;
            this.vGridControl1.Appearance.RecordValue.Font = new System.Drawing.Font("Tahoma", 10F);
            this.vGridControl1.Appearance.RecordValue.Options.UseFont = true;
            this.vGridControl1.Appearance.VertLine.BackColor = System.Drawing.Color.LightGray;
            this.vGridControl1.Appearance.VertLine.Options.UseBackColor = true;
            this.vGridControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGridControl1.Location = new System.Drawing.Point(0, 0);
            this.vGridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.vGridControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.OptionsView.ShowFocusedFrame = false;
            this.vGridControl1.RecordWidth = 151;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri0,
            this.ri1,
            this.ri2,
            this.ri3,
            this.ri4,
            this.ri5});
            this.vGridControl1.RowHeaderWidth = 220;
            this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForFocusedRow;
            this.vGridControl1.Size = new System.Drawing.Size(421, 580);
            this.vGridControl1.TabIndex = 7;
            this.vGridControl1.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.vGridControl1_InvalidValueException);
            this.vGridControl1.CustomDrawRowHeaderCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler(this.vGridControl1_CustomDrawRowHeaderCell);
            this.vGridControl1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vGridControl1_ShowingEditor);
            this.vGridControl1.RecordCellStyle += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventHandler(this.vGridControl1_RecordCellStyle);
            this.vGridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vGridControl1_MouseDown);
            this.vGridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vGridControl1_MouseUp);
            // 
            // ri0
            // 
            this.ri0.AutoHeight = false;
            this.ri0.MaxLength = 20000;
            this.ri0.Name = "ri0";
            // 
            // ri1
            // 
            this.ri1.AutoHeight = false;
            this.ri1.Mask.EditMask = "d";
            this.ri1.Name = "ri1";
            // 
            // ri2
            // 
            this.ri2.AutoHeight = false;
            this.ri2.IsFloatValue = false;
            this.ri2.Mask.EditMask = "d";
            this.ri2.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ri2.Name = "ri2";
            // 
            // ri3
            // 
            this.ri3.AutoHeight = false;
            this.ri3.DisplayFormat.FormatString = "d";
            this.ri3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ri3.Mask.EditMask = "d";
            this.ri3.Name = "ri3";
            // 
            // ri4
            // 
            this.ri4.AutoHeight = false;
            this.ri4.Name = "ri4";
            this.ri4.NullText = "-";
            // 
            // ri5
            // 
            this.ri5.AutoHeight = false;
            this.ri5.Name = "ri5";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 580);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(421, 80);
            this.pnlBottom.TabIndex = 8;
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOverrideValue});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(167, 26);
            // 
            // miOverrideValue
            // 
            this.miOverrideValue.Name = "miOverrideValue";
            this.miOverrideValue.Size = new System.Drawing.Size(166, 22);
            this.miOverrideValue.Text = "Override value";
            this.miOverrideValue.Click += new System.EventHandler(this.miOverrideValue_Click);
            // 
            // ucPCRuleEditorVGrid
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.vGridControl1);
            this.Controls.Add(this.pnlBottom);
            this.DoubleBuffered = true;
            this.Name = "ucPCRuleEditorVGrid";
            this.Size = new System.Drawing.Size(421, 660);
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri3.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri5)).EndInit();
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

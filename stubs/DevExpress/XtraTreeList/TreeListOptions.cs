// Stand-in for the option and appearance sets of DevExpress.XtraTreeList (DevExpress WinForms
// suite, not served here); ShowCheckBoxes shows the TreeView's check boxes.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; public bool KeepSelectedOnClick { get; set; } = true; }

    /// <summary>Kept as set; the tree view selects one node, the focused one.</summary>
    public class TreeListOptionsSelection { public bool MultiSelect { get; set; } }

    public class TreeListOptionsNavigation { public bool AutoMoveRowFocus { get; set; } public bool EnterMoveNextColumn { get; set; } }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        private readonly TreeList m_owner;
        internal TreeListOptionsView(TreeList owner) { m_owner = owner; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowCheckBoxes { get { return m_owner.CheckBoxes; } set { m_owner.CheckBoxes = value; } }
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
}

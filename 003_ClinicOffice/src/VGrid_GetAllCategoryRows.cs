using DevExpress.XtraVerticalGrid.Rows;
using System.Collections.Generic;

namespace ClinicOffice
{
    /// <summary>
    /// RowOperation visited once per row by the vertical grid's row iterator. This one gathers the
    /// category rows.
    /// </summary>
    public class VGrid_GetAllCategoryRows : RowOperation
    {
        private List<CategoryRow> m_CategoryRows;
        public List<CategoryRow> Rows
        {
            get { return null; }
            set { }
        }
        public VGrid_GetAllCategoryRows() : base()
        {
        }

        public override void Execute(BaseRow row)
        {
        }
    }

    /// <summary>
    /// Row-iterator operation that gathers the editor rows.
    /// </summary>
    public class VGrid_GetAllEditorRows : RowOperation
    {
        private List<EditorRow> m_EditorRows;
        public List<EditorRow> Rows
        {
            get { return null; }
            set { }
        }
        public VGrid_GetAllEditorRows() : base()
        {
        }

        public override void Execute(BaseRow row)
        {
        }
    }

    /// <summary>
    /// Row-iterator operation that gathers the rows under one parent.
    /// </summary>
    public class VGrid_GetAllChildrenOf : RowOperation
    {
        private BaseRow m_parentRow;
        private List<BaseRow> m_childRows;
        public List<BaseRow> Rows
        {
            get { return null; }
            set { }
        }
        public VGrid_GetAllChildrenOf(BaseRow aParentRow) : base()
        {
            // The parent is fixed for the life of the instance. Build a new operation to query a
            // different parent.
            m_parentRow = aParentRow;
        }

        public override void Execute(BaseRow row)
        {
        }
    }
}

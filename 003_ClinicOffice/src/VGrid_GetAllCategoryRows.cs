/*
 * Collects rows from a DevExpress vertical grid by visiting them one at a time through Execute.
 * Each class applies its own test and appends the matches to a list that Rows exposes: two test
 * the row's type, and the third tests the row's parent. The list grows across calls and is never
 * cleared, so reusing an instance adds to the earlier results.
 */
using DevExpress.XtraVerticalGrid.Rows;
using System.Collections.Generic;

namespace ClinicOffice
{
    public class VGrid_GetAllCategoryRows : RowOperation
    {
        private List<CategoryRow> m_CategoryRows;
        public List<CategoryRow> Rows
        {
            get { return m_CategoryRows; }
            set { m_CategoryRows = value; }
        }
        public VGrid_GetAllCategoryRows() : base()
        {
            m_CategoryRows = new List<CategoryRow>();
        }

        public override void Execute(BaseRow row)
        {
            // "is" also matches subclasses of CategoryRow, so derived row types are collected too.
            if (row is CategoryRow)
                m_CategoryRows.Add((CategoryRow)row);
        }
    }

    public class VGrid_GetAllEditorRows : RowOperation
    {
        private List<EditorRow> m_EditorRows;
        public List<EditorRow> Rows
        {
            get { return m_EditorRows; }
            set { m_EditorRows = value; }
        }
        public VGrid_GetAllEditorRows() : base()
        {
            m_EditorRows = new List<EditorRow>();
        }

        public override void Execute(BaseRow row)
        {
            // Rows of any other type, such as category rows, are passed over without being
            // recorded.
            if (row is EditorRow)
                m_EditorRows.Add((EditorRow)row);
        }
    }

    public class VGrid_GetAllChildrenOf : RowOperation
    {
        private BaseRow m_parentRow;
        private List<BaseRow> m_childRows;
        public List<BaseRow> Rows
        {
            get { return m_childRows; }
            set { m_childRows = value; }
        }
        public VGrid_GetAllChildrenOf(BaseRow aParentRow) : base()
        {
            m_parentRow = aParentRow;
            m_childRows = new List<BaseRow>();
        }

        public override void Execute(BaseRow row)
        {
            // The comparison is by reference and covers only direct children, not deeper
            // descendants. If the parent given to the constructor is null, the rows whose
            // ParentRow is null match.
            if (row.ParentRow == m_parentRow)
                m_childRows.Add(row);
        }
    }
}

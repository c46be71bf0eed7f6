using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A checked list of database rows (the first column an id, the second the text shown), as a popup edit drops
    /// it down. Checking raises OnSelChanged; Enter or Escape raises OnClosePopup.
    /// </summary>
    public class MyDBCheckedListBox : CheckedListBox
    {
        public event EventHandler OnSelChanged;
        public event EventHandler OnClosePopup;

        private readonly List<long> m_ids = new List<long>();

        public MyDBCheckedListBox() { CheckOnClick = true; }

        /// <summary>Lists the query's rows, each checked when Checked.</summary>
        public void LoadFromSQL(string Sql, bool Checked)
        {
            Items.Clear();
            m_ids.Clear();
            foreach (DataRow r in SQL.Table(Sql).Rows)
            {
                m_ids.Add(Convert.ToInt64(r[0]));
                Items.Add(Convert.ToString(r[1]), Checked);
            }
        }

        public List<long> SelectedIDs { get { return CheckedIndices.Cast<int>().Select(i => m_ids[i]).ToList(); } }

        public string SelectedNames { get { return string.Join(", ", CheckedItems.Cast<object>()); } }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            // The checked state changes after this event: the listeners hear of it once it has.
            if (IsHandleCreated)
                BeginInvoke((Action)(() => OnSelChanged?.Invoke(this, EventArgs.Empty)));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                OnClosePopup?.Invoke(this, EventArgs.Empty);
        }
    }
}

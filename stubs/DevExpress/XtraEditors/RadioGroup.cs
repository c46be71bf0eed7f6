// Stand-in for DevExpress.XtraEditors.RadioGroup (DevExpress WinForms suite, not served here): a panel
// with one WinForms RadioButton a Properties.Items entry, top to bottom; SelectedIndex is the checked one.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : Panel
    {
        public event EventHandler SelectedIndexChanged;

        public RadioGroup() { Properties = new Repository.RepositoryItemRadioGroup(this); }

        public Repository.RepositoryItemRadioGroup Properties { get; }

        private int m_selectedIndex = -1;

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                bool changed = m_selectedIndex != value;
                m_selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                // A change from code is told as one from a click is.
                if (changed)
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The checked item's value; setting it checks the item with that value.</summary>
        public object EditValue
        {
            get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i].Value : null; }
            set
            {
                int index = -1;
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, value)) index = i;
                SelectedIndex = index;
            }
        }

        /// <summary>The items stand one under another; in a group too short for that, side by side.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int n = Controls.Count;
            if (n == 0) return;
            bool row = Height < 4 + n * 24;
            int width = row ? (Width - 8) / n : Width - 8;
            for (int i = 0; i < n; i++)
                Controls[i].SetBounds(row ? 4 + i * width : 4, row ? 2 : 4 + i * 24, width, 22);
        }

        internal void Rebuild()
        {
            Controls.Clear();
            m_selectedIndex = -1;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var rb = new RadioButton { Text = Properties.Items[i].Description, Left = 4, Top = 4 + i * 24, Width = Width - 8 };
                Properties.Items[i].Button = rb;
                rb.Enabled = Properties.Items[i].Enabled;
                int idx = i;
                rb.CheckedChanged += (s, e) =>
                {
                    if (!((RadioButton)s).Checked || m_selectedIndex == idx)
                        return;
                    m_selectedIndex = idx;
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                };
                Controls.Add(rb);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object Value, string Description) { this.Value = Value; this.Description = Description; }
        public object Value { get; set; }
        public string Description { get; set; }
        private bool m_enabled = true;
        internal System.Windows.Forms.Control Button;
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; if (Button != null) Button.Enabled = value; } }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        private readonly RadioGroup m_owner;
        internal RadioGroupItemCollection(RadioGroup Owner) { m_owner = Owner; }

        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); m_owner.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); m_owner.Rebuild(); }
        public void AddRange(RadioGroupItem[] items) { foreach (var item in items) Add(item); }
        /// <summary>How many items the list is sized for (it grows as items are added).</summary>
        public int Capacity { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        internal RepositoryItemRadioGroup(RadioGroup Owner) { Items = new Controls.RadioGroupItemCollection(Owner); }
        public Controls.RadioGroupItemCollection Items { get; }
        /// <summary>
        /// Columns is kept but unused here, while DevExpress arranges the items in that many
        /// columns.
        /// </summary>
        public int Columns { get; set; }
    }
}

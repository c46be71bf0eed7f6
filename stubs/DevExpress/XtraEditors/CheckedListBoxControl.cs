// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl and its ItemCheck event (DevExpress
// WinForms suite, not served here): a WinForms CheckedListBox whose items carry a value and a
// description; checking an item raises ItemCheck after the check has changed.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        private CheckState m_state;
        internal CheckedListBox Owner;

        public CheckedListBoxItem(object value, string description, CheckState state) { Value = value; Description = description; m_state = state; }
        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked) { }
        public object Value { get; set; }
        public string Description { get; set; }
        /// <summary>In a list, the item's check box in that list.</summary>
        public CheckState CheckState
        {
            get { int i = Owner == null ? -1 : Owner.Items.IndexOf(this); return i < 0 ? m_state : Owner.GetItemCheckState(i); }
            set { m_state = value; int i = Owner == null ? -1 : Owner.Items.IndexOf(this); if (i >= 0) Owner.SetItemCheckState(i, value); }
        }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    /// <summary>A checked list's items; each is a CheckedListBoxItem (a value added bare becomes one).</summary>
    public class CheckedListBoxItemCollection : System.Collections.IEnumerable
    {
        private readonly CheckedListBox m_box;
        internal CheckedListBoxItemCollection(CheckedListBox box) { m_box = box; }

        public int Count { get { return m_box.Items.Count; } }
        public CheckedListBoxItem this[int index]
        {
            get
            {
                var item = m_box.Items[index] as CheckedListBoxItem;
                if (item == null)
                {
                    object value = m_box.Items[index];
                    CheckState state = m_box.GetItemCheckState(index);
                    item = new CheckedListBoxItem(value, Convert.ToString(value), state);
                    m_box.Items[index] = item;
                    m_box.SetItemCheckState(index, state);   // replacing an item clears its tick
                }
                item.Owner = m_box;
                return item;
            }
        }
        public int Add(object item) { return Add(item, false); }
        public int Add(object value, string description) { return Add(new CheckedListBoxItem(value, description), false); }
        public int Add(object item, CheckState state) { return Add(item, state == CheckState.Checked); }
        public int Add(object item, bool isChecked)
        {
            var c = item as CheckedListBoxItem;
            bool check = isChecked || (c != null && c.CheckState == CheckState.Checked);
            if (c != null) c.Owner = m_box;
            return m_box.Items.Add(item, check);
        }
        public void Clear() { m_box.Items.Clear(); }
        public System.Collections.IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        private SelectionMode m_selectionMode = SelectionMode.One;

        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        /// <summary>Raised before an item's check changes; a handler's Cancel keeps the old state.</summary>
        public event DevExpress.XtraEditors.Controls.ItemCheckingEventHandler ItemChecking;
        /// <summary>Kept for its handlers: the WinForms checked list draws its items itself, so it is not raised.</summary>
        public new event ListBoxDrawItemEventHandler DrawItem;

        public CheckedListBoxControl() { Items = new CheckedListBoxItemCollection(this); }
        public int ItemCount { get { return Items.Count; } }

        public new CheckedListBoxItemCollection Items { get; }
        public bool HotTrackItems { get; set; }
        public bool CheckBoxVisible { get; set; } = true;
        /// <summary>Kept as set; the list itself always selects one item (a checked list can't select none).</summary>
        public new SelectionMode SelectionMode { get { return m_selectionMode; } set { m_selectionMode = value; } }

        public new System.Collections.Generic.List<object> CheckedItems => new System.Collections.Generic.List<object>(System.Linq.Enumerable.Cast<object>(base.CheckedItems));
        public CheckedListBoxItem GetItem(int index) { return Items[index]; }
        public void CheckAll() { for (int i = 0; i < ItemCount; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < ItemCount; i++) SetItemChecked(i, false); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            var checking = new DevExpress.XtraEditors.Controls.ItemCheckingEventArgs(ice.Index, ice.NewValue, ice.CurrentValue);
            ItemChecking?.Invoke(this, checking);
            if (checking.Cancel) { ice.NewValue = ice.CurrentValue; return; }
            base.OnItemCheck(ice);
            int index = ice.Index;
            CheckState state = ice.NewValue;
            BeginInvokeOrRun(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state)));
        }

        /// <summary>The check changes after OnItemCheck returns, so the event follows it.</summary>
        private void BeginInvokeOrRun(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a); else a();
        }

        public object GetItemValue(int index) { return base.Items[index] is CheckedListBoxItem item ? item.Value : base.Items[index]; }
        public CheckState GetItemCheckState(int index) { return base.GetItemCheckState(index); }
    }
}

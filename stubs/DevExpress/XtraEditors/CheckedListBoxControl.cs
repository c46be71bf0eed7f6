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
        public CheckedListBoxItem(object value, string description, CheckState state) { Value = value; Description = description; CheckState = state; }
        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked) { }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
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

        public bool HotTrackItems { get; set; }
        /// <summary>Kept as set; the list itself always selects one item (a checked list can't select none).</summary>
        public new SelectionMode SelectionMode { get { return m_selectionMode; } set { m_selectionMode = value; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            int index = ice.Index;
            CheckState state = ice.NewValue;
            if (Items[index] is CheckedListBoxItem item)
                item.CheckState = state;
            BeginInvokeOrRun(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state)));
        }

        /// <summary>The check changes after OnItemCheck returns, so the event follows it.</summary>
        private void BeginInvokeOrRun(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a); else a();
        }

        public object GetItemValue(int index) { return Items[index] is CheckedListBoxItem item ? item.Value : Items[index]; }
        public CheckState GetItemCheckState(int index) { return base.GetItemCheckState(index); }
    }
}

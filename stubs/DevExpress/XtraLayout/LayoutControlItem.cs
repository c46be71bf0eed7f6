// Stand-in for DevExpress.XtraLayout.LayoutControlItem (DevExpress WinForms suite, not served
// here): a layout item that holds one control with its caption; hiding the item hides the control.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public class LayoutControlItem : BaseLayoutItem
    {
        private System.Windows.Forms.Control m_control;
        private bool m_visible = true;
        private bool m_contentVisible = true;

        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layout, System.Windows.Forms.Control control) { Control = control; }

        public System.Windows.Forms.Control Control
        {
            get { return m_control; }
            set { m_control = value; Apply(); }
        }
        public override bool Visible { get { return m_visible; } set { m_visible = value; Apply(); } }
        /// <summary>Always or Never: whether the item shows.</summary>
        public LayoutVisibility Visibility { get { return Visible ? LayoutVisibility.Always : LayoutVisibility.Never; } set { Visible = value != LayoutVisibility.Never; } }
        public bool ContentVisible { get { return m_contentVisible; } set { m_contentVisible = value; Apply(); } }
        public bool TextVisible { get; set; } = true;
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public AppearanceItemCaptionObject AppearanceItemCaption { get; } = new AppearanceItemCaptionObject();

        private void Apply() { if (m_control != null) m_control.Visible = m_visible && m_contentVisible; }
    }

    /// <summary>The caption's look: its size and style relative to the layout's font.</summary>
    public class AppearanceItemCaptionObject : AppearanceObject
    {
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
    }
}

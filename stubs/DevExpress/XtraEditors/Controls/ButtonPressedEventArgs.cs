// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventArgs and EditorButton (DevExpress
// WinForms suite, not served here): which button of a button editor was pressed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut, DevExpress.Utils.AppearanceObject appearance,
            object tag, string toolTip, object superTip, object imageOptions, DevExpress.Utils.ToolTipAnchor toolTipAnchor)
        {
            Kind = kind; Caption = caption; Tag = tag;
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut, DevExpress.Utils.AppearanceObject appearance,
            string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Tag = tag;
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut, object toolTip)
        {
            Kind = kind; Caption = caption;
        }
        public ButtonPredefines Kind { get; set; }
        public object Tag { get; set; }
        /// <summary>The id the button is given, which its editor's handler tells the buttons apart by.</summary>
        public object ID { get; set; }
        /// <summary>The button's place among its editor's buttons (set when it is added to them).</summary>
        public int Index { get; set; }
        /// <summary>Where the button is drawn in its editor.</summary>
        public System.Drawing.Rectangle Bounds { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public string ToolTip { get; set; }
    }

    /// <summary>An editor's buttons; each added button learns its place (Index).</summary>
    public class EditorButtonCollection : System.Collections.Generic.List<EditorButton>
    {
        public new void Add(EditorButton Button) { Button.Index = Count; base.Add(Button); }
        public new void AddRange(System.Collections.Generic.IEnumerable<EditorButton> Buttons) { foreach (EditorButton b in Buttons) Add(b); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

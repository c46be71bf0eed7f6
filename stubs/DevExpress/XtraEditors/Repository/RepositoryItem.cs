// Stand-in for DevExpress.XtraEditors.Repository items (DevExpress WinForms suite, not served
// here): a repository item describes an editor and makes the WinForms control that edits a bar
// item's value; the control's key and change events are raised on the repository item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component
    {
        public event EventHandler EditValueChanged;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        /// <summary>Raised as an editor of the item is entered and left.</summary>
        public event EventHandler Enter;
        public event EventHandler Leave;
        public string Name { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        /// <summary>Whether the editors it makes (in a vertical grid) only show their value.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>How a grid cell that this item edits shows its value.</summary>
        public DevExpress.Utils.FormatInfo DisplayFormat { get; } = new DevExpress.Utils.FormatInfo();

        /// <summary>Makes the editor control and hooks its key events.</summary>
        public Control CreateEditor()
        {
            Control c = CreateEditorControl();
            Control keys = c is Panel ? c.Controls[0] : c;
            keys.KeyDown += (s, e) => KeyDown?.Invoke(c, e);
            keys.KeyUp += (s, e) => KeyUp?.Invoke(c, e);
            keys.KeyPress += (s, e) => KeyPress?.Invoke(c, e);
            keys.Enter += (s, e) => Enter?.Invoke(c, e);
            keys.Leave += (s, e) => Leave?.Invoke(c, e);
            return c;
        }

        protected virtual Control CreateEditorControl() { return new TextBox(); }

        internal virtual void SetEditorValue(Control editor, object value) { TextOf(editor).Text = value?.ToString() ?? ""; }

        internal virtual void EditorValueChanged(Control editor, Action<object> setValue)
        {
            TextOf(editor).TextChanged += (s, e) => { setValue(TextOf(editor).Text); OnEditValueChanged(editor); };
        }

        protected void OnEditValueChanged(Control editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }

        private static Control TextOf(Control editor) { return editor is Panel ? editor.Controls[0] : editor; }
    }

    /// <summary>A text box with a button at its right; pressing it raises ButtonClick.</summary>
    public class RepositoryItemButtonEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public event ButtonPressedEventHandler ButtonClick;
        public List<EditorButton> Buttons { get; } = new List<EditorButton> { new EditorButton() };
        public BorderStyles ButtonsStyle { get; set; }
        public string NullText { get; set; }
        public TextEditStyles TextEditStyle { get; set; }

        protected override Control CreateEditorControl()
        {
            var panel = new Panel { Height = 22 };
            var text = new TextBox { Dock = DockStyle.Fill };
            var button = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };
            button.Click += (s, e) => ButtonClick?.Invoke(panel, new ButtonPressedEventArgs(Buttons[0]));
            panel.Controls.Add(text);
            panel.Controls.Add(button);
            return panel;
        }
    }

    public class ComboBoxItemCollection : List<object>
    {
    }

    /// <summary>A drop-down list; the value is the chosen entry.</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public TextEditStyles TextEditStyle { get; set; }

        protected override Control CreateEditorControl()
        {
            var combo = new ComboBox { DropDownStyle = TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            combo.DropDown += (s, e) => { combo.Items.Clear(); combo.Items.AddRange(Items.ToArray()); };
            return combo;
        }

        internal override void SetEditorValue(Control editor, object value)
        {
            var combo = (ComboBox)editor;
            if (value != null && !combo.Items.Contains(value)) { combo.Items.Clear(); combo.Items.AddRange(Items.ToArray()); }
            combo.SelectedItem = value;
        }

        internal override void EditorValueChanged(Control editor, Action<object> setValue)
        {
            var combo = (ComboBox)editor;
            combo.SelectedIndexChanged += (s, e) => { setValue(combo.SelectedItem); OnEditValueChanged(combo); };
        }
    }

    /// <summary>A progress bar that runs while it is shown.</summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        protected override Control CreateEditorControl() { return new ProgressBar { Style = ProgressBarStyle.Marquee, Height = 16 }; }
        internal override void SetEditorValue(Control editor, object value) { }
        internal override void EditorValueChanged(Control editor, Action<object> setValue) { }
    }
}

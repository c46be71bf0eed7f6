// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress WinForms suite, not served here):
// a WinForms ComboBox; its Properties act on the combo box itself.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        private object m_value;

        public ComboBoxEdit() { Properties = new ComboBoxEditProperties(this); }

        public ComboBoxEditProperties Properties { get; }

        /// <summary>
        /// The item chosen, else the value set from code while its text shows, else the text typed
        /// (null when empty).
        /// </summary>
        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : m_value != null && Text == m_value.ToString() ? m_value : (Text == "" ? null : Text); }
            set
            {
                object old = EditValue;
                m_value = value;
                if (value == null) SelectedIndex = -1; else if (Items.Contains(value)) SelectedItem = value; else Text = value.ToString();
                if (!Equals(old, EditValue)) EditValueChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public event System.EventHandler EditValueChanged;

        public bool IsEmpty() { return EditValue == null; }

        /// <summary>The message of the validation rule the value failed; "" when none.</summary>
        public string ErrorText { get; set; } = "";
    }

    public class ComboBoxEditProperties : ISupportInitialize
    {
        private readonly ComboBox combo;

        internal ComboBoxEditProperties(ComboBox combo) { this.combo = combo; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public ComboBox.ObjectCollection Items => combo.Items;

        /// <summary>A read-only combo keeps its value: the list does not drop down.</summary>
        public bool ReadOnly { get { return !combo.Enabled; } set { combo.Enabled = !value; } }

        /// <summary>How many items the drop-down list shows at once.</summary>
        public int DropDownRows { get { return combo.MaxDropDownItems; } set { combo.MaxDropDownItems = value; } }

        /// <summary>The buttons the editor shows beside its text; the combo box draws its own drop-down button.</summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public TextEditStyles TextEditStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public bool AutoHeight { get; set; } = true;
        /// <summary>The pictures an image combo's items may show (the list shows their text).</summary>
        public object SmallImages { get; set; }
        public bool PopupSizeable { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

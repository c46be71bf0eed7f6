// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress WinForms suite, not served here): a
// WinForms TextBox whose EditValue is its text; Properties.UseSystemPasswordChar or PasswordChar masks it;
// DoValidate runs its Validating handlers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        public event EventHandler EditValueChanged;

        public TextEdit() { Properties = new Repository.RepositoryItemTextEdit(this); }

        public Repository.RepositoryItemTextEdit Properties { get; }

        public object EditValue { get { return Text; } set { Text = value?.ToString() ?? ""; } }

        /// <summary>Raises Validating; false when a handler cancels it.</summary>
        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            return !e.Cancel;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnEditValueChanged();
        }

        /// <summary>Raises EditValueChanged.</summary>
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The box the text is typed in: the edit itself.</summary>
        public TextBox MaskBox { get { return this; } }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem, ISupportInitialize
    {
        private readonly TextBox m_owner;

        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(TextBox Owner) { m_owner = Owner; }

        private DevExpress.XtraEditors.Controls.TextEditStyles m_textEditStyle;
        /// <summary>DisableTextEditor makes the text read-only (the buttons still work).</summary>
        public DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle
        {
            get { return m_textEditStyle; }
            set { m_textEditStyle = value; ReadOnly = value == DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor; }
        }

        /// <summary>Opens the edit's drop-down; a text edit has none, so it shows the edit's text again.</summary>
        public void Popup() { m_owner?.Refresh(); }

        public bool UseSystemPasswordChar
        {
            get { return m_owner != null && m_owner.UseSystemPasswordChar; }
            set { if (m_owner != null) m_owner.UseSystemPasswordChar = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return m_owner != null ? m_owner.ScrollBars : ScrollBars.None; }
            set { if (m_owner != null) m_owner.ScrollBars = value; }
        }

        public bool WordWrap
        {
            get { return m_owner == null || m_owner.WordWrap; }
            set { if (m_owner != null) m_owner.WordWrap = value; }
        }

        public bool ReadOnly
        {
            get { return m_owner != null && m_owner.ReadOnly; }
            set { if (m_owner != null) m_owner.ReadOnly = value; }
        }

        public char PasswordChar
        {
            get { return m_owner != null ? m_owner.PasswordChar : '\0'; }
            set { if (m_owner != null) m_owner.PasswordChar = value; }
        }

        public int MaxLength
        {
            get { return m_owner != null ? m_owner.MaxLength : 0; }
            set { if (m_owner != null) m_owner.MaxLength = value; }
        }

        public string NullValuePrompt { get; set; }
        /// <summary>Shown for an empty value; the stand-in shows NullValuePrompt's text as the box's own.</summary>
        public string NullText { get; set; }
        public DevExpress.Utils.AppearanceObject AppearanceFocused { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceReadOnly { get; } = new DevExpress.Utils.AppearanceObject();
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        /// <summary>The buttons of a button editor.</summary>
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get; } = new DevExpress.XtraEditors.Controls.EditorButtonCollection();
        /// <summary>Raised when a button of a button editor is pressed.</summary>
        public event DevExpress.XtraEditors.Controls.ButtonPressedEventHandler ButtonClick;

        internal void OnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

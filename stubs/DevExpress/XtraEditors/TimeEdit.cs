// Stand-in for DevExpress.XtraEditors.TimeEdit (DevExpress WinForms suite, not served here): a text
// box for a time of day. EditValue is a DateTime or null (empty box); the box shows it in the
// display format ("t": short time), and a time typed in is read when the box is left, on the date
// the value had before (today when it had none).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TimeEdit : TextBox
    {
        private object m_value;

        public event EventHandler EditValueChanged;

        public TimeEdit() { Properties = new Repository.RepositoryItemTimeEdit(this); }

        public Repository.RepositoryItemTimeEdit Properties { get; }

        public object EditValue
        {
            get { return m_value; }
            set
            {
                object v = value is DateTime ? value : null;
                bool changed = !Equals(v, m_value);
                m_value = v;
                Text = v == null ? "" : ((DateTime)v).ToString(string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "t" : Properties.DisplayFormat.FormatString);
                if (changed)
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DateTime Time { get { return m_value is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            DateTime t;
            if (Text.Trim() == "")
                EditValue = null;
            else if (DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out t))
                EditValue = (m_value is DateTime d ? d.Date : DateTime.Today).Add(t.TimeOfDay);
            else
                EditValue = m_value;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The time editor's settings: its edit format and mask (the display format is every item's), read-only, buttons.</summary>
    public class RepositoryItemTimeEdit : RepositoryItemTextEdit
    {
        internal RepositoryItemTimeEdit(TextBox Owner) : base(Owner) { }

        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    /// <summary>An editor's input mask; the time editor shows its value in the mask's format.</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

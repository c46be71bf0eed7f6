// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress WinForms suite, not served here):
// a WinForms DateTimePicker; DateTime and EditValue are its date and time.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        public DateEdit() { Properties = new Repository.RepositoryItemDateEdit(); }

        public Repository.RepositoryItemDateEdit Properties { get; }

        /// <summary>The date, kept within the dates the picker can show.</summary>
        public System.DateTime DateTime
        {
            get { return Value; }
            set { Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value; }
        }

        /// <summary>Raised by PerformClick for one of Properties.Buttons (the picker draws only its drop button).</summary>
        public event Controls.ButtonPressedEventHandler ButtonClick;

        public void PerformClick(Controls.EditorButton button) { ButtonClick?.Invoke(this, new Controls.ButtonPressedEventArgs(button)); }

        public object EditValue { get { return Value; } set { DateTime = value is System.DateTime d ? d : System.DateTime.Now; } }
    }
}

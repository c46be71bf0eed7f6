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

        public void PerformClick(Controls.EditorButton button)
        {
            button.Index = Properties.Buttons.IndexOf(button);
            var args = new Controls.ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, args);
            Properties.RaiseButtonClick(this, args);
        }

        /// <summary>Raised before EditValue takes a new value; a handler may cancel it.</summary>
        public event Controls.ChangingEventHandler EditValueChanging;

        /// <summary>The date; a date written as text is read as that date.</summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                object newValue = value is string s && System.DateTime.TryParse(s, out System.DateTime parsed) ? parsed : value;
                var args = new Controls.ChangingEventArgs(Value, newValue);
                EditValueChanging?.Invoke(this, args);
                if (!args.Cancel) DateTime = newValue is System.DateTime d ? d : System.DateTime.Now;
            }
        }
    }
}

// Stand-in for DevExpress.XtraEditors.CalcEdit (DevExpress WinForms suite, not served here):
// a text edit whose Value is the number typed (0 when it isn't one).
namespace DevExpress.XtraEditors
{
    public class CalcEdit : TextEdit
    {
        public CalcEdit() { Properties = new Repository.RepositoryItemCalcEdit(); }
        /// <summary>The calculator's settings: the largest value it takes.</summary>
        public new Repository.RepositoryItemCalcEdit Properties { get; }

        public decimal Value
        {
            get { decimal d; return decimal.TryParse(Text, out d) ? d : 0; }
            set { Text = value.ToString("0.00"); }
        }

        /// <summary>The value the edit had when it was entered.</summary>
        public object OldEditValue { get; private set; }

        protected override void OnEnter(System.EventArgs e) { OldEditValue = Value; base.OnEnter(e); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A grid column's number editor.</summary>
    public class RepositoryItemCalcEdit : RepositoryItem
    {
        public decimal MaxValue { get; set; }
        /// <summary>The digits after the decimal point.</summary>
        public int Precision { get; set; } = 2;
        public DevExpress.XtraEditors.Controls.EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        /// <summary>Raised when a button of the editor is pressed.</summary>
        public event DevExpress.XtraEditors.Controls.ButtonPressedEventHandler ButtonPressed;
        /// <summary>The editor's buttons (the calculator's drop-down).</summary>
        public System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton> Buttons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton>();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>When an editor raises EditValueChanged: at each change, or once typing pauses.</summary>
    public enum EditValueChangedFiringMode { Default, Buffered }
}

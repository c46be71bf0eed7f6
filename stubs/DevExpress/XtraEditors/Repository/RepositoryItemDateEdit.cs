// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress WinForms suite, not
// served here): a grid cell's date editor settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        /// <summary>The settings of the time part of the drop-down calendar.</summary>
        public RepositoryItemTextEdit CalendarTimeProperties { get; } = new RepositoryItemTextEdit();
        public System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton> Buttons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton>();
        /// <summary>Raised when one of Buttons is pressed (DateEdit.PerformClick).</summary>
        public event DevExpress.XtraEditors.Controls.ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

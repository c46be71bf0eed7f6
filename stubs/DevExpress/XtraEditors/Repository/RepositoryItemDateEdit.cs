// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress WinForms suite, not
// served here): a grid cell's date editor settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
        public System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton> Buttons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Controls.EditorButton>();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace ClinicOffice
{
    /// <summary>
    /// The library the home page's widgets are chosen from.
    /// </summary>
    public class WidgetLibraryForm : DevExpress.XtraEditors.XtraForm
    {
        public WidgetLibraryForm()
        {
            Text = "Widget Library";
        }
    }
}

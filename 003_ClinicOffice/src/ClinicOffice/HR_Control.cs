using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// A widget group on the home page's top panel; its widgets are its controls.
    /// </summary>
    public class HR_Control : GroupBox
    {
        public int RowIndex { get; set; }
    }
}

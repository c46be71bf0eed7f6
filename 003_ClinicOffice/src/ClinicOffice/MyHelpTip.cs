using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A help tip shown on a screen: a label.</summary>
    public class MyHelpTip : Label
    {
    }
}

using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A widget of the home page (HR_Control holds it): a control that reads its figures anew on RefreshData.</summary>
    public class ucWidgetBase : UserControl
    {
        /// <summary>The menu manager of the widget's menus (the home frame's bar manager, when it sets one).</summary>
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }

        /// <summary>Reads the widget's data anew.</summary>
        public virtual void RefreshData() { }
    }
}

using System.Windows.Forms;

namespace ClinicOffice
{
    public class DataObject_from_WPEmailListView : DataObject{    // this little class lets us identify that a DataObject came from an WorkPlaceEmailControl viewer.
        private Control m_originator;
        /// <summary>
        /// Read-only, and holds the control this data object came from.
        /// </summary>
        public Control Originator => m_originator;
    }
}

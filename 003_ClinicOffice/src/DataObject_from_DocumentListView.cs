/*
 * Extends the Windows Forms DataObject with a read-only Originator property returning a stored
 * Control.
 */
using System.Windows.Forms;

namespace ClinicOffice
{
    public class DataObject_from_DocumentListView : DataObject
    {
        private Control m_originator;

        public Control Originator { get { return m_originator;}}

    }
}

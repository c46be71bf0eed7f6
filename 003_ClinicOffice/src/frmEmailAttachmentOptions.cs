/*
 * A minimal dialog: OK sets DialogResult to OK and closes, and Cancel closes with its designer-set
 * Cancel result.
 */
using System;
using System.Windows.Forms;

using ZenleVo;

namespace ClinicOffice
{
    public partial class frmEmailAttachmentOptions : DevExpress.XtraEditors.XtraForm
    {
        public frmEmailAttachmentOptions()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

    }
}

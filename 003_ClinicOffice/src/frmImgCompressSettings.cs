using System;

namespace ClinicOffice
{
    /// <summary>
    /// Image compression settings: the size range of the images (rangeTrackBarControl1) and the
    /// lowest JPEG quality (edMinJPEGQuality). The code half of frmImgCompressSettings.Designer.cs,
    /// which the first commit lacks; nothing opens the dialog yet, so its handlers stay empty.
    /// </summary>
    public partial class frmImgCompressSettings
    {
        public frmImgCompressSettings()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
        }

        private void rangeTrackBarControl1_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void lbResetToDefault_Click(object sender, EventArgs e)
        {
        }
    }
}

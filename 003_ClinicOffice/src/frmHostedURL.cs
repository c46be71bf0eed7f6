/*
 * Shows a fixed dialog with a title, an image, numbered instructions and a read-only address the
 * user can copy. ShowForm sets properties on a new instance and shows it modally. Title and
 * TitleImgIdx are only stored until the Shown handler applies them, while SubTitle and URL write
 * straight to their controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenleVo;
using PSImages;
using cImageManager = ZenleVo.cImageManager;

namespace ClinicOffice
{
    public partial class frmHostedURL : Form
    {
        private string m_title = "Report Support";

        private cImageManager.ImageIndex imgIndex = cImageManager.ImageIndex.RemoteAccess;

        public frmHostedURL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Display Hosted URL/Instructions
        /// </summary>
        public static void ShowForm(string Title = "Report Support", string SubTitle = "To get Remote Support with your Hosted product, please follow these instructions...", string URL = "https://remote.vendor-support.example", cImageManager.ImageIndex TitleImgIdx = cImageManager.ImageIndex.RemoteAccess)
        {
            // The initializer runs after the constructor, so the controls that SubTitle and URL
            // write to already exist.
            var frm = new frmHostedURL
            {
                Title = Title,
                SubTitle = SubTitle,
                URL = URL,
                TitleImgIdx = TitleImgIdx
            };
            frm.ShowDialog();
        }

        /// <summary>
        /// Form Title Property
        /// </summary>
        public string Title
        {
            // Applied to the caption and lbTitle only in Shown, so setting it after the form is
            // shown has no effect.
            get => m_title;
            set => m_title = value;
        }

        /// <summary>
        /// Subtitle Text
        /// </summary>
        public string SubTitle
        {
            get => lbSubTitle.Text;
            set => lbSubTitle.Text = value;
        }

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get => edURL.Text;
            set => edURL.Text = value;
        }

        public cImageManager.ImageIndex TitleImgIdx
        {
            get => imgIndex;
            set => imgIndex = value;
        }

        private void frmHostedURL_Shown(object sender, EventArgs e)
        {
            Text = m_title;
            lbTitle.Text = m_title;
            imgTitle.Image = PSImages.cImageManager.GetTitleImage(imgIndex);
            edURL.Text = URL;
        }

        private void edURL_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry, and on click below, leaves the whole address ready to copy.
            edURL.SelectAll();
        }

        private void btCopy_Click(object sender, EventArgs e)
        {

            // Copies the full text, whatever part of it is selected.
            ZenleVo.Clipboard.SetClipboardData(edURL.Text);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void edURL_Click(object sender, EventArgs e)
        {
            edURL.SelectAll();
        }
    }

}

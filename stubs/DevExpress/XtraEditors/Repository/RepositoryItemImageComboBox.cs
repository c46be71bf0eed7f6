// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress WinForms suite, not
// served here): a drop-down list whose entries may show a picture from SmallImages.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public bool AutoHeight { get; set; } = true;
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public ContentAlignment PictureAlignment { get; set; }
        public ImageList SmallImages { get; set; }
    }
}

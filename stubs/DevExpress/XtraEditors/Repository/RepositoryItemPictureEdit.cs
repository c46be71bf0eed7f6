// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (DevExpress WinForms
// suite, not served here): the settings of a picture shown in a grid cell.
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public PictureStoreMode PictureStoreMode { get; set; }
    }
}

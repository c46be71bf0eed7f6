// Stand-in for DevExpress.XtraEditors.Controls.PictureStoreMode (DevExpress WinForms suite, not
// served here): how a picture edit keeps its picture.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode { Default, Image, ByteArray }
}

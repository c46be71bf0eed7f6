// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (DevExpress WinForms suite, not served
// here): how a check edit looks; Radio makes it one of a group.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio, Style1, Style2, UserDefined }

    public enum PictureStoreMode { Default, Image, ByteArray }
}

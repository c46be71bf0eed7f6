// Stand-in for DevExpress.Utils.DxImageUri (DevExpress WinForms suite, not served here): the name
// of an image in the suite's image gallery.
namespace DevExpress.Utils
{
    public class DxImageUri
    {
        public string Uri { get; set; }
    }
}

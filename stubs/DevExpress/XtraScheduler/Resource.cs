// Stand-in for DevExpress.XtraScheduler.Resource (DevExpress WinForms suite, not served here): a
// column of the diary (a staff member or a room), with its caption, colour and visibility.
using System.Drawing;

namespace DevExpress.XtraScheduler
{
    public class Resource
    {
        public Resource() { }
        public Resource(object id, string caption) { Id = id; Caption = caption; }

        public object Id { get; set; }
        public string Caption { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public object ParentId { get; set; }
        public bool Visible { get; set; } = true;
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
        internal object SourceObject;
        public object GetSourceObject(ISchedulerStorage storage) { return SourceObject; }
    }

    public static class ResourceEmpty
    {
        public static readonly Resource Resource = new Resource(null, "");
        public static readonly object Id = null;
    }
}

// Stand-in for DevExpress.Utils.DragDrop.DragDropData (DevExpress WinForms suite, not served here):
// what a control's drag carries (rows, a column, nodes).
namespace DevExpress.Utils.DragDrop
{
    public class DragDropData
    {
        public DragDropData(object data) { Data = data; }
        public object Data { get; }
    }
}

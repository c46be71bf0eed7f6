// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar (DevExpress WinForms
// suite, not served here): a bar item's zoom editor, a WinForms TrackBar over the zoom factor in
// percent (10 to 500); the value handed on is the factor (1 = 100%).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItem, ISupportInitialize
    {
        public bool ShowValueToolTip { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override Control CreateEditorControl()
        {
            return new TrackBar { Minimum = 10, Maximum = 500, Value = 100, TickStyle = TickStyle.None, Width = 120 };
        }

        internal override void SetEditorValue(Control editor, object value)
        {
            var bar = (TrackBar)editor;
            int percent = value == null ? 100 : (int)Math.Round(Convert.ToSingle(value) * 100);
            bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, percent));
        }

        internal override void EditorValueChanged(Control editor, Action<object> setValue)
        {
            var bar = (TrackBar)editor;
            bar.ValueChanged += (s, e) => { setValue(bar.Value / 100f); OnEditValueChanged(editor); };
        }
    }
}

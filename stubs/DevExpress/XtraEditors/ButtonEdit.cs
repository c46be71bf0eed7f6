// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress WinForms suite, not served here):
// a text edit with buttons; PerformClick raises ButtonClick (its own and its Properties') for one of them.
// Each visible button of Properties.Buttons shows as a small button at the edit's right (its Caption, else
// "..."), which a click presses. A value set from code (EditValue) is kept as it is while its text stands.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        private readonly List<Button> m_shownButtons = new List<Button>();
        private object m_value;

        /// <summary>A value set from code (a record's id...) shows as its text and is given back while that text stands.</summary>
        public new object EditValue
        {
            get { return m_value != null && Text == m_value.ToString() ? m_value : base.EditValue; }
            set { m_value = value; base.EditValue = value; }
        }

        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.OnButtonClick(this, e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            ShowButtons();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowButtons();
        }

        /// <summary>Makes the shown buttons match the visible ones of Properties.Buttons.</summary>
        private void ShowButtons()
        {
            List<EditorButton> visible = Properties.Buttons.Where(b => b.Visible).ToList();
            if (visible.SequenceEqual(m_shownButtons.Select(b => (EditorButton)b.Tag)))
                return;
            foreach (Button b in m_shownButtons)
            {
                Controls.Remove(b);
                b.Dispose();
            }
            m_shownButtons.Clear();
            foreach (EditorButton eb in visible)
            {
                var b = new Button { Tag = eb, Text = eb.Caption ?? "...", Dock = DockStyle.Right, Width = 24, TabStop = false, Cursor = Cursors.Default };
                b.Click += (s, a) => PerformClick((EditorButton)((Control)s).Tag);
                b.Layout += (s, a) => eb.Bounds = b.Bounds;
                m_shownButtons.Add(b);
            }
            // Added once the list is whole: adding lays the edit out again, which comes back here.
            foreach (Button b in m_shownButtons)
                Controls.Add(b);
        }
    }
}

// Stand-in for DevExpress.XtraVerticalGrid.VGridControl (DevExpress WinForms suite, not served
// here): a vertical grid, one line a row: category rows as headings, editor rows as a caption
// (RowHeaderWidth wide) and the editor that the row's RowEdit makes, holding the row's value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace DevExpress.XtraVerticalGrid
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }

    public class VGridAppearances
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class VGridOptionsView
    {
        public int FixedLineWidth { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
    }

    public class VGridRepositoryItems : System.Collections.Generic.List<RepositoryItem>
    {
    }

    public class VGridControl : Panel, ISupportInitialize
    {
        private bool m_updating;
        private BaseRow m_focusedRow;

        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event EventHandler HiddenEditor;
        public event DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler CellValueChanged;
        /// <summary>Raised as a row's header is painted.</summary>
        public event DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler CustomDrawRowHeaderCell;
        /// <summary>Raised as a row's editor is entered; cancelling it keeps the value from being edited.</summary>
        public event CancelEventHandler ShowingEditor;
        /// <summary>Raised for each editor row as it is laid out: its value cell takes the colours set.</summary>
        public event DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventHandler RecordCellStyle;

        public VGridControl()
        {
            AutoScroll = true;
            Rows = new VGridRows(null) { Grid = this };
        }

        public VGridRows Rows { get; }
        public VGridRepositoryItems RepositoryItems { get; } = new VGridRepositoryItems();
        public VGridAppearances Appearance { get; } = new VGridAppearances();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle { get; set; }
        public int RowHeaderWidth { get; set; } = 150;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int RecordWidth { get; set; } = 100;
        /// <summary>The data the rows are bound to (the rows here hold their own values).</summary>
        public object DataSource { get; set; }

        /// <summary>The index of the first row shown; 0 scrolls to the top.</summary>
        public int TopVisibleRowIndex
        {
            // Always 0 in this stub, and a set scrolls only when the value is 0; in DevExpress the
            // property follows and sets any top row.
            get { return 0; }
            set { if (value == 0) AutoScrollPosition = Point.Empty; }
        }

        public BaseRow FocusedRow
        {
            get { return m_focusedRow; }
            // Only stores the row in this stub; in DevExpress setting it also moves focus to that
            // row.
            set { m_focusedRow = value; }
        }

        public void BeginInit() { m_updating = true; }
        public void EndInit() { m_updating = false; RowsChanged(); }

        /// <summary>
        /// Empty in this stub; in DevExpress it opens the focused cell's editor.
        /// </summary>
        public void ShowEditor() { }

        public void HideEditor()
        {
            FindForm()?.Validate();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public VGridHitInfo CalcHitInfo(Point pt)
        {
            var info = new VGridHitInfo();
            Control c = GetChildAtPoint(pt);
            if (c != null && c.Tag is BaseRow row)
            {
                info.Row = row;
                info.HitInfoType = c is Label ? HitInfoTypeEnum.HeaderCell : HitInfoTypeEnum.ValueCell;
            }
            return info;
        }

        /// <summary>Lays the rows out again after a change of rows or values.</summary>
        internal void RowsChanged()
        {
            if (m_updating) return;
            m_updating = true;
            SuspendLayout();
            Controls.Clear();
            int y = 0;
            foreach (BaseRow row in Rows)
                y = AddRow(row, y);
            ResumeLayout();
            m_updating = false;
        }

        private int AddRow(BaseRow row, int y)
        {
            if (!row.Visible) return y;
            if (row is CategoryRow)
            {
                var head = new Label { Text = row.Properties.Caption, Tag = row, Location = new Point(0, y), Width = Math.Max(ClientSize.Width, RowHeaderWidth * 2), Height = 22, Font = Appearance.Category.Font ?? Font };
                if (Appearance.Category.Options.UseBackColor) head.BackColor = Appearance.Category.BackColor;
                if (Appearance.Category.Options.UseForeColor) head.ForeColor = Appearance.Category.ForeColor;
                Controls.Add(head);
                y += head.Height;
            }
            else
            {
                var caption = new Label { Text = row.Properties.Caption, Tag = row, Location = new Point(0, y), Width = RowHeaderWidth, Height = 22 };
                caption.Paint += (s, e) => CustomDrawRowHeaderCell?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventArgs(row, e.Graphics, caption.ClientRectangle));
                Controls.Add(caption);
                RepositoryItem edit = row.Properties.RowEdit ?? new RepositoryItemTextEdit();
                Control editor = edit.CreateEditor();
                editor.Tag = row;
                editor.Location = new Point(RowHeaderWidth, y);
                editor.Width = Math.Max(100, ClientSize.Width - RowHeaderWidth - 4);
                editor.Enabled = !row.Properties.ReadOnly;
                var style = new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs(row, new AppearanceObject());
                RecordCellStyle?.Invoke(this, style);
                if (style.Appearance.BackColor != Color.Empty) editor.BackColor = style.Appearance.BackColor;
                editor.Enter += (s, e) =>
                {
                    var showing = new CancelEventArgs();
                    ShowingEditor?.Invoke(this, showing);
                    if (showing.Cancel) SelectNextControl(editor, true, true, true, true);
                };
                edit.SetEditorValue(editor, row.Properties.Value);
                edit.EditorValueChanged(editor, v => SetValue(row, v));
                editor.Enter += (s, e) => m_focusedRow = row;
                Controls.Add(editor);
                y += Math.Max(22, editor.Height);
            }
            foreach (BaseRow child in row.ChildRows)
                y = AddRow(child, y);
            return y;
        }

        /// <summary>Runs after an edited value went into its row: raises CellValueChanged.</summary>
        protected virtual void OnRowValueChanged(BaseRow row, object value) { CellValueChanged?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs(row, value)); }

        /// <summary>Takes an edited value into its row without laying the rows out again; empty text is no value.</summary>
        private void SetValue(BaseRow row, object value)
        {
            if (value is string s && s == "") value = null;
            m_updating = true;
            try { row.Properties.Value = value; OnRowValueChanged(row, value); }
            catch (Exception ex)
            {
                var e = new InvalidValueExceptionEventArgs(ex.Message, value);
                InvalidValueException?.Invoke(this, e);
            }
            finally { m_updating = false; }
        }
    }
}

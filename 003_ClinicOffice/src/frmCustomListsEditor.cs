/*
 * A master-detail editor for custom lists: grid1 shows List_Form rows from tbl1, and grid2 shows
 * the List_Choice rows of the list focused in grid1, loaded into tbl2. Row edits and deletions
 * raise the DataTable events, which mark m_changesMade and commit through SaveChanges. SaveChanges
 * takes its DbTable from the grid's Tag and wraps the commit in a table-cache open and close.
 * RowChanged saves only once m_initialized is true, and m_ignoreSaveChanges stops all saving once
 * the form has closed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.Common;
using System.Data;
using System.Collections.Generic;
using JalveLor.DBSchema;
using ClinicOffice.ReportForms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace ClinicOffice
{
    public partial class frmCustomListsEditor : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private GridControl grid1;
        private GridView view1;
        private GridControl grid2;
        private GridView view2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miNewRecord;
        private ToolStripMenuItem miDeleteRecord;
        private Label label1;
        private Label label2;
        private Panel panel1;
        private SimpleButton btClose;
        private GridView gridView1;
        private DraraTix.CaptionBar captionBar1;
        private DbDataAdapter adap1;
        private DbDataAdapter adap2;
        private DataTable tbl1;
        private DataTable tbl2;

        bool m_ignoreSaveChanges = false;
        bool m_initialized = false;
        bool m_changesMade = false;

        public bool ChangesMade { get { return m_changesMade; } }

        public frmCustomListsEditor()
        {
            InitializeComponent();

            this.Text = ag.GetForm(FormIDs.Form_9200);
            language.localizeform(this);
        }

        /// <summary>
        /// Unboxes the focused row's IDU. Call it only when a real row is focused, because with no
        /// row the value is null and the cast throws.
        /// </summary>
        long GetFormList_ID()
        {
            return (long)view1.GetFocusedRowCellValue("IDU");
        }

        void RefreshChild()
        {
            // A negative handle means no data row is focused, so the choices grid is made
            // read-only instead of being reloaded.
            if (view1.FocusedRowHandle < 0)
            {
                view2.CloseEditor();
                view2.OptionsBehavior.Editable = false;
            }
            else
            {
                // The list id is a long concatenated into the SQL, and choices are sorted by text.
                show_data(grid2, "Select * From List_Choice Where FormList_ID = " + GetFormList_ID() + " Order By OptionText");
                view2.OptionsBehavior.Editable = true;
            }
        }

        void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            switch (e.Button.ButtonType)
            {
                case NavigatorButtonType.Append:
                    // Posts the cell being edited before the navigator appends, so that value is
                    // validated and stored in the current row first.
                    view2.PostEditor();
                    break;
            }
        }

        void view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // IDA values can never be entered here. OptionText must be non-empty: null or "" is
            // rejected, while "Yes" passes.
            if (((GridView)sender).FocusedColumn.FieldName == "IDA")
            {
                e.Valid = false;
                e.ErrorText = language.GetText(Strings.str_notavailablefromthisscreen);
            }
            else if (((GridView)sender).FocusedColumn.FieldName == "OptionText")
            {
                e.Valid = e.Value == null ? false : e.Value.ToString().Length != 0;
                if (!e.Valid) e.ErrorText = language.GetText(Strings.str_explainrequired);
            }

            // Runs whether or not the value passed validation.
            m_changesMade = true;
        }

        void tbl_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Deleting a list only clears the choices held locally. Deleting a choice commits
            // grid2 at once.
            if (e.Row.RowState == DataRowState.Deleted)
            {
                view2.CloseEditor();

                if (e.Row.Table == tbl1)
                {
                    tbl2.Clear();
                }
                else
                {
                    SaveChanges(grid2);
                }

                m_changesMade = true;
            }
        }

        void tbl_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Unchanged rows, as after a commit accepts changes, are skipped so the save does not
            // loop.
            if (e.Row.RowState != DataRowState.Unchanged)
            {
                if (e.Row.Table == tbl1)
                {
                    if (m_initialized) SaveChanges(grid1);
                }
                else
                {
                    if (m_initialized) SaveChanges(grid2);
                }

                // Setting IDU on an added row raises RowChanged again, this time with an id
                // present.
                if (e.Row.RowState == DataRowState.Added && e.Row.IsNull("IDU")) e.Row["IDU"] = ag.NewUID();

                m_changesMade = true;
            }
        }

        void view1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshChild();
        }

        void SaveChanges(GridControl grid)
        {
            if (!m_ignoreSaveChanges)
            {
                // The grid's Tag must hold its DbTable, or this cast fails.
                DbTable t = (DbTable)grid.Tag;

                ag.OpenTableCache(t.TableName);

                DataTable dt = grid.DataSource as DataTable;
                if (dt != null) DataUtils.CommitRowChanges(dt.Rows, DbAlias.DbCommon);

                ag.CloseTableCache(t.TableName);

                if (t == DbTables.List_Form)
                {
                    // When the list forms change, enums are re-fetched, and a reported change
                    // makes the user log out to pick it up.
                    if (uf2.ReFetchEnums(this)) StandardAlerts.WarnUserToLogOut(this, MsgBoxAlertIDs.idAlert_Restart);
                }
            }
        }

        void frmCustomFieldListEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set before the refresh so that row events raised while closing do not commit.
            m_ignoreSaveChanges = true;
            UIShell.ExecRefresh(this, null);
        }

        void miNewRecord_Click(object sender, EventArgs e)
        {
            view1.AddNewRow();
        }

        void miDeleteRecord_Click(object sender, EventArgs e)
        {
            // Deleting the focused list raises RowDeleted on tbl1, which clears the choices.
            view1.DeleteRow(view1.FocusedRowHandle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.label1 = new Label();
            this.label2 = new Label();
            this.grid1 = new GridControl();
            this.view1 = new GridView();
            this.gridView1 = new GridView();
            this.grid2 = new GridControl();
            this.view2 = new GridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.miNewRecord = new ToolStripMenuItem();
            this.miDeleteRecord = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.btClose = new SimpleButton();
            this.tbl1 = new DataTable();
            this.tbl2 = new DataTable();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(640, 40);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 16);
            this.label1.Text = "Lists";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(326, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 16);
            this.label2.Text = "Choices";
            // 
            // grid1
            // 
            this.grid1.ContextMenuStrip = this.contextMenuStrip1;
            this.grid1.DataSource = this.tbl1;
            this.grid1.Location = new System.Drawing.Point(12, 68);
            this.grid1.MainView = this.view1;
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(300, 330);
            this.grid1.ViewCollection.AddRange(new BaseView[] { this.view1, this.gridView1 });
            // 
            // view1
            // 
            this.view1.GridControl = this.grid1;
            this.view1.Name = "view1";
            this.view1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.view1_FocusedRowChanged);
            this.view1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.view_ValidatingEditor);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grid1;
            this.gridView1.Name = "gridView1";
            // 
            // grid2
            // 
            this.grid2.DataSource = this.tbl2;
            this.grid2.EmbeddedNavigator.ButtonClick += new NavigatorButtonClickEventHandler(this.EmbeddedNavigator_ButtonClick);
            this.grid2.Location = new System.Drawing.Point(326, 68);
            this.grid2.MainView = this.view2;
            this.grid2.Name = "grid2";
            this.grid2.Size = new System.Drawing.Size(300, 330);
            this.grid2.UseEmbeddedNavigator = true;
            this.grid2.ViewCollection.AddRange(new BaseView[] { this.view2 });
            // 
            // view2
            // 
            this.view2.GridControl = this.grid2;
            this.view2.Name = "view2";
            this.view2.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.view_ValidatingEditor);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.miNewRecord, this.miDeleteRecord });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // miNewRecord
            // 
            this.miNewRecord.Name = "miNewRecord";
            this.miNewRecord.Text = "New Record";
            this.miNewRecord.Click += new EventHandler(this.miNewRecord_Click);
            // 
            // miDeleteRecord
            // 
            this.miDeleteRecord.Name = "miDeleteRecord";
            this.miDeleteRecord.Text = "Delete Record";
            this.miDeleteRecord.Click += new EventHandler(this.miDeleteRecord_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 44);
            // 
            // btClose
            // 
            this.btClose.DialogResult = DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(551, 10);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "Close";
            // 
            // tbl1
            // 
            this.tbl1.TableName = "List_Form";
            this.tbl1.RowChanged += new DataRowChangeEventHandler(this.tbl_RowChanged);
            this.tbl1.RowDeleted += new DataRowChangeEventHandler(this.tbl_RowDeleted);
            // 
            // tbl2
            // 
            this.tbl2.TableName = "List_Choice";
            this.tbl2.RowChanged += new DataRowChangeEventHandler(this.tbl_RowChanged);
            this.tbl2.RowDeleted += new DataRowChangeEventHandler(this.tbl_RowDeleted);
            // 
            // frmCustomListsEditor
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(640, 450);
            this.Controls.Add(this.grid2);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmCustomListsEditor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosed += new FormClosedEventHandler(this.frmCustomFieldListEditor_FormClosed);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

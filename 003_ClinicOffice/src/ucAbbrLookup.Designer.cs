using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class ucAbbrLookup
    {
        /// <summary>The program's document (PSCommon.DOC): its preferences, notice, web services and helpers.</summary>
        private PSCommon.DOC DOC { get { return PSCommon.DOC.Current; } }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_searchTimer = new System.Windows.Forms.Timer(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.edSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.btExpand = new DevExpress.XtraEditors.SimpleButton();
            this.btCollapse = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBackground = new DevExpress.XtraEditors.PanelControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.col_name = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.col_expanded = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lbEditAbbreviations = new DraraTix.HyperlinkLabel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // m_searchTimer: the search runs once typing pauses
            // 
            this.m_searchTimer.Interval = 400;
            this.m_searchTimer.Tick += new System.EventHandler(this.m_searchTimer_Tick);
            // 
            // panelControl1: the search box and the expand / collapse buttons
            // 
            this.edSearch.Location = new System.Drawing.Point(6, 6);
            this.edSearch.Size = new System.Drawing.Size(200, 20);
            this.edSearch.Name = "edSearch";
            this.edSearch.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.edSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edSearch_KeyDown);
            this.edSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edSearch_KeyUp);
            this.edSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edSearch_ButtonClick);
            this.btExpand.Location = new System.Drawing.Point(212, 4);
            this.btExpand.Size = new System.Drawing.Size(70, 24);
            this.btExpand.Name = "btExpand";
            this.btExpand.Text = "Expand";
            this.btExpand.Click += new System.EventHandler(this.btExpand_Click);
            this.btCollapse.Location = new System.Drawing.Point(286, 4);
            this.btCollapse.Size = new System.Drawing.Size(70, 24);
            this.btCollapse.Name = "btCollapse";
            this.btCollapse.Text = "Collapse";
            this.btCollapse.Click += new System.EventHandler(this.btCollapse_Click);
            this.label1.Location = new System.Drawing.Point(362, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Ctrl+Enter inserts";
            this.label1.Visible = false;
            this.panelControl1.Controls.Add(this.edSearch);
            this.panelControl1.Controls.Add(this.btExpand);
            this.panelControl1.Controls.Add(this.btCollapse);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(460, 32);
            // 
            // treeList1: the abbreviations (Name) and what each stands for (Expanded)
            // 
            this.col_name.Caption = "Name";
            this.col_name.FieldName = "Name";
            this.col_name.Name = "col_name";
            this.col_expanded.Caption = "Expanded";
            this.col_expanded.FieldName = "Expanded";
            this.col_expanded.Name = "col_expanded";
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.col_name, this.col_expanded });
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            this.treeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyUp);
            this.treeList1.DoubleClick += new System.EventHandler(this.treeList1_DoubleClick);
            this.pnlBackground.Controls.Add(this.treeList1);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Name = "pnlBackground";
            // 
            // panelControl2: Edit abbreviations, Insert and Close
            // 
            this.lbEditAbbreviations.Location = new System.Drawing.Point(8, 10);
            this.lbEditAbbreviations.Name = "lbEditAbbreviations";
            this.lbEditAbbreviations.Text = "Edit abbreviations...";
            this.lbEditAbbreviations.Visible = false;
            this.lbEditAbbreviations.Click += new System.EventHandler(this.lbEditAbbreviations_Click);
            this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btOK.Location = new System.Drawing.Point(300, 5);
            this.btOK.Size = new System.Drawing.Size(75, 24);
            this.btOK.Name = "btOK";
            this.btOK.Text = "Insert";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.Location = new System.Drawing.Point(380, 5);
            this.btCancel.Size = new System.Drawing.Size(75, 24);
            this.btCancel.Name = "btCancel";
            this.btCancel.Text = "Close";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            this.panelControl2.Controls.Add(this.lbEditAbbreviations);
            this.panelControl2.Controls.Add(this.btOK);
            this.panelControl2.Controls.Add(this.btCancel);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(460, 34);
            // 
            // ucAbbrLookup
            // 
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "ucAbbrLookup";
            this.Size = new System.Drawing.Size(460, 420);
            this.ResumeLayout(false);
        }
    }
}

namespace ClinicOffice
{
    partial class ucWaitingList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWaitingList));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetAsActivePatient = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_apptype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_patient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_staff = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_room = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_duration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_notes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.col_telephone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_worktel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_mobile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.edStaffFilter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDisplayNotes = new DevExpress.XtraEditors.CheckEdit();
            this.cbDisplayTel = new DevExpress.XtraEditors.CheckEdit();
            this.transLinkLabel1 = new DraraTix.HyperlinkLabel();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edStaffFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayTel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.cardView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cardView1});
            this.gridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            this.gridControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragOver);
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
            this.gridControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.toolStripMenuItem1,
            this.miOpen,
            this.miOpenPatient,
            this.miSetAsActivePatient,
            this.toolStripMenuItem3,
            this.miDelete,
            this.toolStripMenuItem2,
            this.miPrint});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miOpenPatient
            // 
            this.miOpenPatient.Name = "miOpenPatient";
            this.miOpenPatient.Click += new System.EventHandler(this.miOpenPatient_Click);
            // 
            // miSetAsActivePatient
            // 
            this.miSetAsActivePatient.Name = "miSetAsActivePatient";
            this.miSetAsActivePatient.Click += new System.EventHandler(this.miSetAsActivePatient_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // cardView1
            // 
            this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_id,
            this.col_apptype,
            this.col_patient,
            this.col_staff,
            this.col_room,
            this.col_duration,
            this.col_notes,
            this.col_telephone,
            this.col_worktel,
            this.col_mobile});
            this.cardView1.GridControl = this.gridControl1;
            this.cardView1.Name = "cardView1";
            this.cardView1.OptionsSelection.MultiSelect = true;
            this.cardView1.CustomDrawCardCaption += new DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventHandler(this.cardView1_CustomDrawCardCaption);
            this.cardView1.CustomDrawCardField += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardField);
            this.cardView1.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldValue);
            this.cardView1.CustomDrawCardFieldCaption += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldCaption);
            this.cardView1.CustomCardCaptionImage += new DevExpress.XtraGrid.Views.Card.CardCaptionImageEventHandler(this.cardView1_CustomCardCaptionImage);
            this.cardView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardView1_KeyDown);
            this.cardView1.DoubleClick += new System.EventHandler(this.cardView1_DoubleClick);
            // 
            // col_id
            // 
            this.col_id.FieldName = "id";
            this.col_id.Name = "col_id";
            // 
            // col_apptype
            // 
            this.col_apptype.FieldName = "apptype";
            this.col_apptype.Name = "col_apptype";
            this.col_apptype.Visible = true;
            this.col_apptype.VisibleIndex = 0;
            // 
            // col_patient
            // 
            this.col_patient.FieldName = "patient";
            this.col_patient.Name = "col_patient";
            this.col_patient.Visible = true;
            this.col_patient.VisibleIndex = 1;
            // 
            // col_staff
            // 
            this.col_staff.FieldName = "staff";
            this.col_staff.Name = "col_staff";
            this.col_staff.Visible = true;
            this.col_staff.VisibleIndex = 2;
            // 
            // col_room
            // 
            this.col_room.FieldName = "room";
            this.col_room.Name = "col_room";
            this.col_room.Visible = true;
            this.col_room.VisibleIndex = 3;
            // 
            // col_duration
            // 
            this.col_duration.FieldName = "duration";
            this.col_duration.Name = "col_duration";
            this.col_duration.Visible = true;
            this.col_duration.VisibleIndex = 4;
            // 
            // col_notes
            // 
            this.col_notes.ColumnEdit = this.repositoryItemMemoEdit1;
            this.col_notes.FieldName = "notes";
            this.col_notes.Name = "col_notes";
            this.col_notes.Visible = true;
            this.col_notes.VisibleIndex = 5;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // col_telephone
            // 
            this.col_telephone.FieldName = "telephone";
            this.col_telephone.Name = "col_telephone";
            // 
            // col_worktel
            // 
            this.col_worktel.FieldName = "worktel";
            this.col_worktel.Name = "col_worktel";
            // 
            // col_mobile
            // 
            this.col_mobile.FieldName = "mobile";
            this.col_mobile.Name = "col_mobile";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbDisplayTel);
            this.panel1.Controls.Add(this.cbDisplayNotes);
            this.panel1.Controls.Add(this.edStaffFilter);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.transLinkLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            this.label1.Name = "label1";
            // 
            // edStaffFilter
            // 
            this.edStaffFilter.Name = "edStaffFilter";
            this.edStaffFilter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.edStaffFilter.EditValueChanged += new System.EventHandler(this.edStaffFilter_EditValueChanged);
            // 
            // cbDisplayNotes
            // 
            this.cbDisplayNotes.Name = "cbDisplayNotes";
            this.cbDisplayNotes.CheckedChanged += new System.EventHandler(this.cbDisplayNotes_CheckedChanged);
            // 
            // cbDisplayTel
            // 
            this.cbDisplayTel.Name = "cbDisplayTel";
            this.cbDisplayTel.CheckedChanged += new System.EventHandler(this.cbDisplayTel_CheckedChanged);
            // 
            // transLinkLabel1
            // 
            this.transLinkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.transLinkLabel1.Name = "transLinkLabel1";
            this.transLinkLabel1.Click += new System.EventHandler(this.lbRefresh_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ucWaitingList
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucWaitingList";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cardView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edStaffFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDisplayTel.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit cbDisplayNotes;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private DevExpress.XtraEditors.ComboBoxEdit edStaffFilter;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_duration;
        private DevExpress.XtraGrid.Columns.GridColumn col_staff;
        private DevExpress.XtraGrid.Columns.GridColumn col_room;
        private DevExpress.XtraGrid.Columns.GridColumn col_notes;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col_apptype;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private DevExpress.XtraGrid.Columns.GridColumn col_patient;
        private System.Windows.Forms.ToolStripMenuItem miOpenPatient;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private DevExpress.XtraEditors.CheckEdit cbDisplayTel;
        private DevExpress.XtraGrid.Columns.GridColumn col_telephone;
        private DevExpress.XtraGrid.Columns.GridColumn col_worktel;
        private DevExpress.XtraGrid.Columns.GridColumn col_mobile;
        private System.Windows.Forms.ToolStripMenuItem miSetAsActivePatient;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.HyperlinkLabel transLinkLabel1;
    }
}

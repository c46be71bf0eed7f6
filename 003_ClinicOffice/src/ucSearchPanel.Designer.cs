namespace ClinicOffice
{
    partial class ucSearchPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraBars.Navigation.TileItemElement tileItemElement1 = new DevExpress.XtraBars.Navigation.TileItemElement();
            System.Windows.Forms.ToolStripMenuItem tsmiPatient;
            System.Windows.Forms.ToolStripMenuItem tsmiContact;
            System.Windows.Forms.ToolStripMenuItem tsmiStaff;
            System.Windows.Forms.ToolStripMenuItem tsmiCompany;
            System.Windows.Forms.ToolStripMenuItem tsmiInvoice;
            System.Windows.Forms.ToolStripMenuItem tsmiPayment;
            System.Windows.Forms.ToolStripMenuItem tsmiCredit;
            System.Windows.Forms.ToolStripMenuItem tsmiRefund;
            System.Windows.Forms.ToolStripMenuItem tsmiPurchase;
            System.Windows.Forms.ToolStripMenuItem tsmiItem;
            System.Windows.Forms.ToolStripMenuItem tsmiTicket;
            System.Windows.Forms.ToolStripMenuItem tsmiAll;
            this.components = new System.ComponentModel.Container();
            this.edSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.lbSearch = new DevExpress.XtraEditors.LabelControl();
            this.tileBar1 = new DevExpress.XtraBars.Navigation.TileBar();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.imgSearching = new System.Windows.Forms.PictureBox();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.cmsSearchType = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsmiPatient = new System.Windows.Forms.ToolStripMenuItem();
            tsmiContact = new System.Windows.Forms.ToolStripMenuItem();
            tsmiStaff = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCompany = new System.Windows.Forms.ToolStripMenuItem();
            tsmiInvoice = new System.Windows.Forms.ToolStripMenuItem();
            tsmiPayment = new System.Windows.Forms.ToolStripMenuItem();
            tsmiCredit = new System.Windows.Forms.ToolStripMenuItem();
            tsmiRefund = new System.Windows.Forms.ToolStripMenuItem();
            tsmiPurchase = new System.Windows.Forms.ToolStripMenuItem();
            tsmiItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiTicket = new System.Windows.Forms.ToolStripMenuItem();
            tsmiAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.edSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearching)).BeginInit();
            this.cmsSearchType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmiPatient
            // 
            tsmiPatient.CheckOnClick = true;
            tsmiPatient.Name = "tsmiPatient";
            tsmiPatient.Size = new System.Drawing.Size(200, 30);
            tsmiPatient.Text = "Patient";
            tsmiPatient.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiContact
            // 
            tsmiContact.CheckOnClick = true;
            tsmiContact.Name = "tsmiContact";
            tsmiContact.Size = new System.Drawing.Size(200, 30);
            tsmiContact.Text = "Contact";
            tsmiContact.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiStaff
            // 
            tsmiStaff.CheckOnClick = true;
            tsmiStaff.Name = "tsmiStaff";
            tsmiStaff.Size = new System.Drawing.Size(200, 30);
            tsmiStaff.Text = "Staff";
            tsmiStaff.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiCompany
            // 
            tsmiCompany.CheckOnClick = true;
            tsmiCompany.Name = "tsmiCompany";
            tsmiCompany.Size = new System.Drawing.Size(200, 30);
            tsmiCompany.Text = "Company";
            tsmiCompany.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiInvoice
            // 
            tsmiInvoice.CheckOnClick = true;
            tsmiInvoice.Name = "tsmiInvoice";
            tsmiInvoice.Size = new System.Drawing.Size(200, 30);
            tsmiInvoice.Text = "Invoice";
            tsmiInvoice.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiPayment
            // 
            tsmiPayment.CheckOnClick = true;
            tsmiPayment.Name = "tsmiPayment";
            tsmiPayment.Size = new System.Drawing.Size(200, 30);
            tsmiPayment.Text = "Reciept";
            tsmiPayment.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiCredit
            // 
            tsmiCredit.CheckOnClick = true;
            tsmiCredit.Name = "tsmiCredit";
            tsmiCredit.Size = new System.Drawing.Size(200, 30);
            tsmiCredit.Text = "Credit";
            tsmiCredit.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiRefund
            // 
            tsmiRefund.CheckOnClick = true;
            tsmiRefund.Name = "tsmiRefund";
            tsmiRefund.Size = new System.Drawing.Size(200, 30);
            tsmiRefund.Text = "Refund";
            tsmiRefund.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiPurchase
            // 
            tsmiPurchase.CheckOnClick = true;
            tsmiPurchase.Name = "tsmiPurchase";
            tsmiPurchase.Size = new System.Drawing.Size(200, 30);
            tsmiPurchase.Text = "Purchase";
            tsmiPurchase.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiItem
            // 
            tsmiItem.CheckOnClick = true;
            tsmiItem.Name = "tsmiItem";
            tsmiItem.Size = new System.Drawing.Size(200, 30);
            tsmiItem.Text = "Item";
            tsmiItem.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiTicket
            // 
            tsmiTicket.CheckOnClick = true;
            tsmiTicket.Name = "tsmiTicket";
            tsmiTicket.Size = new System.Drawing.Size(200, 30);
            tsmiTicket.Text = "Ticket";
            tsmiTicket.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // tsmiAll
            // 
            tsmiAll.CheckOnClick = true;
            tsmiAll.Name = "tsmiAll";
            tsmiAll.Size = new System.Drawing.Size(200, 30);
            tsmiAll.Text = "Search All";
            tsmiAll.Click += new System.EventHandler(this.OnSearchTypeClick);
            // 
            // edSearch
            // 
            this.edSearch.Location = new System.Drawing.Point(94, 6);
            this.edSearch.Name = "edSearch";
            this.edSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.edSearch.Size = new System.Drawing.Size(613, 30);
            this.edSearch.TabIndex = 1;
            this.edSearch.EditValueChanged += new System.EventHandler(this.edSearch_EditValueChanged);
            this.edSearch.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edSearch_Properties_ButtonClick);
            this.edSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edSearch_KeyUp);
            // 
            // lbSearch
            // 
            this.lbSearch.Location = new System.Drawing.Point(3, 11);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(45, 20);
            this.lbSearch.TabIndex = 2;
            this.lbSearch.Text = "Search:";
            // 
            // imgSearching
            // 
            this.imgSearching.Location = new System.Drawing.Point(60, 9);
            this.imgSearching.Name = "imgSearching";
            this.imgSearching.Size = new System.Drawing.Size(22, 22);
            this.imgSearching.TabIndex = 3;
            this.imgSearching.TabStop = false;
            this.imgSearching.Visible = false;
            // 
            // tileBar1
            // 
            this.tileBar1.AllowDragTileGroups = false;
            this.tileBar1.AllowDrag = false;
            this.tileBar1.AllowDrop = false;
            this.tileBar1.AllowGlyphSkinning = true;
            this.tileBar1.AllowItemHover = false;
            this.tileBar1.AllowSelectedItem = false;
            this.tileBar1.AllowSwipeScrolling = true;
            this.tileBar1.AppearanceGroupText.ForeColor = System.Drawing.Color.White;
            this.tileBar1.AppearanceGroupText.Options.UseForeColor = true;
            tileItemElement1.Appearance.Normal.ForeColor = System.Drawing.Color.White;
            tileItemElement1.Appearance.Normal.Options.UseForeColor = true;
            tileItemElement1.Name = "itemText";
            this.tileBar1.Elements.Add(tileItemElement1);
            this.tileBar1.Location = new System.Drawing.Point(0, 40);
            this.tileBar1.MaximumSize = new System.Drawing.Size(725, 0);
            this.tileBar1.MinimumSize = new System.Drawing.Size(725, 500);
            this.tileBar1.Name = "tileBar1";
            this.tileBar1.OptionsDragAndDrop.DragControlDraw = DevExpress.XtraEditors.TileItemDragControlDraw.Border;
            this.tileBar1.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtons;
            this.tileBar1.SelectionUnit = DevExpress.XtraEditors.TileItemSelectionUnit.Item;
            this.tileBar1.ShowGroupText = false;
            this.tileBar1.ShowScrollButtons = true;
            this.tileBar1.Size = new System.Drawing.Size(725, 601);
            this.tileBar1.ItemClick += new DevExpress.XtraEditors.TileItemEventHandler(this.tileBar1_ItemClick);
            // 
            // panelControl1
            // 
            this.panelControl1.AllowDrop = true;
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.edSearch);
            this.panelControl1.Controls.Add(this.lbSearch);
            this.panelControl1.Controls.Add(this.imgSearching);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelControl1.Size = new System.Drawing.Size(725, 38);
            this.panelControl1.TabIndex = 5;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // cmsSearchType
            // 
            this.cmsSearchType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiPatient,
            tsmiContact,
            tsmiStaff,
            tsmiCompany,
            tsmiInvoice,
            tsmiPayment,
            tsmiCredit,
            tsmiRefund,
            tsmiPurchase,
            tsmiItem,
            tsmiTicket,
            tsmiAll});
            this.cmsSearchType.ShowImageMargin = false;
            this.cmsSearchType.Name = "cmsSearchType";
            this.cmsSearchType.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.cmsSearchType.ShowCheckMargin = true;
            this.cmsSearchType.ShowImageMargin = false;
            this.cmsSearchType.Size = new System.Drawing.Size(210, 30);
            // 
            // ucSearch
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;;
            this.Controls.Add(this.tileBar1);
            this.Controls.Add(this.panelControl1);
            this.Name = "ucSearch";
            ((System.ComponentModel.ISupportInitialize)(this.edSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSearching)).EndInit();
            this.cmsSearchType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.ButtonEdit edSearch;
        private DevExpress.XtraEditors.LabelControl lbSearch;
        private DevExpress.XtraBars.Navigation.TileBar tileBar1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.PictureBox imgSearching;
        private System.Windows.Forms.ContextMenuStrip cmsSearchType;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}

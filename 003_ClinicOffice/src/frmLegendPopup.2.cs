/*
 * Shows a borderless popup that lists links built from a DataTable, one LinkLabelControl per row.
 * The popup appears without taking focus from the window beneath it, and an overload lets the
 * caller hook a click handler onto every link.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo.Forms;
using DraraTix.LinkLabelControl;


namespace ClinicOffice
{
    public class frmLegendPopup : XtraForm
    {
        #region Controls

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public frmLegendPopup()
        {
            InitializeComponent();
        }

        #endregion

        #region Desructor

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Name = "frmLegendPopup";
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Returning true lets the popup show without taking activation, so typing continues in the
        /// window below.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Call this to add and display a list of links in the popup
        /// </summary>
        /// <param name="tbl"></param>
        public void SetupFromDataTable(DataTable tbl)
        {
            LinkLabelControl linkLabel1;

            // Each row needs an int id in column 0, which the cast unboxes, and display text in
            // column 1. Rows sit 20 pixels apart from a top of 10, so row 3 is at 70, and each
            // label ends up 274 wide. Labels are added to whatever the form already holds.
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                linkLabel1 = new LinkLabelControl();
                linkLabel1.Cursor = DevExpress.Utils.CursorHelper.GetDefaultCursor();
                linkLabel1.Left = 8;
                linkLabel1.Top = 10 + (i * 20);
                linkLabel1.Width = 294;
                linkLabel1.Text = tbl.Rows[i][1].ToString();
                linkLabel1.IDLink = (int)tbl.Rows[i][0];
                linkLabel1.Appearance.ForeColor = Color.LightBlue; 
                linkLabel1.Appearance.Options.UseForeColor = true;
                linkLabel1.Width = linkLabel1.Width - 20;            // make room for the arrow return symbol 
                this.Controls.Add(linkLabel1);
            }

            // Repaints immediately so the new labels show even though the popup is not active.
            this.Refresh();
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Call this to add and display a list of links in the popup
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="OnLabelClick"></param>
        public void SetupFromDataTable(DataTable tbl, LinkLabelControl.del_OnLinkClicked OnLabelClick)
        {
            LinkLabelControl linkLabel1;

            // Uses the same layout as the other overload, with OnLabelClick subscribed to each
            // label's OnLinkClicked before the label is added.
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                linkLabel1 = new LinkLabelControl();

                // add event handler
                linkLabel1.OnLinkClicked += OnLabelClick;

                linkLabel1.Cursor = DevExpress.Utils.CursorHelper.GetDefaultCursor();
                linkLabel1.Left = 8;
                linkLabel1.Top = 10 + (i * 20);
                linkLabel1.Width = 294;
                linkLabel1.Text = tbl.Rows[i][1].ToString();
                linkLabel1.IDLink = (int)tbl.Rows[i][0];
                linkLabel1.Appearance.ForeColor = Color.LightBlue; 
                linkLabel1.Appearance.Options.UseForeColor = true;
                linkLabel1.Width = linkLabel1.Width - 20;            // make room for the arrow return symbol 
                this.Controls.Add(linkLabel1);
            }

            this.Refresh();
        }

        #endregion

    }
    
}

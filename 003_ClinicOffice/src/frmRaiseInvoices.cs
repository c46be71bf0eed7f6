using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CO_DB;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenleVo;
using PSTaskDialog;
using CO_Plugin;

namespace ClinicOffice
{
    /// <summary>
    /// internal, so this form is only reachable from within its own assembly.
    /// </summary>
    internal class frmRaiseInvoices : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private Panel panel1;
        private SimpleButton btClose;
        private Panel pnlOptions;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miRefresh;
        private ToolStripMenuItem miTickAll;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn col_id;
        private GridColumn col_invto_per_id;
        private GridColumn col_itemcode;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private SimpleButton btRaise;
        private SimpleButton btRefresh;
        private GridColumn col_description;
        private ComboBoxEdit cbGrouping;
        private Label label2;
        private SimpleButton btPrint;
        private ToolStripMenuItem miEditCharge;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miPrintScreen;
        private CheckEdit rbAllClinics;
        private DraraTix.CaptionBar captionBar1;
        private GridColumn col_account;
        private GridColumn col_patient;
        private GridColumn col_qty;
        private GridColumn col_net;
        private GridColumn col_tax;
        private GridColumn col_total;
        private GridColumn col_unitcost;
        private GridColumn col_taxpercent;
        private CheckEdit rbActiveClinic;
        private Label lbClinics;
        private GridColumn col_raise;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem miTickFor;
        private ToolStripMenuItem miUntickAll;
        private CheckEdit cbShowNotes;
        private GridColumn col_datetime;
        private LinkLabel lbMoreOptions;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private CheckEdit cbStaffName;
        private CheckEdit cbAppDetails;
        private Label label1;
        private CheckEdit cbPatientName;
        private CheckEdit cbPatientInsRef;
        private CheckEdit cbCustom1;
        private CheckEdit cbCustom2;
        private Label label3;
        private LinkLabel lbDefineCustom1;
        private LinkLabel lbDefineCustom2;
        private Label label4;
        private ComboBoxEdit edInvoiceTemplate;
        private CheckEdit cbPrintInvoice;
        private GridColumn col_patient_per_id;
        private MyPerLookupEdit edAccount;
        private Label label10;
        private Panel panel2;
        private Panel panel3;
        private LinkLabel lbTickAll;
        private Label lbActiveClinic;
        private LinkLabel lbUntickAll;
        private Label label5;
        private GridColumn col_yearmonth;
        private ToolStripMenuItem miTickSelected;
        private ToolStripMenuItem miUntickSelected;
        private ToolStripSeparator toolStripMenuItem3;

        DataTable m_tblCharges;
        bool m_initialized;
        bool m_modified;
        DraraTix.GridControlState m_gridHelper;

        List<long> m_invTemplateIDs;
        string m_customInvLine1;
        string m_customInvLine2;

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        public bool Modified
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Nullable, so null is a valid value as well as a person id.
        /// </summary>
        public long? PerID
        {
            get
            {
                return null;
            }
            set
            {
            }
        }


        public frmRaiseInvoices()
        {
            
        }

        private void frmRaiseInvoices_Shown(object sender, EventArgs e)
        {
        }

        private void frmStockManager_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// A non-nullable long, so this property cannot use null to mean that no template is
        /// selected.
        /// </summary>
        private long SelInvoiceTemplateID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        private void RefreshData()
        {
        }

        private void UpdateGrouping()
        {
        }


        private void DoRaiseInvoices()
        {
        }

        private string[] BuildInvLineDesc(DataRow charge_row)
        {
            return null;
        }

        /// <summary>
        /// per_id is always required. patient_per_id, staff_id and app_id may each be null.
        /// </summary>
        private string GetCustomInvLineInfo(string custom_def, long per_id, long? patient_per_id, long? staff_id, long? app_id)
        {
            return null;
        }


        /// <summary>
        /// Returns decimal, so money totals avoid the binary rounding of double.
        /// </summary>
        private decimal UpdateInvoiceTotals(long inv_id)
        {
            return 0;
        }

        private void UpdateInvoiceFromApp(long inv_id)
        {
        }

        private void rbAllClinics_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void miEditCharge_Click(object sender, EventArgs e)
        {
        }

        private void cbGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting e.Cancel to true on the CancelEventArgs stops the context menu from opening.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void lbMoreOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This overload matches the EventHandler signature, so it can be wired directly to control
        /// events. The parameterless overload serves direct calls.
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
        }

        private void UpdateControls()
        {
        }

        private void lbDefineCustom1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lbDefineCustom2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btRaise_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// per_id is nullable, so this handler receives null as well as an account id.
        /// </summary>
        private void edAccount_OnPerChanged(object sender, long? per_id)
        {
        }

        private void cbShowNotes_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs each time a footer cell is painted, so it is called on every repaint of the grid
        /// footer.
        /// </summary>
        private void gridView1_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
        }

        private void lbTickAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lbUntickAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void miTickAll_Click(object sender, EventArgs e)
        {
        }

        private void miTickNone_Click(object sender, EventArgs e)
        {
        }

        private void miTickFor_Click(object sender, EventArgs e)
        {
        }

        private void miTickSelected_Click(object sender, EventArgs e)
        {
        }

        private void miUntickSelected_Click(object sender, EventArgs e)
        {
        }
    }
}

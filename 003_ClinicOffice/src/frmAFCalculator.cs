using CO_DB;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DraraTix;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The form for working out associate fees over a chosen date range and set of fee rules.
    /// </summary>
    public class frmAFCalculator : XtraForm
    {
        private DataTable m_tblResults;
        private Font m_boldFont;

        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn col_staff_id;
        private GridColumn col_staffname;
        private GridColumn col_afrule_id;
        private GridColumn col_afrulename;
        private Panel panel1;
        private SimpleButton btClose;
        private SimpleButton btPrint;
        private CaptionBar captionBar1;
        private GridColumn col_shortdesc;
        private GridColumn col_amount;
        private GridColumn col_inv_id;
        private GridColumn col_pay_id;
        private Panel panel2;
        private LabelControl label1;
        private ButtonEdit edDateRange;
        private SimpleButton btCalc;
        private GridColumn col_item_id;
        private GridColumn col_longdesc;
        private GridColumn col_datetime;
        private CheckEdit cbShowDetail;
        private LabelControl label2;
        private PopupContainerEdit edRules;
        private MyDBCheckedListBox clbRules;
        private PopupContainerControl popupContainerControl1;

        public frmAFCalculator()
        {
            // This must run first. The colour settings and appearance calls below dereference the
            // controls that InitializeComponent creates, and would throw on null fields otherwise.
            InitializeComponent();
             
            //---Colour scheme---
            this.panel1.BackColor = MyGlobals.BackgroundColor;
            this.panel2.BackColor = MyGlobals.BackgroundColor;
            this.label1.BackColor = MyGlobals.BackgroundColor;
            this.label1.ForeColor = MyGlobals.ForegroundColor;
            this.panel2.Padding = MyGlobals.StdBorder;
            this.captionBar1.BackColor = MyGlobals.CaptionColor;

            // The global appearance is applied after the colour scheme. clbRules gets its own
            // call, separate from the one for the form.
            MyGlobals.myAppearance.SetControlAppearance(this);
            MyGlobals.myAppearance.SetControlAppearance(clbRules);
           
        }
        private void frmAFResults_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void btClose_Click(object sender, EventArgs e)
        {
          
           
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
           
        }

        private void edDateRange_ButtonClick(object sender,
            DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
         
        }
        

        private void btCalc_Click(object sender, EventArgs e)
        { 
          
        }

        private void Calc()
        {
       
        }


        /// <summary>
        /// This always returns true, so every fee rule counts as applying to every staff member,
        /// whatever the two ids are. A caller that filters on it will never skip a rule.
        /// </summary>
        private bool RuleAppliesToStaff(long afrule_id, long staff_id)
        {
            return true;
        }

        private void CalcAssocFee(cAfrule afrule, long staff_id, long item_id)
    {
         
     }

        private void CalcFeeForInvRule(cAfrule afrule, long staff_id, long item_id)
        {
           
        }

        private void CalcFeeForCredits(cAfrule afrule, long staff_id, long item_id, string sql_where)
        {
           
        }

        private void CalcFeeForPayRule(cAfrule afrule, long staff_id, long item_id)
        {
    
        }


        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            
            
        }

        private void cbShowDetail_CheckedChanged(object sender, EventArgs e)
        {
         
        }

        private void gridView1_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
        
        }

        private void gridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            
        }

        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
          
        }

        private void clbRules_OnSelChanged(object sender, EventArgs e)
        {
          
        }

        private void clbRules_OnClosePopup(object sender, EventArgs e)
        {
            
        }

        private void edRules_Resize(object sender, EventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose. base.Dispose still
            // runs on every path, including finalization, where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the control and column instances. The constructor relies on panel1, panel2,
        /// label1, captionBar1 and clbRules being non-null once this returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.col_staff_id = new GridColumn();
            this.col_staffname = new GridColumn();
            this.col_afrule_id = new GridColumn();
            this.col_afrulename = new GridColumn();
            this.panel1 = new Panel();
            this.btClose = new SimpleButton();
            this.btPrint = new SimpleButton();
            this.captionBar1 = new CaptionBar();
            this.col_shortdesc = new GridColumn();
            this.col_amount = new GridColumn();
            this.col_inv_id = new GridColumn();
            this.col_pay_id = new GridColumn();
            this.panel2 = new Panel();
            this.label1 = new LabelControl();
            this.edDateRange = new ButtonEdit();
            this.btCalc = new SimpleButton();
            this.col_item_id = new GridColumn();
            this.col_longdesc = new GridColumn();
            this.col_datetime = new GridColumn();
            this.cbShowDetail = new CheckEdit();
            this.label2 = new LabelControl();
            this.edRules = new PopupContainerEdit();
            this.clbRules = new MyDBCheckedListBox();
            this.popupContainerControl1 = new PopupContainerControl();
        }
    }
}

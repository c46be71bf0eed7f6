using System;
using System.Data;
using System.Windows.Forms;
using CO_Plugin;
using ZenleVo;
using CO_DB;
using DevExpress.XtraEditors.Controls;
using DraraTix;
using System.Data.SqlClient;

namespace ClinicOffice
{
    public class frmToastRuleReminder : frmToastBase
    {
        public frmToastRuleReminder( cPcrule aPcrule)
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            // Description and DisableAction are set after InitializeComponent, so the base form
            // receives them once the controls exist.
            Description         = "Toast Rule Reminder";
            // DisableAction holds the enum member's name as text, so renaming rToastRuleReminder
            // changes the stored key.
            DisableAction       = cRegistryBase.ctDblFunctionID.rToastRuleReminder.ToString();         
        }

        private void SnoozeClick( Object Sender, EventArgs e )
        {
        }

        private void lbLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        protected override void Dispose( bool disposing )
        {
            
            // The base class must always run its own disposal, whether or not disposing is true.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
     
        }

        #endregion

    }
}

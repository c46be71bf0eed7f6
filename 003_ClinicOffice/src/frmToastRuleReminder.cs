/*
 * Shows a toast reporting that a cPcrule has run. The rule's name appears as a link, and SetResult
 * fills in the body text. Clicking the link closes the toast and opens that rule in a modal
 * editor, so the rule passed to the constructor serves both uses.
 */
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
        private readonly cPcrule m_pcrule;
        private LinkLabel lbLink;

        public frmToastRuleReminder( cPcrule aPcrule)
        {
            // Must be assigned before InitializeComponent, which reads m_pcrule.name for the link
            // text.
            m_pcrule = aPcrule;
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            Description         = "Toast Rule Reminder";
            DisableAction       = cRegistryBase.ctDblFunctionID.rToastRuleReminder.ToString();         
        }

        private void SnoozeClick( Object Sender, EventArgs e )
        {
        }

        /// <summary>What the rule's run did.</summary>
        public void SetResult(string Result)
        {
            // Description "Check stock" with result "3 done" gives "Check stock\n3 done"; an empty
            // description gives just "3 done".
            LabelText2.Text = (m_pcrule.description == "" ? "" : m_pcrule.description + "\n") + Result;
        }

        /// <summary>The rule's name links to its editor.</summary>
        private void lbLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes the toast first; the using block disposes the editor once ShowDialog returns.
            Close();
            using (var editor = new ObvaNex.frmPCRuleEditor())
            {
                editor.LoadRule(m_pcrule);
                editor.ShowDialog();
            }
        }

        protected override void Dispose( bool disposing )
        {
            
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbLink = new LinkLabel { Dock = DockStyle.Top, Height = 20, Name = "lbLink", Text = m_pcrule.name };
            this.lbLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbLink_LinkClicked);
            this.LabelProgTitle.Text = "Rule reminder";
            this.LabelText1.Text = "The rule has run:";
            this.LabelText1.Height = 18;
            this.Controls.Add(this.lbLink);
            this.Controls.SetChildIndex(this.lbLink, 1);
            this.Size = new System.Drawing.Size(320, 170);
            this.Name = "frmToastRuleReminder";
        }

        #endregion

    }
}

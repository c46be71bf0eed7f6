/*
 * Lets a user type SQL, run it, and see the returned rows in a read-only grid, with options to run
 * as administrator and to allow SQL adjustment. The Execute button and Ctrl+Enter both go through
 * btExecuteSQL_Click, which switches the shared connection to admin mode for that run only. When
 * the form closes, both check boxes are written back to the connection. FileSizeCustomFormatter is
 * a separate formatter that renders numeric values through lib.GetFileSizeShort.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PracticeManager;

namespace ClinicOffice
{
    public partial class frmAdvDBOperation : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit edSQL;
        private System.Windows.Forms.DataGridView dataView1;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btExecuteSQL;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.CheckEdit edCanAdjustSQL;
        private DevExpress.XtraEditors.CheckEdit edAsAdmin;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The program's database connection, shared by the tool screens.
        /// </summary>
        private cConnection cn = cConnection.Default;

        public frmAdvDBOperation()
        {
            InitializeComponent();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.edSQL = new DevExpress.XtraEditors.MemoEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.edAsAdmin = new DevExpress.XtraEditors.CheckEdit();
            this.edCanAdjustSQL = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.dataView1 = new System.Windows.Forms.DataGridView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btExecuteSQL = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.edSQL);
            this.splitContainerControl1.Panel1.Controls.Add(this.panel2);
            this.splitContainerControl1.Panel2.Controls.Add(this.dataView1);
            this.splitContainerControl1.SplitterPosition = 150;
            // 
            // edSQL
            // 
            this.edSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edSQL.Name = "edSQL";
            this.edSQL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edSQL_KeyUp);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.edAsAdmin);
            this.panel2.Controls.Add(this.edCanAdjustSQL);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 28);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 7);
            this.label3.Name = "label3";
            this.label3.Text = "Options:";
            // 
            // edAsAdmin
            // 
            this.edAsAdmin.Location = new System.Drawing.Point(70, 4);
            this.edAsAdmin.Name = "edAsAdmin";
            this.edAsAdmin.Properties.Caption = "As administrator";
            this.edAsAdmin.Size = new System.Drawing.Size(130, 19);
            // 
            // edCanAdjustSQL
            // 
            this.edCanAdjustSQL.Location = new System.Drawing.Point(210, 4);
            this.edCanAdjustSQL.Name = "edCanAdjustSQL";
            this.edCanAdjustSQL.Properties.Caption = "Can adjust SQL";
            this.edCanAdjustSQL.Size = new System.Drawing.Size(130, 19);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(350, 7);
            this.label4.Name = "label4";
            this.label4.Text = "Ctrl+Enter executes the query";
            // 
            // dataView1
            // 
            this.dataView1.AllowUserToAddRows = false;
            this.dataView1.AllowUserToDeleteRows = false;
            this.dataView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataView1.Name = "dataView1";
            this.dataView1.ReadOnly = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btExecuteSQL);
            this.pnlBottom.Controls.Add(this.panel3);
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(8);
            this.pnlBottom.Size = new System.Drawing.Size(600, 42);
            // 
            // btExecuteSQL
            // 
            this.btExecuteSQL.Dock = System.Windows.Forms.DockStyle.Right;
            this.btExecuteSQL.Name = "btExecuteSQL";
            this.btExecuteSQL.Size = new System.Drawing.Size(90, 26);
            this.btExecuteSQL.Text = "Execute";
            this.btExecuteSQL.Click += new System.EventHandler(this.btExecuteSQL_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 26);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(90, 26);
            this.btClose.Text = "Close";
            // 
            // frmAdvDBOperation
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmAdvDBOperation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Database Operation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAdvDBOperation_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        private void frmAdvDBOperation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // save settings
            this.cn.AsAdmin = edAsAdmin.Checked;
            // Both options stay on the shared connection after the form is gone, so other screens
            // using cConnection.Default see them.
            this.cn.AsAdmin_Allowed = edCanAdjustSQL.Checked;
        }

        private void edSQL_KeyUp(object sender, KeyEventArgs e)
        {
            // The Ctrl+Enter shortcut runs the same handler as the Execute button.
            if ((e.KeyCode == Keys.Enter) && e.Control)
            {
                // Null sender and arguments are passed because the handler reads neither.
                btExecuteSQL_Click(null, null);
            }
        }

        private void btExecuteSQL_Click(object sender, EventArgs e)
        {
            if (edAsAdmin.Checked)
                this.cn.AsAdmin = true;
            try
            {
                using (new cCursor())
                {
                    // Clears the columns generated for the previous result, so a query that
                    // returns a different shape does not keep stale columns.
                    dataView1.Columns.Clear();
                    dataView1.DataSource = cn.SelectGrid(edSQL.Text);
                    cn.ShowErrorMessageIfAny(false, this);
                }
            }
            catch (Exception ex)
            {
                // Lets the connection show any error it holds before the exception itself is
                // logged and shown.
                cn.ShowErrorMessageIfAny(false, this);
                LM.AddToLog(ex);
                cTaskDialog.ShowMessageBox(this.Text, "Error", "" + ex + " " + ex.Message, "", eTaskDialogButtons.OK, eSysIcons.Error, eSysIcons.Error);
            }
            finally
            {
                // Runs after success and after failure, so admin mode lasts only for the query run
                // with the box ticked.
                this.cn.AsAdmin = false;
            }
        }
    }

    /// <summary>
    /// Formats file sizes for any formatting call that asks for this provider. GetFormat returns
    /// the same instance whatever type is requested.
    /// </summary>
    class FileSizeCustomFormatter : IFormatProvider, ICustomFormatter
    {
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Only Int64 and decimal are accepted. A decimal is truncated to a long before
            // conversion, so 1536.9 is formatted as 1536.
            if (arg is Int64)
                return lib.GetFileSizeShort((long)arg);
            else if (arg is decimal)
                return lib.GetFileSizeShort((long)(decimal)arg);
            // Any other argument type, including null, throws ArgumentException.
            throw new ArgumentException();
        }

        public object GetFormat(Type formatType)
        {
            return this;
        }
    }
}

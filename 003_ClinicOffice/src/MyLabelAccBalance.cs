/*
 * Shows a person's account balance on a label, finding the person by matching the parent control's
 * text against Person.PerMediID. UpdateLabel looks up the person and balance, then sets the colour
 * and wording. UpdatePanel applies a balance that is already known. Clicks open the balance dialog
 * or a Refresh menu, but only when AllowPerLink is set and a person was found.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using ZenleVo;
using COLib;

namespace ClinicOffice
{
    public partial class MyLabelAccBalance : DevExpress.XtraEditors.LabelControl
    {
        /// <summary>
        /// Null until UpdateLabel finds a matching person; it gates the hand cursor, the dialog and
        /// the context menu.
        /// </summary>
        long? m_per_id;
        decimal m_balance;
        bool m_allowPerLink;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;

        /// <summary>
        /// Setting this neither reloads the balance nor changes the cursor, and the next
        /// UpdateLabel overwrites it.
        /// </summary>
        public long? Per_ID
        {
            get { return m_per_id; }
            set { m_per_id = value; }
        }

        public decimal Balance
        {
            get { return m_balance; }
        }

        public bool AllowPerLink { get => m_allowPerLink; set => m_allowPerLink = value; }

        public MyLabelAccBalance()
        {
            InitializeComponent();
        }

        private void miRefresh_Click(object sender, EventArgs e)
        {
            UpdateLabel();
        }

        void UpdateCursor()
        {
            if (m_allowPerLink && m_per_id != null)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the previous result first, so an empty parent text or no matching person leaves
        /// blank text and a zero balance; when no person matches, BackColor keeps its earlier
        /// value.
        /// </summary>
        public void UpdateLabel()
        {
            m_per_id = null;
            base.Text = "";
            m_balance = 0;
            Ini ini = LogOn.Clinic_Options;
            if (StringUtils.IsEmpty(Parent.Text))
            {
                UpdateCursor();
                return;
            }
            // Single quotes are doubled for the SQL literal, so a parent text of O'Neil is
            // searched as 'O''Neil'.
            m_per_id = LogOn.DB.getInt64("SELECT Per_ID FROM Person WHERE PerMediID='" + Parent.Text.Replace("'", "''") + "'");
            if (m_per_id != null)
            {
                m_balance = LogOn.DB.getDecimal("Select AccBalance from Person where Per_ID=" + m_per_id + "");
                // A zero balance gets the zero colour and no text.
                if (m_balance != 0)
                {
                    this.BackColor = ini.getColor("AccBalance", "DebitColor");
                    base.Text = "Account Balance " + NumberUtils.DoubleToMoneyStr(m_balance);
                }
                else
                {
                    this.BackColor = ini.getColor("AccBalance", "DebitColorZero");
                }
            }
            UpdateCursor();
        }

        /// <summary>Shows the balance given (the editor's record's): coloured and worded as UpdateLabel has it.</summary>
        public void UpdatePanel(decimal Balance)
        {
            m_balance = Balance;
            Ini ini = LogOn.Clinic_Options;
            this.BackColor = ini.getColor("AccBalance", Balance != 0 ? "DebitColor" : "DebitColorZero");
            base.Text = Balance != 0 ? "Account Balance " + NumberUtils.DoubleToMoneyStr(Balance) : "";
        }

        /// <summary>
        /// Neither button does anything unless linking is allowed and a person was resolved; a
        /// right-click places the menu at the click point converted to screen coordinates.
        /// </summary>
        private void LabelAccBalance_MouseClick(object sender, MouseEventArgs e)
        {
            if (!m_allowPerLink) return;
            if (e.Button == MouseButtons.Left)
            {
                if (m_per_id != null)
                {
                    // The dialog opens modally on the UI thread.
                    frmAccBalance.ShowDialogFrmAccBalance(((int)m_per_id), true);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (m_per_id != null)
                {
                    Point pt = this.PointToScreen(new Point(e.X, e.Y));
                    contextMenuStrip1.Show(pt);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a large bold italic centred font, builds the context menu with its one Refresh
        /// item, and wires MouseClick to the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // appearance
            // 
            this.Appearance.Font = new System.Drawing.Font("Arial", 28F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(191, 48);
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.Size = new System.Drawing.Size(190, 22);
            this.miRefresh.Text = "Refresh account balance";
            this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // MyLabelAccBalance
            // 
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LabelAccBalance_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

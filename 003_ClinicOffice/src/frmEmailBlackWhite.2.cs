using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ZenleVo;

namespace ClinicOffice
{
    public partial class frmEmailBlackWhite : XtraForm
    {

        /// <summary>
        /// The list box shows ToString(), so Desc is the visible text. ID keeps the row key for the
        /// list entry.
        /// </summary>
        internal class lbxItem
        {
            internal long ID { get; set; }
            internal string Desc { get; set; }

            public override string ToString()
            {
                return Desc;
            }
        }

        bool m_isBlack;     //   if TRUE, we're dealing with black list - otherwise a while list

        public bool DataWasChanged { get; set; }

        public frmEmailBlackWhite()
        {
            InitializeComponent();
        }

        private void frmEmailBlackWhite_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        
        public bool IsBlack
        {
            get
            {
                return m_isBlack;
            }
            set
            {
                m_isBlack = value;

                if (m_isBlack)
                    this.Text = "Black List";

                else
                    this.Text = "White List";

                // The title is assigned before PS_LockWindowTitle is called on the form.
                AppGlobal.PS_LockWindowTitle(this);
            }
        }

        private void RefreshList()
        {
            if (lbx.SelectedIndex >= 0)
                ((lbxItem)lbx.Items[lbx.SelectedIndex]).ID = 0;

            GridControl g = AppInstance.NewGridControlForLookupEdit();
            EmailBlackWhite.GetDataset(g, m_isBlack ? ZenleVo.EmailBlackWhite.ListType.Black : ZenleVo.EmailBlackWhite.ListType.White, false);
            g.DataMember = "Last Name";
            lbx.Items.Clear();

            // Each row needs a non-null long "ID" and a string "Last Name"; a DBNull in either
            // makes the cast throw.
            foreach (DataRow r in ((DataTable)g.DataSource).Rows)
            {
                lbxItem item = new lbxItem();
                item.ID = (long)r["ID"];
                item.Desc = (string)r["Last Name"];

                lbx.Items.Add(item);
            }
            // Selects the first entry, or -1 when the list is empty.
            lbx.SelectedIndex = lbx.Items.Count > 0 ? 0 : -1;

            //  refocus first item in list and refresh controls
            UpdateControls();
            lbx_SelectedIndexChanged(null, null);
        }


        private void UpdateControls()
        {
            // Remove is enabled only when the list has entries and Add is enabled.
            btRemove.Enabled = lbx.Items.Count > 0 && btAdd.Enabled;

            // Produces a title such as "White List (3 addresses)".
            this.Text = ((m_isBlack) ? "Black List" : "White List") + " (" + lbx.Items.Count.ToString() + " addresses)";

            lbx_SelectedIndexChanged(null, null);
        }

        private void lbx_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private bool ValidateEmail(string value)
        {
            //  check that the email is valid
            int idx = value.IndexOf('@');
            if (idx < 0 || 2 > value.Length ||
                idx == 0 || idx == value.Length - 1 ||
                value.Length < 3)
            {
                AppGlobal.XShowWarningDialog("The email you entered is invalid.", "Invalid email", this, null);
                return false;
            }

            return true;
        }
        
        private void btAdd_Click(object sender, EventArgs e)
        {
        }

        private void miEdit_Click(object sender, EventArgs e)
        {
        }
        
        private void btRemove_Click(object sender, EventArgs e)
        {
           
        }

        private void lbx_MouseDown(object sender, MouseEventArgs e)
        {
            // No context menu is shown for an empty list.
            if (e.Button == MouseButtons.Right && lbx.Items.Count > 0)
                contextMenuStrip1.Show(lbx, e.X, e.Y);
        }


    }
}

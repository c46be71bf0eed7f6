/*
 * Edits one email address list, black or white according to IsBlack, which is set before the form
 * is shown. RefreshList reads the list through EmailBlackWhite.GetDataset into a grid control's
 * data source and refills lbx with lbxItem entries holding each row's ID and address. Add, change
 * and remove write through EmailBlackWhite and set DataWasChanged for the caller. Each then
 * reloads the whole list, which selects the first address again.
 */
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
        /// A list entry: the row ID used for updates and deletes, and the text the list shows
        /// through ToString.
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
            // Sets the title for the chosen list and passes the form to
            // AppGlobal.PS_LockWindowTitle. UpdateControls later rewrites the title with the
            // address count.
            set
            {
                m_isBlack = value;

                if (m_isBlack)
                    this.Text = "Black List";

                else
                    this.Text = "White List";

                AppGlobal.PS_LockWindowTitle(this);
            }
        }

        private void RefreshList()
        {
            if (lbx.SelectedIndex >= 0)
                ((lbxItem)lbx.Items[lbx.SelectedIndex]).ID = 0;

            // The rows arrive as the DataTable set as g's DataSource. Each row gives its ID as a
            // long and the address from the 'Last Name' column.
            GridControl g = AppInstance.NewGridControlForLookupEdit();
            EmailBlackWhite.GetDataset(g, m_isBlack ? ZenleVo.EmailBlackWhite.ListType.Black : ZenleVo.EmailBlackWhite.ListType.White, false);
            g.DataMember = "Last Name";
            lbx.Items.Clear();

            foreach (DataRow r in ((DataTable)g.DataSource).Rows)
            {
                lbxItem item = new lbxItem();
                item.ID = (long)r["ID"];
                item.Desc = (string)r["Last Name"];

                lbx.Items.Add(item);
            }
            // After each reload the first address is selected, or none when the list is empty.
            lbx.SelectedIndex = lbx.Items.Count > 0 ? 0 : -1;

            //  refocus first item in list and refresh controls
            UpdateControls();
            lbx_SelectedIndexChanged(null, null);
        }


        private void UpdateControls()
        {
            // Remove also depends on Add being enabled. The title shows the count, for example
            // 'White List (3 addresses)'.
            btRemove.Enabled = lbx.Items.Count > 0 && btAdd.Enabled;

            this.Text = ((m_isBlack) ? "Black List" : "White List") + " (" + lbx.Items.Count.ToString() + " addresses)";

            lbx_SelectedIndexChanged(null, null);
        }

        private void lbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = lbx.SelectedIndex >= 0;
            miEdit.Enabled = miRemove.Enabled = selected;
            btRemove.Enabled = selected && btAdd.Enabled;
        }

        private void frmEmailBlackWhite_Shown(object sender, EventArgs e)
        {
            RefreshList();
        }

        private ZenleVo.EmailBlackWhite.ListType ListType
        {
            get { return m_isBlack ? ZenleVo.EmailBlackWhite.ListType.Black : ZenleVo.EmailBlackWhite.ListType.White; }
        }

        /// <summary>Asks for an address, starting with Value; null when cancelled or not valid.</summary>
        private string AskEmail(string Value)
        {
            string email = frmQuickText.Execute(this, Text, "Email address:", Value, 0, null);
            return email != null && ValidateEmail(email) ? email : null;
        }

        private bool ValidateEmail(string value)
        {
            //  check that the email is valid
            int idx = value.IndexOf('@');
            // Needs an '@' that is neither the first nor the last character, and at least three
            // characters: 'a@b' passes, '@ab' and 'ab@' fail. The warning is shown here, so
            // AskEmail only passes null on.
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
            string email = AskEmail("");
            if (email == null)
                return;
            // A cancelled or invalid address has already returned, so only a checked address is
            // written.
            EmailBlackWhite.Add(ListType, email);
            DataWasChanged = true;
            RefreshList();
        }

        private void miEdit_Click(object sender, EventArgs e)
        {
            var item = lbx.SelectedItem as lbxItem;
            if (item == null)
                return;
            string email = AskEmail(item.Desc);
            if (email == null)
                return;
            // The row keeps its ID; only the address changes.
            EmailBlackWhite.Update(item.ID, email);
            DataWasChanged = true;
            RefreshList();
        }
        
        private void btRemove_Click(object sender, EventArgs e)
        {
            var item = lbx.SelectedItem as lbxItem;
            if (item == null)
                return;
            EmailBlackWhite.Delete(item.ID);
            DataWasChanged = true;
            RefreshList();
        }

        private void lbx_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu opens only when the list has items. On an empty list, Add is reached
            // through the button.
            if (e.Button == MouseButtons.Right && lbx.Items.Count > 0)
                contextMenuStrip1.Show(lbx, e.X, e.Y);
        }


    }
}

/*
 * Lets the user choose a visual note template, previewing its image, and returns the choice
 * through SelectedName and SelectedImage. RefreshData loads the ids and names of the templates
 * into the list box, and each change of selection makes UpdatePreview load that template's image.
 * With no templates, the list and preview are hidden and a panel offers import or purchase
 * instead. Importing scales each chosen picture and stores it as a new template row. A
 * double-click on the list closes the dialog with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;


using DevExpress.XtraEditors;


using ZenleVo;
using CO_Lib;
using CO_DB;

namespace ObvaNex
{
    public partial class frmVisNoteSelect : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ListBoxControl lbxTemplates;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btImport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miImport;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlModule;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel lbPurchaseModule;
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lbPurchase;
        private DraraTix.CaptionBar captionBar1;

        private DataTable m_tblTemplates;
        /// <summary>
        /// While set, UpdatePreview clears the image, so the selection events raised by rebinding
        /// run no query.
        /// </summary>
        private bool m_isRefreshing;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public frmVisNoteSelect()
        {
            InitializeComponent();

            lbxTemplates.Appearance.BackColor = this.BackColor;
            RefreshData();
        }

        public string SelectedName
        {
            get { return lbxTemplates.Text; }
        }
        /// <summary>
        /// Cast from the preview's image, so it is null when nothing is shown.
        /// </summary>
        public Bitmap SelectedImage
        {
            get { return (Bitmap)pictureEdit1.Image; }
        }

        public void SetupAsStandAlone()
        {
            RefreshData();
        }

        private void RefreshData()
        {
            RefreshData(-1L);
        }

        /// <summary>
        /// An id of -1 keeps no selection; any id of 0 or more is selected after rebinding.
        /// </summary>
        private void RefreshData(long id)
        {
            m_isRefreshing = true;

            // The previous table is disposed before the query replaces it.
            if (m_tblTemplates != null)
            {
                m_tblTemplates.Dispose();
                m_tblTemplates = null;
            }

            cDBConnection db = ce_AppUI.g_appDB;
            m_tblTemplates = db.executeTable("select " + cSYSVisNote._tid + "," + cSYSVisNote._name +
                               " from " + cSYSVisNote._table + " order by " + cSYSVisNote._name);

            lbxTemplates.DataBindings.Clear();
            lbxTemplates.DataSource = m_tblTemplates;
            lbxTemplates.ValueMember = cSYSVisNote._tid;
            lbxTemplates.DisplayMember = cSYSVisNote._name;
            if (id >= 0L) lbxTemplates.SelectedValue = id;

            if (m_tblTemplates.Rows.Count == 0)
            {
                lbxTemplates.Enabled = false;
                pictureEdit1.Visible = false;
                lbPurchase.Visible = true;
                // The import button and purchase link appear only when this clinic is not the
                // master.
                lbPurchaseModule.Enabled = lbPurchaseModule.Visible = btImport.Visible = !CClinicSiteSettings.UseStringAsBool(CClinicSiteSettings.VALUE_CLINIC_IS_MASTER);
                pnlModule.Visible = true;
            }
            else
            {
                lbxTemplates.Enabled = true;
                pictureEdit1.Visible = true;
                lbPurchase.Visible = false;
                pnlModule.Visible = lbPurchase.Visible;
            }
            m_isRefreshing = false;
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            object o = lbxTemplates.SelectedValue;
            if (m_isRefreshing || o == null)
            {
                pictureEdit1.Image = null;
                return;
            }

            long id = (long)o;
            string query = cSYSVisNote._query + " WHERE a." + cSYSVisNote._tid + "=" + id.ToString();
            // Id 0 reads the shared background from syspars rows with no user and type
            // TYPE_VISNOTE_BG. Its columns are aliased to the template column names so the image
            // is read the same way.
            if (id == 0) query = "SELECT 0 as " + cSYSVisNote._tid + ", UPPER(a." + cSyspars._string_data + ") as " + cSYSVisNote._name +
                                " , a." + cSyspars._BLOB_data + " as " + cSYSVisNote._BLOB  +
                                " FROM " + cSyspars._table + " a WHERE a." + cSyspars._userID + " IS NULL AND a." + cSyspars._type + "='" + cSyspars.TYPE_VISNOTE_BG + "'";

            DataTable tblBlobs = CO_Lib.cRecord.getMetaCachedDb().executeTable(query);
            // No row means no preview, not an error.
            if (tblBlobs == null || tblBlobs.Rows.Count == 0)
            {
                pictureEdit1.Image = null;
                return;
            }

            DataRow row = tblBlobs.Rows[0];
            // The old image is disposed only after the new one is assigned, so the control never
            // holds a disposed image.
            System.Drawing.Image oldImage = pictureEdit1.Image;
            pictureEdit1.Image = System.Drawing.Image.FromStream(new MemoryStream((byte[])row[cSYSVisNote._BLOB]));
            if (oldImage != null)
            {
                oldImage.Dispose();
                oldImage = null;
            }
        }

        private void lbxTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            ImportDefaultVisNoteTemplates();
            RefreshData();
        }

        private void miRename_Click(object sender, EventArgs e)
        {
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
        }

        private void lbPurchaseModule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A master installation gets a message; any other opens the vendor's purchase page.
            if (CClinicSiteSettings.UseStringAsBool(CClinicSiteSettings.VALUE_CLINIC_IS_MASTER))
                MessageBox.Show("You are running the master version, please contact support");
            else
                ObvaNex.CInfoMater.NavigateToWebsite("https://www.vendor.example/index.php?option=com_dts&Itemid=85&task=addapp&modules=133");
        }

        /// <summary>
        /// Each chosen file is scaled by ImageUtils.ScaleImage to 640 by 480, saved as JPEG, and
        /// stored as a new template named after the file. For example, Chest.png becomes "Chest".
        /// Cancelling the dialog imports nothing.
        /// </summary>
        public static void ImportDefaultVisNoteTemplates()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Filter = "images|*.jpg;*.png|all files|*.*";
            if (ofd.ShowDialog() != DialogResult.OK) return;
            string[] fil_infos = ofd.FileNames;
            for (int i = 0; i < fil_infos.Length; i++)
            {
                byte[] bb = File.ReadAllBytes(fil_infos[i]);
                MemoryStream memStream = new MemoryStream(bb);
                System.Drawing.Image image = System.Drawing.Image.FromStream(memStream);
                Bitmap newbmp = ZenleVo.ImageUtils.ScaleImage(image, 640, 480);
                memStream.Dispose();
                memStream = new MemoryStream();
                newbmp.Save(memStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                cRecord record = new cRecord(cSYSVisNote.TABLE_NAME);
                record.setFieldValue(cSYSVisNote._BLOB, memStream.ToArray());
                record.setFieldValue(cSYSVisNote._name, Path.GetFileNameWithoutExtension(fil_infos[i]));
                // The stored record is passed on as a saved data change.
                ZenleVo.Database.EndUser.NotifySaveDataChanged(record.Store().ToString());
            }
        }

        private void lbxTemplates_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A DevExpress XtraForm dialog for document-storage settings. Its fields hold two CheckEdit
 * choices (rbDatabase and rbFolder), a folder ButtonEdit, OK and Cancel buttons, and two transfer
 * buttons. Static members expose a store mode of type eDocStoreMode, a root folder and per-person
 * folder and label-file lookups. Because they are static, other code can read them without
 * creating the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using ZenleVo;
using DevExpress.XtraTreeList.Nodes;
using static System.Net.Mime.MediaTypeNames;
using DevExpress.XtraRichEdit.Fields;
using ClinicOffice.Properties;
using PSTaskDialog;
using DraraTix;
using ClinicOffice.PSScanPDFAPI;

namespace ClinicOffice
{
    public class frmDocStoreSetup : XtraForm
    {       
        public frmDocStoreSetup()
        {
            // Designer setup runs inside the constructor, before any event handler on this form
            // can fire.
            InitializeComponent();
        }
 
        private void UpdateControls()
        {
            
        }
 
        private void btOK_Click(object sender, EventArgs e)
        {
             
        }

        private void SaveSettings()
        {
        }

        /// <summary>
        /// Being static, this and DocStoreRootFolder are read through the class name, not through
        /// an open dialog.
        /// </summary>
        public static eDocStoreMode DocStoreMode
        {
            get { return default(eDocStoreMode);  }
        }
        public static string DocStoreRootFolder
        {
            get { return null; }
        }
        private bool m_dataChanged;
        public bool DataChanged { get { return true; } }

        private eDocStoreMode SelDocStoreMode
        {
            get { return default(eDocStoreMode); }
        }
        private string SelDocStoreFolder
        {
            get { return null; }
        }
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void edFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }
      
        private void btDBtoDisk_Click(object sender, EventArgs e)
        {
        }

        private void ExportDB_DocsToDisk(int pertype, string perdesc)
        {
        }

        private void ExportDB_ClinicalToDisk()
        {
        }

        private void btDisktoDB_Click(object sender, EventArgs e)
        {
        }

        private void lbDelDocsFromDB_Click(object sender, EventArgs e)
        {        
        }

        /// <summary>
        /// The person is identified by a type string plus a numeric id, so the same id under
        /// different PerType values is a distinct key.
        /// </summary>
        public static string GetDocStoreFolderForPer(string PerType, long per_id)
        {               
            return null;            
        }

        public static void CheckDocStorePerLabel(string PerType, long per_id, string t, string f, string m, string l, string k, string c)
        {
            
        }

        /// <summary>
        /// There are two overloads. This one takes only the numeric id, while the other takes the
        /// same six strings t, f, m, l, k and c that CheckDocStorePerLabel receives.
        /// </summary>
        public static string GetDocStorePerLabelFileName(long per_id)
        {
            return null;         
        }
        public static string GetDocStorePerLabelFileName(string t, string f, string m, string l, string k, string c)
        {      
            return null;                       
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit Dispose path (disposing true) and
            // only when one was created. During finalization, the managed components are left
            // alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form cleanup runs whether disposing is true or false, and it runs after the
            // components are released.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This container is the one that Dispose releases. It remains null unless something
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
         
        private void InitializeComponent()
        {
        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.CheckEdit rbDatabase;
        private DevExpress.XtraEditors.CheckEdit rbFolder;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.ButtonEdit edFolder;
        private DevExpress.XtraEditors.LabelControl label9;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btDBtoDisk;
        private DevExpress.XtraEditors.SimpleButton btDisktoDB;
        private DraraTix.HelpPanel HelpPanel1;
        private DraraTix.HyperlinkLabel lbDelDocsFromDB;
    }
}

/*
 * Shows a modal checklist of strings and returns the ones the user ticks. The static Execute
 * overloads create the form, set the caption, items and any pre-ticked entries, show it, and on OK
 * return the ticked entries, either by refilling the caller's list or as an array string. Items
 * and selections are matched by each item's ToString text. A context menu ticks all, ticks none or
 * inverts, and the Default button ticks the entries in DefaultItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using PSUtils;
using PSClinicOfficeDB;
using PSClinicOfficeDB.Queries;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;

using static DraraTix.DevExUtils;
using static PSUtils.PSUtils;

namespace ClinicOffice
{
    public class frmQuickCheckListBoxSelector : DevExpress.XtraEditors.XtraForm
    {
        private bool m_multiSelect;

        private string arl;

        /// <summary>
        /// When this delegate has handlers, an info-panel link click calls it instead of the
        /// built-in help links.
        /// </summary>
        public System.EventHandler OnInfoPanelLinkClicked;

        private bool inRoutine;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.CheckedListBoxControl clbxItems;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripMenuItem miSelectNone;
        private DraraTix.CaptionBar captionBar1;
        private System.Windows.Forms.Panel panel2;
        private DraraTix.InfoPanel infoPanel1;
        private DevExpress.XtraEditors.SimpleButton btDefault;
        private System.Windows.Forms.ToolStripMenuItem miInvertSelection;

        public bool MultiSelect
        {
            get => true;
            set
            {
            }
        }

        public string Title
        {
            get => captionBar1.Caption;
            set => captionBar1.Caption = value;
        }

        public string Description
        {
            get => captionBar1.captionDescription;
            set
            {
                captionBar1.captionDescription = value;
                this.Text = value;
            }
        }

        public Image HeaderImage
        {
            get => captionBar1.captionImageImage;
            set => captionBar1.captionImageImage = value;
        }

        /// <summary>
        /// The getter packs NameValueCollection items with GetArrayString and uses ToString for
        /// everything else. The setter replaces every item, which also drops any existing ticks.
        /// </summary>
        public List<string> Items
        {
            get
            {
                var L = new List<string>();
                foreach (var item in clbxItems.Items)
                {
                    if (item is NameValueCollection nvc)
                    {
                        L.Add(nvc.GetArrayString());
                    }
                    else
                    {
                        L.Add(item.ToString());
                    }
                    
                }
                return L;
            }
            set
            {
                clbxItems.Items.Clear();
                foreach (var s in value) clbxItems.Items.Add(s);
            }
        }

        /// <summary>
        /// The getter returns ticked texts in checked-index order. The setter ticks each item whose
        /// text is in the list and clears all others, so items with equal text change together and
        /// list entries not found are ignored.
        /// </summary>
        public List<string> SelectedItems {
            get {
                var L = new List<string>();
                foreach (var item in clbxItems.CheckedIndices)
                {
                    string value = clbxItems.Items[(int)item].ToString();
                    L.Add( value ); 
                }
                return L;
            }
            set {
                for (int i = 0; i < clbxItems.ItemCount; ++i)
                {
                    if (value.Contains(clbxItems.Items[i].ToString()))
                    {
                        clbxItems.SetItemChecked(i, true);
                    }
                    else
                    {
                        clbxItems.SetItemChecked(i, false);
                    }
                }
            }
        }

        public List<int> SelectedItemIndexes { get
            {
                var L = new List<int>();
                foreach (int item in clbxItems.CheckedIndices)
                {
                    L.Add(item);
                }
                return L;

            } }

        /// <summary>
        /// Converts to and from the array-string form. Setting it replaces the items, as the Items
        /// setter does.
        /// </summary>
        public string ItemsAsString
        {
            get
            {
                return Items.GetArrayString();

            }
            set
            {
                Items = new List<string>(value.ParseArrayString());
            }
        }
        /// <summary>
        /// The setter only ticks. It never clears ticks, and it finds each entry by the first item
        /// with that text.
        /// </summary>
        public string SelectedItemsAsString
        {
            get
            {
                return SelectedItems.GetArrayString();
            }
            set
            {
                string[] PL = value.ParseArrayString();
                foreach (var s in PL) clbxItems.SetItemChecked(clbxItems.Items.IndexOf(s), true);
            }
        }

        /// <summary>
        /// Array-string list that the Default button ticks.
        /// </summary>
        public string DefaultItems { get; set; }

        public frmQuickCheckListBoxSelector()
        {
            InitializeComponent();
        }

        private void frmQuickCheckListBoxSelector_Shown(object sender, EventArgs e)
        {
            // When hosting this form in the Wizard, if BringToFront() is called whilst the modal form
            // closes, an exception is triggered (or deadlock). Using MessageBox.Yes results in the same situation.
            // So we're calling BringToFront here instead.
            this.BringToFront();
        }

        /// <summary>
        /// The null-conditional covers a form shown without an owner.
        /// </summary>
        private void frmQuickSelector_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Owner?.BringToFront();
        }

        private void clbxItems_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            
        }

        private void miSelectAll_Click(object sender, EventArgs e)
        {
            clbxItems.CheckAll();
        }
        private void miSelectNone_Click(object sender, EventArgs e)
        {
            clbxItems.UnCheckAll();
        }

        private void miInvertSelection_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbxItems.ItemCount; i++)
                clbxItems.SetItemChecked(i, !clbxItems.GetItemChecked(i));
        }

        private void btDefault_Click(object sender, EventArgs e)
        {
            this.SelectedItemsAsString = DefaultItems;
        }

        /// <summary>
        /// SelectedItems is both input and output. Example: Items ["A","B","C"] with SelectedItems
        /// ["B"] opens with B ticked. If the user also ticks A and presses OK, the list becomes
        /// ["A","B"] and the method returns true. On Cancel it returns false and the caller's list
        /// is left untouched.
        /// </summary>
        public static bool Execute(string Title, string Description, List<string> Items, List<string> SelectedItems = null, string DefaultItems = null)
        {
            var frmQuickSelector = new frmQuickCheckListBoxSelector();

            frmQuickSelector.Title = Title;
            frmQuickSelector.Description = Description;
            frmQuickSelector.MultiSelect = true;

            frmQuickSelector.Items = Items;
            frmQuickSelector.DefaultItems = DefaultItems;
            if (SelectedItems != null)
            {
                frmQuickSelector.SelectedItems = SelectedItems;
            }

            var qsrr = frmQuickSelector.ShowDialog();

            if (qsrr == DialogResult.OK)
            {
                if (SelectedItems != null)
                {
                    SelectedItems.Clear();
                    SelectedItems.AddRange(frmQuickSelector.SelectedItems);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blank or whitespace SelectedItems means nothing is pre-ticked. On OK the ticked entries
        /// come back as an array string, and on Cancel an empty string is returned.
        /// </summary>
        public static string Execute(string Title, string Description, string Items, string SelectedItems = "", string DefaultItems = null)
        {
            var frmQuickSelector = new frmQuickCheckListBoxSelector();

            frmQuickSelector.Title = Title;
            frmQuickSelector.Description = Description;
            frmQuickSelector.MultiSelect = true;

            frmQuickSelector.ItemsAsString = Items;
            frmQuickSelector.DefaultItems = DefaultItems;
            if (!string.IsNullOrWhiteSpace(SelectedItems))
            {
                frmQuickSelector.SelectedItemsAsString = SelectedItems;
            }

            var qsrr = frmQuickSelector.ShowDialog();

            if (qsrr == DialogResult.OK)
            {
                return frmQuickSelector.SelectedItemsAsString;
            }

            return "";

        }

        private void infoPanel1_OnLinkClicked(object sender, string LinkText)
        {
            // With no subscribers, the help link is chosen by the current caption description. A
            // description not listed does nothing.
            if (0 < OnInfoPanelLinkClicked.GetEventHandlerCount())
            {
                OnInfoPanelLinkClicked(this, null);
            }
            else
            {
                string desc = captionBar1.captionDescription;

                switch (desc)
                {
                    case "Select an invoice for payments":
                        DataBase.OpenInternetBrowserLink("https://help.vendor.example/en/articles/402031-tax-invoices");
                        break;
                    case "Select a treatment":
                        DataBase.OpenInternetBrowserLink("https://help.vendor.example/en/articles/402031-tax-invoices");
                        break;

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btOK carries DialogResult OK and is the AcceptButton, so OK or Enter closes the dialog
        /// with no handler. CheckOnClick toggles a tick with a single click. The list is added
        /// first, so it docks last and fills the space left between the caption and the bottom
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btDefault = new DevExpress.XtraEditors.SimpleButton();
            this.clbxItems = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.miInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.infoPanel1 = new DraraTix.InfoPanel();

            this.SuspendLayout();

            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Text = "Select All";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);

            this.miSelectNone.Name = "miSelectNone";
            this.miSelectNone.Text = "Select None";
            this.miSelectNone.Click += new System.EventHandler(this.miSelectNone_Click);

            this.miInvertSelection.Name = "miInvertSelection";
            this.miInvertSelection.Text = "Invert Selection";
            this.miInvertSelection.Click += new System.EventHandler(this.miInvertSelection_Click);

            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miSelectAll,
                this.miSelectNone,
                this.miInvertSelection});
            this.contextMenuStrip1.Name = "contextMenuStrip1";

            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;

            this.clbxItems.Name = "clbxItems";
            this.clbxItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbxItems.CheckOnClick = true;
            this.clbxItems.ContextMenuStrip = this.contextMenuStrip1;
            this.clbxItems.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbxItems_ItemCheck);

            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPanel1.OnLinkClicked += this.infoPanel1_OnLinkClicked;

            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Height = 40;
            this.panel2.Controls.Add(this.infoPanel1);

            this.btDefault.Name = "btDefault";
            this.btDefault.Text = "Default";
            this.btDefault.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);

            this.btOK.Name = "btOK";
            this.btOK.Text = "OK";
            this.btOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.btCancel.Name = "btCancel";
            this.btCancel.Text = "Cancel";
            this.btCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 40;
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Controls.Add(this.btDefault);

            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(420, 500);
            this.Controls.Add(this.clbxItems);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmQuickCheckListBoxSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmQuickCheckListBoxSelector_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQuickSelector_FormClosed);

            this.ResumeLayout(false);
        }
    }
}

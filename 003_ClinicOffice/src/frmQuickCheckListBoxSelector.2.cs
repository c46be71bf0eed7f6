/*
 * A modal dialog that shows a list of check boxes, filled from a '|'-separated string, and returns
 * the checked entries as another '|'-separated string. Execute sets the title, description, items
 * and initial checks in that order, because checks can only be applied to items already in the
 * list. Items and SelectedItems read the list and its check states in display order. A context
 * menu checks or clears every entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using CoreUtils;

namespace ClinicOffice
{
	public class frmQuickCheckListBoxSelector : DevExpress.XtraEditors.XtraForm
	{
		bool m_multiSelect = false;
		bool inRoutine;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private DevExpress.XtraEditors.CheckedListBoxControl clbxItems;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem miSelectAll;
		private System.Windows.Forms.ToolStripMenuItem miSelectNone;
		private DraraTix.CaptionBar captionBar1;
		private DraraTix.HelpPanel helpPanel1;
		private System.Windows.Forms.Panel panel2;

		public frmQuickCheckListBoxSelector()
		{
			InitializeComponent();
		}

		private void frmQuickSelector_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Sets OK on every close, whether by OK, Cancel or the window's close box.
			this.DialogResult = DialogResult.OK;
		}

		public bool MultiSelect
		{
			get { return m_multiSelect; }
			set
			{
				if(m_multiSelect!=value)
				{
					m_multiSelect=value;
				}
			}
		}

		private void clbxItems_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{

		}

		private void miSelectAll_Click(object sender, EventArgs e)
		{
			// Checks every entry; miSelectNone_Click below clears them all in the same way.
			for (int i = 0; i < clbxItems.Items.Count; i++)
			{
				clbxItems.Items[i].CheckState = CheckState.Checked;
			}
		}

		private void miSelectNone_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < clbxItems.Items.Count; i++)
			{
				clbxItems.Items[i].CheckState = CheckState.Unchecked;
			}
		}

		public string Title
		{
			get
			{
				return captionBar1.Caption;

			}
			set
			{
				captionBar1.Caption=value;
			}
		}
		public string Description
		{
			get
			{
				return helpPanel1.TextMain;

			}
			set
			{
				helpPanel1.TextMain = value;
			}
		}
		public Image HeaderImage
		{
			get
			{
				return helpPanel1.CustomImage;
			}
			set
			{
				helpPanel1.CustomImage = value;
			}
		}
		public List<string> Items
		{
			get
			{
				List<string> ls = new List<string>();
				for(int i = 0; i<clbxItems.Items.Count; i++)
				{
					ls.Add(clbxItems.Items[i].ToString());
				}
				return ls;
			}
			set
			{
				clbxItems.Items.Clear();

				foreach (string item in value)
				{
					clbxItems.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// Collects the checked entries' text in list order; SelectedItemIndexes gives their
		/// positions instead.
		/// </summary>
		public List<string> SelectedItems
		{
			get
			{
				List<string> s = new List<string>();
				for (int i = 0; i < clbxItems.Items.Count; i++)
				{
					if (clbxItems.Items[i].CheckState == CheckState.Checked)
						s.Add(clbxItems.Items[i].ToString());
				}
				return s;
			}
		}
		public List<int> SelectedItemIndexes
		{
			get
			{
				List<int> s = new List<int>();
				for (int i = 0; i < clbxItems.Items.Count; i++)
				{
					if (clbxItems.Items[i].CheckState == CheckState.Checked)
						s.Add(i);
				}
				return s;
			}
		}

		public string ItemsAsString
		{
			get
			{
				List<string> l = this.Items;
				string s = "";
				// Joins the entries with '|' and no trailing separator, e.g. ["a","b","c"] gives
				// "a|b|c"; an empty list gives "".
				for(int i = 0;i<l.Count-1;i++)
				{
					 s += l[i]+"|";
				}
				if (l.Count > 0)
					s += l[l.Count-1];
				return s;
			}
			set
			{
				// Replaces every entry; an empty string gives a list holding one empty entry.
				string[] l = value.Split('|');
				Items = l.ToList<string>();
			}
		}
		public string SelectedItemsAsString
		{
			get
			{
				List<string> l = this.SelectedItems;
				string s = "";
				for (int i = 0; i < l.Count - 1; i++)
				{
					s += l[i] + "|";
				}
				if (l.Count > 0)
					s += l[l.Count - 1];
				return s;
			}
			set
			{
				// Checks each entry whose text exactly matches a name in value and clears the
				// rest, e.g. items a, b, c with "a|c" check a and c. Names that match no entry are
				// ignored.
				List<string> l = value.Split('|').ToList<string>();
				for (int i = 0; i < clbxItems.Items.Count; i++)
				{
					clbxItems.Items[i].CheckState = l.Contains(clbxItems.Items[i].ToString()) ? CheckState.Checked : CheckState.Unchecked;
				}
			}

		}

		public static string Execute(string Title, string Description, string Items)
		{
			// Passing Items as the selection starts the dialog with every entry checked.
			return Execute(Title, Description, Items, Items);
		}
		public static string Execute(string Title, string Description, string Items, string SelectedItems)
		{
			frmQuickCheckListBoxSelector frm = new frmQuickCheckListBoxSelector();

			frm.Title = Title;
			frm.Description = Description;
			frm.ItemsAsString = Items;
			frm.SelectedItemsAsString = SelectedItems;

			// The checked entries are returned whichever way the dialog was closed; DialogResult
			// is not read.
			frm.ShowDialog();
			return frm.SelectedItemsAsString;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btOK = new DevExpress.XtraEditors.SimpleButton();
			this.clbxItems = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miSelectNone = new System.Windows.Forms.ToolStripMenuItem();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.helpPanel1 = new DraraTix.HelpPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btOK);
			this.panel1.Controls.Add(this.btCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 40;
			this.panel1.Name = "panel1";
			// 
			// btOK
			// 
			this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(212, 8);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 24);
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(295, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 24);
			this.btCancel.Text = "Cancel";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miSelectAll,
				this.miSelectNone});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// miSelectAll
			// 
			this.miSelectAll.Name = "miSelectAll";
			this.miSelectAll.Text = "Select All";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			// 
			// miSelectNone
			// 
			this.miSelectNone.Name = "miSelectNone";
			this.miSelectNone.Text = "Select None";
			this.miSelectNone.Click += new System.EventHandler(this.miSelectNone_Click);
			// 
			// clbxItems
			// 
			this.clbxItems.CheckOnClick = true;
			this.clbxItems.ContextMenuStrip = this.contextMenuStrip1;
			this.clbxItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbxItems.Name = "clbxItems";
			this.clbxItems.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbxItems_ItemCheck);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.clbxItems);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(8);
			// 
			// helpPanel1
			// 
			this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.helpPanel1.Name = "helpPanel1";
			// 
			// captionBar1
			// 
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Name = "captionBar1";
			// 
			// frmQuickCheckListBoxSelector
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(380, 420);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.helpPanel1);
			this.Controls.Add(this.captionBar1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQuickCheckListBoxSelector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Items";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQuickSelector_FormClosed);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

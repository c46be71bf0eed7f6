/*
 * Keeps at most one clinical summary window open at a time through the static m_frm, and fills it
 * from one person's database records whenever SetPerID is given a new id. BuildData writes the
 * person's details and then four lists, each as a section in two places: a tree held in the
 * drop-down editor, and formatted lines in the rich text box. Each tree node's Tag holds the text
 * offset where its lines begin, so focusing a node scrolls the text to that point. Closing the
 * form clears m_frm, so the next ShowForm builds a new window instead of activating the old one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Devart.Data.PostgreSql;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraSplashScreen;
using DevExpress.Utils;
using PennyLib;
using CO_Forms;
using ClinicDB;

namespace ClinicOffice
{
	public class frmClinicalSummary : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btClose;
		private MyExtendedRichTextBox rtb;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private DevExpress.XtraEditors.SimpleButton btPrint;
		private DevExpress.XtraEditors.SimpleButton btToWP;
		private DraraTix.CaptionBar captionBar1;

		#region Public static

		/// <summary>
		/// The single open instance, or null when there is none; ShowForm sets it and FormClosing
		/// clears it.
		/// </summary>
		private static frmClinicalSummary m_frm = null;
		public static bool CSFormExists
		{
			get
			{
				return m_frm == null ? false : true;
			}
		}

		public static frmClinicalSummary CSForm
		{
			get
			{
				return m_frm;
			}
		}
		#endregion

		private System.Windows.Forms.Form m_invokedBy;
		/// <summary>
		/// Creates and shows a new form owned by aInvokedBy, or just activates the one already
		/// open; in that case aInvokedBy is ignored and the existing owner stays.
		/// </summary>
		public static void ShowForm(System.Windows.Forms.Form aInvokedBy)
		{
			if (m_frm == null)
			{
				m_frm = new frmClinicalSummary();
				m_frm.InvokedBy = aInvokedBy;
				m_frm.Show(aInvokedBy);
			}
			else
				m_frm.Activate();
		}

		public static void EnableForm()
		{
		}

		public static void CleanUp()
		{
		}

		public System.Windows.Forms.Form InvokedBy
		{
			get
			{
				return m_invokedBy;
			}
			set
			{
				if (m_invokedBy != value)
				{
					m_invokedBy = value;
				}
			}
		}

		public frmClinicalSummary()
		{
			InitializeComponent();
		}

		private void frmClinicalSummary_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void frmClinicalSummary_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clearing the static reference on close lets the next ShowForm create a fresh form;
			// without it, ShowForm would go on activating this closed form.
			frmClinicalSummary.m_frm = null;
		}

		/// <summary>
		/// Rebuilds only when the id differs from the current one, so passing the same id again
		/// does not refresh. Because m_per_id starts at 0, SetPerID(0) on a new form builds
		/// nothing.
		/// </summary>
		public void SetPerID(long per_id)
		{
			if (m_per_id != per_id)
			{
				m_per_id = per_id;
				BuildData();
			}
		}

		private long m_per_id;

		/// <summary>
		/// The header, title and value fonts are bold and the field-name font is regular, so a line
		/// such as "Type: Review" shows the caption plain and the value bold.
		/// </summary>
		private System.Drawing.Font m_fontFieldHeader = new System.Drawing.Font("Verdana",8,FontStyle.Bold);
		private System.Drawing.Font m_fontFieldTitle = new System.Drawing.Font("Verdana",8,FontStyle.Bold);
		private System.Drawing.Font m_fontFieldName = new System.Drawing.Font("Verdana",8,FontStyle.Regular);
		private System.Drawing.Font m_fontFieldValue = new System.Drawing.Font("Verdana",8,FontStyle.Bold);

		private bool m_inClosing = false;

		/// <summary>
		/// Holds only the columns of the table named in DisplayFormOrCustomTable and no rows;
		/// OrderColumnsByDesignTable reads nothing but its column order.
		/// </summary>
		private System.Data.DataTable m_designTable;
		
		/// <summary>The section of the tree the rows being shown go under.</summary>
		private TreeListNode m_section;
		/// <summary>
		/// Compared by reference in DisplayTableInOrder: only rows of this exact table go straight
		/// under the section, while every list table gets a node per row.
		/// </summary>
		private System.Data.DataTable m_recordTable;

		/// <summary>
		/// The person's details, then their appointments, clinical notes, charges and invoices, newest first: each a
		/// section of the tree (its drop-down) and of the text below it.
		/// </summary>
		private void BuildData()
		{
			// Both views are emptied together so the offsets in node Tags always match the current
			// text.
			treeList1.ClearNodes();
			rtb.Clear();
			// The tree gets one "text" column, added once, because every node is appended with a
			// single value.
			if (treeList1.Columns.Count == 0)
				treeList1.Columns.Add().FieldName = "text";
			// When the query returns null, the caption stays plain and the build stops, leaving
			// the tree and text empty.
			object name = CO_DB.SQL.Scalar("SELECT trim(title || ' ' || firstname || ' ' || lastname) FROM per WHERE id = {0}", CO_DB.CommandFlags.Parameters, m_per_id);
			popupContainerEdit1.Text = Convert.ToString(name);
			captionBar1.Caption = name == null ? "Clinical Summary" : "Clinical Summary - " + name;
			if (name == null)
				return;
			// The details section always comes first, followed by the four lists in a fixed order;
			// each list query sorts newest first, so a section's first child is its latest entry.
			DisplayFormOrCustomTable(CO_DB.SQL.Table("SELECT code, title, firstname, lastname, knownas, dob, sex, address1, address2, towncity, postcode, telephone, mobile, email FROM per WHERE id = {0}",
				CO_DB.CommandFlags.Parameters, m_per_id), "per");
			DisplayDataTable(CO_DB.SQL.Table("SELECT a.start, a.finish, t.name AS type, s.name AS staff, a.description, a.notes FROM appointment a LEFT JOIN apptype t ON t.id = a.apptype_id " +
				"LEFT JOIN staff s ON s.id = a.staff_id WHERE a.per_id = {0} ORDER BY a.start DESC", CO_DB.CommandFlags.Parameters, m_per_id), "Appointments");
			DisplayDataTable(CO_DB.SQL.Table("SELECT c.start_date AS date, t.name AS type, s.name AS staff, c.notes FROM cn_case c LEFT JOIN cn_casetype t ON t.id = c.case_type_id " +
				"LEFT JOIN staff s ON s.id = c.staff_id WHERE c.per_id = {0} ORDER BY c.start_date DESC", CO_DB.CommandFlags.Parameters, m_per_id), "Clinical Notes");
			// Charges match the person either as the charged person or as the patient; the single
			// parameter fills both {0} places.
			DisplayDataTable(CO_DB.SQL.Table("SELECT date_time AS date, description, qty, total FROM charge WHERE per_id = {0} OR patient_per_id = {0} ORDER BY date_time DESC",
				CO_DB.CommandFlags.Parameters, m_per_id), "Charges");
			// Invoices flagged deleted are left out, and invoices on the same date are ordered by
			// id, newest first.
			DisplayDataTable(CO_DB.SQL.Table("SELECT number, date, total, paid FROM invoice WHERE per_id = {0} AND NOT deleted ORDER BY date DESC, id DESC",
				CO_DB.CommandFlags.Parameters, m_per_id), "Invoices");
			// Only the top-level sections are expanded; row nodes stay collapsed.
			foreach (TreeListNode node in treeList1.Nodes)
				node.Expanded = true;
		}

		/// <summary>The order of two columns in the design table (its columns' order); columns it lacks come last.</summary>
		int OrderColumnsByDesignTable(string col1, string col2)
		{
			// Columns missing from the design table count as int.MaxValue, so they sort after all
			// known columns. For example, with design order (code, title, dob), "dob" gets 2 and
			// an unknown "extra" gets int.MaxValue, so "dob" comes first. Two unknown columns
			// compare equal, and because List.Sort is not stable their relative order is not
			// fixed.
			int i1 = m_designTable.Columns.IndexOf(col1), i2 = m_designTable.Columns.IndexOf(col2);
			return (i1 < 0 ? int.MaxValue : i1).CompareTo(i2 < 0 ? int.MaxValue : i2);
		}

		/// <summary>A record's fields (one row), in the order of the columns of the table DesignTableName.</summary>
        private void DisplayFormOrCustomTable(System.Data.DataTable tbl, string DesignTableName)
		{
			// "WHERE false" brings back the table's columns without any rows.
			m_designTable = CO_DB.SQL.Table("SELECT * FROM " + DesignTableName + " WHERE false");
			List<string> names = new List<string>();
			foreach (DataColumn col in tbl.Columns)
				names.Add(col.ColumnName);
			names.Sort(OrderColumnsByDesignTable);
			Dictionary<string, string> columns = new Dictionary<string, string>();
			foreach (string col in names)
				columns[col] = Caption(col);
			AddSection("Details");
			// Must be set before DisplayTableInOrder runs, because that method uses it to decide
			// where the rows go.
			m_recordTable = tbl;
			DisplayTableInOrder(tbl, columns);
		}

		/// <summary>The rows of a table under the heading AliasTableName, their fields in the table's order.</summary>
		private void DisplayDataTable(System.Data.DataTable tbl, string AliasTableName)
		{
			Dictionary<string, string> columns = new Dictionary<string, string>();
			foreach (DataColumn col in tbl.Columns)
				columns[col.ColumnName] = Caption(col.ColumnName);
			// The heading shows the row count, e.g. "Appointments (3)"; an empty list still gets a
			// "(0)" section with no children.
			AddSection(AliasTableName + " (" + tbl.Rows.Count + ")");
			DisplayTableInOrder(tbl, columns);
		}

		/// <summary>Each row as a node of the section (its first value) with a node a field, and as lines of text.</summary>
		private void DisplayTableInOrder(System.Data.DataTable tbl, Dictionary<string,string> columns)
		{
			// For a list row, the first non-empty value becomes the row's node and a title line;
			// each later non-empty field becomes a child node "Caption: value" and an indented
			// text line. For example, a row whose staff is empty and whose type is "Review" gives
			// a node labelled with the start value, with children "Finish: …", "Type: Review" and
			// so on, and no Staff entry. A row whose values are all empty adds nothing.
			foreach (DataRow row in tbl.Rows)
			{
				// A record's own fields go straight under its section; a row of a list under a node of its first value.
				TreeListNode rowNode = tbl == m_recordTable ? m_section : null;
				foreach (KeyValuePair<string, string> col in columns)
				{
					string value = Value(row[col.Key]);
					if (value.Length == 0)
						continue;
					if (rowNode == null)
					{
						rowNode = m_section.AppendNode(new object[] { value });
						// Tag is read before the text is appended, so it is the offset where this
						// node's line begins.
						rowNode.Tag = rtb.TextLength;
						AppendText(value + "\n", m_fontFieldTitle);
						continue;
					}
					rowNode.AppendNode(new object[] { col.Value + ": " + value }).Tag = rtb.TextLength;
					AppendText("    " + col.Value + ": ", m_fontFieldName);
					AppendText(value + "\n", m_fontFieldValue);
				}
			}
			// A blank line follows every table, even one with no rows.
			AppendText("\n", m_fontFieldName);
		}

		private void AddSection(string Title)
		{
			// Later rows attach to m_section, so a section must be added before its rows are
			// displayed.
			m_section = treeList1.AppendNode(new object[] { Title });
			m_section.Tag = rtb.TextLength;
			AppendText(Title + "\n", m_fontFieldHeader);
		}

		private void AppendText(string Text, System.Drawing.Font Font)
		{
			// The caret moves to the end and the font is set before appending, so the new text
			// takes that font and not the font at the caret's previous position.
			rtb.SelectionStart = rtb.TextLength;
			rtb.SelectionFont = Font;
			rtb.AppendText(Text);
		}

		/// <summary>
		/// Underscores become spaces and the first letter is upper-cased, e.g. "start_date" gives
		/// "Start date"; an empty name stays empty.
		/// </summary>
		private static string Caption(string Column)
		{
			string text = Column.Replace('_', ' ');
			return text.Length == 0 ? text : char.ToUpper(text[0]) + text.Substring(1);
		}

		/// <summary>
		/// Dates at exactly midnight show only the short date; other dates use "g", the short date
		/// plus short time. Null and DBNull give "", which makes DisplayTableInOrder skip the
		/// field. Any other value is converted and trimmed.
		/// </summary>
		private static string Value(object Value)
		{
			if (Value is DateTime d)
				return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g");
			return Value == null || Value == DBNull.Value ? "" : Convert.ToString(Value).Trim();
		}

		private void popupContainerEdit1_Resize(object sender, EventArgs e)
		{
			// The column header panel is hidden by setting its height to 0 each time the editor
			// resizes.
			treeList1.ColumnPanelRowHeight = 0;
		}
		private void treeList1_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
		{
			// Starts an update batch that treeList1_AfterCollapse ends under the same one-child
			// test. The two tests must stay the same, or a batch could be left open and the tree
			// would stop repainting.
			if (e.Node.Nodes.Count == 1) e.Node.TreeList.BeginUpdate();
		}

		/// <summary>
		/// Ends the update batch begun before a node with exactly one child collapsed.
		/// </summary>
		private void treeList1_AfterCollapse(object sender, NodeEventArgs e)
		{
			if (e.Node.Nodes.Count == 1) e.Node.TreeList.EndUpdate();
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>The text scrolls to the part the focused node shows.</summary>
		private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Only nodes whose Tag holds an int offset scroll the text; a null node is ignored.
			if (e.Node?.Tag is int start)
			{
				rtb.Select(start, 0);
				rtb.ScrollToCaret();
			}
		}

		private void btPrint_Click(object sender, EventArgs e)
		{
			// The preview prints the tree, not the rich text.
			cPrintPreview.PreviewTreeList(Text, Name, treeList1);
		}

		private void btToWP_Click(object sender, EventArgs e)
		{
		}
		#region Mouse Hover
		private TreeListNode m_hotNode = null;
		/// <summary>
		/// Refreshes both the old and the new node, so the old one loses its blue colour and the
		/// new one gains it through treeList1_NodeCellStyle.
		/// </summary>
		private TreeListNode HotTrackNode
		{
			get { return m_hotNode; }
			set
			{
				if (value != m_hotNode)
				{
					if (m_hotNode != null)
						treeList1.RefreshNode(m_hotNode);
					m_hotNode = value;
					if (m_hotNode != null)
						treeList1.RefreshNode(m_hotNode);
				}
			}
		}

		private void treeList1_MouseMove(object sender, MouseEventArgs e)
		{
			// The hand cursor appears only over nodes that have children, the same nodes that turn
			// blue.
			TreeListHitInfo hitInfo = treeList1.CalcHitInfo(new Point(e.X, e.Y));
			HotTrackNode = hitInfo.Node;
			if (HotTrackNode != null && HotTrackNode.HasChildren)
				treeList1.Cursor = System.Windows.Forms.Cursors.Hand;
			else
				treeList1.Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void treeList1_MouseLeave(object sender, EventArgs e)
		{
			HotTrackNode = null;
		}
		private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			// Colours the hovered node blue only when it has children; leaf field lines keep their
			// normal colour.
			if (HotTrackNode != null && e.Node == HotTrackNode && HotTrackNode.HasChildren)
			{
				e.Appearance.ForeColor = System.Drawing.Color.Blue;
			}
		}
		#endregion

		/// <summary>A click on a node without children closes the drop-down.</summary>
		private void treeList1_MouseClick(object sender, MouseEventArgs e)
		{
			TreeListNode node = treeList1.CalcHitInfo(e.Location).Node;
			if (node != null && !node.HasChildren)
				popupContainerEdit1.ClosePopup();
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
		/// <summary>
		/// treeList1 sits inside popupContainerControl1, which popupContainerEdit1 shows as its
		/// drop-down; the tree's events wire up hover, scroll-to-text and closing the drop-down.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btClose = new DevExpress.XtraEditors.SimpleButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btToWP = new DevExpress.XtraEditors.SimpleButton();
			this.rtb = new MyExtendedRichTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.panel3 = new System.Windows.Forms.Panel();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.popupContainerControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.btClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 40;
			this.panel1.Name = "panel1";
			// 
			// btClose
			// 
			this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btClose.Location = new System.Drawing.Point(600, 8);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(80, 24);
			this.btClose.Text = "Close";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btToWP);
			this.panel4.Controls.Add(this.btPrint);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Name = "panel4";
			this.panel4.Width = 200;
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(8, 8);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(80, 24);
			this.btPrint.Text = "Print";
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btToWP
			// 
			this.btToWP.Location = new System.Drawing.Point(96, 8);
			this.btToWP.Name = "btToWP";
			this.btToWP.Size = new System.Drawing.Size(96, 24);
			this.btToWP.Text = "To WordPad";
			this.btToWP.Click += new System.EventHandler(this.btToWP_Click);
			// 
			// treeList1
			// 
			this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList1.Name = "treeList1";
			this.treeList1.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeList1_BeforeCollapse);
			this.treeList1.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCollapse);
			this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
			this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
			this.treeList1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseMove);
			this.treeList1.MouseLeave += new System.EventHandler(this.treeList1_MouseLeave);
			this.treeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseClick);
			// 
			// popupContainerControl1
			// 
			this.popupContainerControl1.Controls.Add(this.treeList1);
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(300, 400);
			// 
			// popupContainerEdit1
			// 
			this.popupContainerEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.popupContainerEdit1.Name = "popupContainerEdit1";
			this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
			this.popupContainerEdit1.Resize += new System.EventHandler(this.popupContainerEdit1_Resize);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.popupContainerEdit1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Height = 28;
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(4);
			// 
			// rtb
			// 
			this.rtb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtb.Name = "rtb";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.rtb);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Name = "panel3";
			// 
			// captionBar1
			// 
			this.captionBar1.Caption = "Clinical Summary";
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Name = "captionBar1";
			// 
			// frmClinicalSummary
			// 
			this.ClientSize = new System.Drawing.Size(690, 560);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.popupContainerControl1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.captionBar1);
			this.Controls.Add(this.panel1);
			this.Name = "frmClinicalSummary";
			this.Text = "Clinical Summary";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClinicalSummary_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmClinicalSummary_FormClosed);
			this.popupContainerControl1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

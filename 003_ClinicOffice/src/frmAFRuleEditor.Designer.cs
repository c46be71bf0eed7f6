using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    // The fee rule editor's controls (its first-commit file declares them and has no designer half): the rule's
    // name, disabled mark, fee (fixed amount or percentage), when it is earned, credits, notes; the items and
    // staff it covers on the right; OK, Cancel, Delete.
    public partial class frmAFRuleEditor
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            captionBar1 = new DraraTix.CaptionBar { Dock = DockStyle.Top, Height = 30, Text = "Associate fee rule" };
            panel1 = new Panel { Dock = DockStyle.Fill };
            label7 = Label("Rule name", 10, 10);
            edRuleName = new TextEdit { Name = "edRuleName", Location = new Point(10, 30), Width = 280 };
            cbDisableRule = Check("cbDisableRule", "Rule disabled", 10, 58, -1);
            label2 = Label("Fee", 10, 90);
            rbFixedAmount = Check("rbFixedAmount", "Fixed amount", 10, 110, 0);
            edFixedAmt = new SpinEdit { Name = "edFixedAmt", Location = new Point(150, 110), Width = 100 };
            rbPercentage = Check("rbPercentage", "Percentage", 10, 140, 0);
            edPercentage = new SpinEdit { Name = "edPercentage", Location = new Point(150, 140), Width = 100 };
            label10 = Label("Earned when", 10, 172);
            rbPaymentReceived = Check("rbPaymentReceived", "Payment received", 10, 192, 1);
            rbInvoiceRaised = Check("rbInvoiceRaised", "Invoice raised", 150, 192, 1);
            cbProcessCredits = Check("cbProcessCredits", "Process credits", 10, 222, -1);
            cbAppStatus = Check("cbAppStatus", "Appointment status", 10, 252, -1);
            edAppStatus = new MyGridLookupEdit { Name = "edAppStatus", Location = new Point(150, 252), Width = 140, Visible = false };
            label11 = Label("Notes", 10, 284);
            edNotes = new MemoEdit { Name = "edNotes", Location = new Point(10, 304), Size = new Size(280, 180) };
            Chooser("items", 10, 2, tsiSelectAll_Click, tsiSelectNone_Click, out label6, out rbAllItems, out rbSelectedItems, out lbSelectAll1, out lbDiv1, out lbSelectNone1);
            gridControlItems = new GridControl { Name = "gridControlItems", Location = new Point(310, 56), Size = new Size(380, 250) };
            viewItems = new GridView { GridControl = gridControlItems };
            gridControlItems.MainView = viewItems;
            viewItems.Columns.AddRange(new[] {
                new GridColumn { FieldName = "checked", Caption = " ", Visible = true, Width = 30 },
                new GridColumn { FieldName = "code", Caption = "Code", Visible = true, Width = 80, OptionsColumn = { AllowEdit = false } },
                new GridColumn { FieldName = "description", Caption = "Item", Visible = true, Width = 200, OptionsColumn = { AllowEdit = false } },
                new GridColumn { FieldName = "category", Caption = "Category", Visible = true, Width = 100, OptionsColumn = { AllowEdit = false } } });
            Chooser("staff", 316, 3, tsiSelectAll2_Click, tsiSelectNone2_Click, out labelControl1, out rbAllStaff, out rbSelectedStaff, out lbSelectAll2, out lbDiv2, out lbSelectNone2);
            clbStaff = new CheckedListBoxControl { Name = "clbStaff", Location = new Point(310, 362), Size = new Size(380, 122) };
            labelControl3 = Label("", 10, 494);
            btDelete = new SimpleButton { Name = "btDelete", Text = "Delete", Location = new Point(10, 500) };
            btOK = new SimpleButton { Name = "btOK", Text = "OK", Location = new Point(530, 500) };
            btCancel = new SimpleButton { Name = "btCancel", Text = "Cancel", Location = new Point(615, 500), DialogResult = DialogResult.Cancel };
            lbStatusBar = new ToolStripStatusLabel();
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.Add(lbStatusBar);
            images16 = new ImageList(components);
            dxValidationProvider1 = new DXValidationProvider(components);

            tsiShowHide = Item("Hide", tsiShowHide_Click);
            tsiExpand = Item("Expand all", tsiExpand_Click);
            tsiCollapse = Item("Collapse all", tsiCollapse_Click);
            tsiSelectAll = Item("Select all", tsiSelectAll_Click);
            tsiSelectNone = Item("Select none", tsiSelectNone_Click);
            tsiSelectGroup = Item("Select category", tsiSelectGroup_Click);
            tsiUnselectGroup = Item("Unselect category", tsiUnselectGroup_Click);
            tsiShowInactiveItems = Item("Show inactive items", tsiShowInactiveItems_Click);
            tsiDiv1 = new ToolStripSeparator(); tsiDiv2 = new ToolStripSeparator(); tsiDiv3 = new ToolStripSeparator();
            tsiDiv4 = new ToolStripSeparator(); tsiDiv5 = new ToolStripSeparator();
            cmsItems = new ContextMenuStrip(components);
            cmsItems.Items.AddRange(new ToolStripItem[] { tsiShowHide, tsiDiv1, tsiExpand, tsiCollapse, tsiDiv2, tsiSelectAll, tsiSelectNone, tsiDiv3, tsiSelectGroup, tsiUnselectGroup, tsiDiv5, tsiShowInactiveItems });
            cmsItems.Opening += cmsItems_Opening;
            gridControlItems.ContextMenuStrip = cmsItems;
            tsiSelectAll2 = Item("Select all", tsiSelectAll2_Click);
            tsiSelectNone2 = Item("Select none", tsiSelectNone2_Click);
            tsiShowDeletedStaff = Item("Show deleted staff", tsiShowDeletedStaff_Click);
            cmsStaff = new ContextMenuStrip(components);
            cmsStaff.Items.AddRange(new ToolStripItem[] { tsiSelectAll2, tsiSelectNone2, tsiDiv4, tsiShowDeletedStaff });
            clbStaff.ContextMenuStrip = cmsStaff;

            viewItems.CustomDrawGroupRow += viewItems_CustomDrawGroupRow;
            viewItems.RowCellStyle += viewItems_RowCellStyle;
            viewItems.RowClick += viewItems_RowClick;
            clbStaff.DrawItem += clbStaff_DrawItem;
            cbDisableRule.CheckedChanged += cbDisableRule_CheckedChanged;
            cbAppStatus.CheckedChanged += (s, e) => UpdateControls();
            foreach (CheckEdit rb in new[] { rbFixedAmount, rbPercentage, rbPaymentReceived, rbInvoiceRaised, rbAllItems, rbSelectedItems, rbAllStaff, rbSelectedStaff })
                rb.CheckedChanged += rb_CheckedChanged;
            btOK.Click += btOK_Click;
            btDelete.Click += btDelete_Click;

            panel1.Controls.AddRange(new Control[] { label7, edRuleName, cbDisableRule, label2, rbFixedAmount, edFixedAmt, rbPercentage, edPercentage,
                label10, rbPaymentReceived, rbInvoiceRaised, cbProcessCredits, cbAppStatus, edAppStatus, label11, edNotes, label6, rbAllItems,
                rbSelectedItems, lbSelectAll1, lbDiv1, lbSelectNone1, gridControlItems, labelControl1, rbAllStaff, rbSelectedStaff, lbSelectAll2,
                lbDiv2, lbSelectNone2, clbStaff, labelControl3, btDelete, btOK, btCancel });
            Controls.Add(panel1);
            Controls.Add(captionBar1);
            Controls.Add(statusStrip1);
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(700, 560);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Associate Fee Rule";
            Name = "frmAFRuleEditor";
            FormClosed += frmAFRuleEditor_FormClosed;
            Shown += frmRecallEditor_Shown;
            Resize += frmAFRuleEditor_Resize;
        }

        private static LabelControl Label(string Text, int X, int Y) { return new LabelControl { Text = Text, Location = new Point(X, Y), AutoSize = true }; }

        private static CheckEdit Check(string Name, string Text, int X, int Y, int RadioGroup)
        {
            var c = new CheckEdit { Name = Name, Text = Text, Location = new Point(X, Y), Width = 135 };
            c.Properties.RadioGroupIndex = RadioGroup;
            return c;
        }

        /// <summary>The caption, All / Selected choice and Select all | None links above the items or staff list.</summary>
        private static void Chooser(string What, int Y, int RadioGroup, System.EventHandler SelectAll, System.EventHandler SelectNone, out LabelControl Caption,
            out CheckEdit All, out CheckEdit Selected, out DraraTix.HyperlinkLabel SelectAllLink, out LabelControl Divider, out DraraTix.HyperlinkLabel SelectNoneLink)
        {
            string name = char.ToUpper(What[0]) + What.Substring(1);
            Caption = Label(name, 310, Y);
            All = Check("rbAll" + name, "All " + What, 310, Y + 20, RadioGroup);
            Selected = Check("rbSelected" + name, "Selected " + What, 420, Y + 20, RadioGroup);
            SelectAllLink = Link("Select all", 540, Y + 20, SelectAll);
            Divider = Label("|", 610, Y + 20);
            SelectNoneLink = Link("None", 620, Y + 20, SelectNone);
        }

        private static DraraTix.HyperlinkLabel Link(string Text, int X, int Y, System.EventHandler Click)
        {
            var l = new DraraTix.HyperlinkLabel { Text = Text, Location = new Point(X, Y), AutoSize = true };
            l.Click += Click;
            return l;
        }

        private static ToolStripMenuItem Item(string Text, System.EventHandler Click) { return new ToolStripMenuItem(Text, null, Click); }
    }
}

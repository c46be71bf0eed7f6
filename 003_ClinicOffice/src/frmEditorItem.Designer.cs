using System;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>The item editor's controls, placed and wired by their names.</summary>
    public partial class frmEditorItem
    {
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private TextEdit edCode;
        private TextEdit edDescription;
        private TextEdit edCategory;
        private CalcEdit edUnitCost;
        private CalcEdit edTaxPercent;
        private CheckEdit cbActive;
        private TextEdit edStock;
        private MyGridLookupEdit edOwner;

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1" };
            this.edCode = new TextEdit();
            this.edDescription = new TextEdit();
            this.edCategory = new TextEdit();
            this.edUnitCost = new CalcEdit();
            this.edTaxPercent = new CalcEdit();
            this.cbActive = new CheckEdit();
            this.edStock = new TextEdit();
            this.edOwner = new MyGridLookupEdit();
            AddFieldRows(this.layoutControl1, Tuple.Create("Code", (Control)edCode), Tuple.Create("Description", (Control)edDescription),
                Tuple.Create("Category", (Control)edCategory), Tuple.Create("Unit Cost", (Control)edUnitCost), Tuple.Create("Tax %", (Control)edTaxPercent),
                Tuple.Create("", (Control)cbActive), Tuple.Create("In Stock", (Control)edStock), Tuple.Create("Practitioner", (Control)edOwner));
            this.layoutControl1.Controls.Add(new Label { Text = "(empty: not kept in stock)", Location = new Point(380, 12 + 6 * 30 + 3), AutoSize = true });
            this.cbActive.Properties.Caption = "Active";
            this.edOwner.Properties.DisplayMember = "name";
            this.edOwner.Properties.ValueMember = "id";
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorItem";
            this.Text = "Item";
            SetupLayoutControl(this.layoutControl1, "item");
            this.edOwner.Properties.DataSource = SQL.Table("SELECT id, name FROM staff ORDER BY name");
        }
    }
}

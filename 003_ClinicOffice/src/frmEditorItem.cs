using System;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The item editor (the first commit opens it, as the controller opens a record of type Item, and has no
    /// file): a row of table item as the program reads it elsewhere: its code, description and category, unit
    /// cost and tax rate (what a charge, invoice, quote or purchase-order line takes from it), whether it is
    /// active, its stock (none: not kept in stock) and the practitioner it belongs to.
    /// </summary>
    public partial class frmEditorItem : frmEditorBaseRec
    {
        public frmEditorItem()
        {
            InitializeComponent();
            Records.Add(new cDBBaseRec("item"));
            setRecordType(eRecordType.Item);
        }

        /// <summary>An item with no description is not stored; the user is told so.</summary>
        protected override bool CanSaveRecord()
        {
            if (edDescription.Text.Trim() != "")
                return true;
            cError.ShowWarning("Please enter the item's description.", Text);
            return false;
        }

        protected override void ReadCtrlsFromRec()
        {
            cDBBaseRec rec = GetRecord();
            edCode.Text = rec.Str("code");
            edDescription.Text = rec.Str("description");
            edCategory.Text = rec.Str("category");
            edUnitCost.Value = rec.Row["unitcost"] is DBNull ? 0m : (decimal)rec.Row["unitcost"];
            edTaxPercent.Value = rec.Row["taxpercent"] is DBNull ? 0m : (decimal)rec.Row["taxpercent"];
            cbActive.Checked = !(rec.Row["active"] is bool active) || active;
            edStock.Text = rec.Str("stock");
            edOwner.EditValue = rec.Row["owner_staff_id"] is DBNull ? null : rec.Row["owner_staff_id"];
        }

        protected override void WriteCtrlsToRec()
        {
            cDBBaseRec rec = GetRecord();
            rec.SetField("code", edCode.Text.Trim());
            rec.SetField("description", edDescription.Text.Trim());
            rec.SetField("category", edCategory.Text.Trim());
            rec.SetField("unitcost", edUnitCost.Value);
            rec.SetField("taxpercent", edTaxPercent.Value);
            rec.SetField("active", cbActive.Checked);
            rec.SetField("stock", int.TryParse(edStock.Text.Trim(), out int stock) ? (object)stock : null);
            rec.SetField("owner_staff_id", edOwner.EditValue);
        }

        protected override string getRecordName()
        {
            return "Item " + edCode.Text + " " + edDescription.Text;
        }
    }
}

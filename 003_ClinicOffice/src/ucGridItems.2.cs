/*
 * Lists billing items from client_items in a ucGridBase grid, with editing disabled, and controls
 * how they are deleted. OnInitialize sets the table, key and sequence before the base routine
 * runs, then rebuilds columns for code, price, Medicare, HICAPS and DVA fields, plus audit fields.
 * DeleteRecord checks whether any invoice line in client_invoices_items refers to the item. Unused
 * items go through the base delete; items in use need confirmation and are then removed with a
 * direct DELETE, taking the selected rows out of the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;

namespace ClinicOffice
{
	public class ucGridItems : ucGridBase
	{

    // *****************************************************************
    public ucGridItems()
    // *****************************************************************
		{
			this.InitializeComponent();
		}


    // *****************************************************************
    public override void OnInitialize()
    // *****************************************************************
    {
      // These are set before base.OnInitialize is called, so the base routine already has this
      // view's table, key and sequence.
      this.Tag = ViewId.Item;
      this.PrimaryTable = "client_items";
      this.PrimaryKeyField = "item_id";
      this.PrimarySequence = "client_items_item_id_seq";
      this.EnableEdit = false;

      base.OnInitialize(); // Call the base initialize routine

      // Columns are rebuilt only when the base has created a grid, and they are removed from the
      // last index down so the indexes stay valid.
      if (this.PrimaryViewGrid != null)
      {
        // If there were no columns in the data layout, make sure they are cleared
        for (int i = this.PrimaryView.Columns.Count - 1; i >= 0; i--)
          this.PrimaryView.Columns.RemoveAt(i);

        this.InitColumn("billing_code", "ID", Glob.COL_STRING, 80);
        this.InitColumn("item_description", "Description", Glob.COL_STRING, 700);
        this.InitColumn("billing_unit", "Unit", Glob.COL_STRING, 80);
        // Some columns pass an unbound column type as a fifth argument (Decimal, String, Integer,
        // Boolean, DateTime); the others leave it out.
        this.InitColumn("unit_price", "Price", Glob.COL_MONEY, 80, DevExpress.Data.UnboundColumnType.Decimal);
        this.InitColumn("australia_medicare_units", "Medicare Unit", Glob.COL_STRING, 160, DevExpress.Data.UnboundColumnType.String);

        this.InitColumn("hicaps_item_type", "HICAPS Item Type", Glob.COL_STRING, 140);
        this.InitColumn("hicaps_category_type", "HICAPS Category Type", Glob.COL_STRING, 140);
        this.InitColumn("medicare_category", "MEdicare Category", Glob.COL_STRING, 140, DevExpress.Data.UnboundColumnType.Integer);
        this.InitColumn("medicare_default_use", "Medicare Default Use", Glob.COL_YESNO, 140, DevExpress.Data.UnboundColumnType.Boolean);
        this.InitColumn("dva_category", "DVA Category", Glob.COL_STRING, 140);
        this.InitColumn("dva_sub_category", "DVA Sub-Category", Glob.COL_STRING, 140);
        this.InitColumn("dva_default_use", "DVA Default Use", Glob.COL_YESNO, 140, DevExpress.Data.UnboundColumnType.Boolean);
        this.InitColumn("modified_by", "Last Modified By", Glob.COL_STRING, 120);
        this.InitColumn("modified_date", "Last Modified Date", Glob.COL_DATE, 140, DevExpress.Data.UnboundColumnType.DateTime);
      }
    }


    // *****************************************************************
    public override void OnActivated()
    // *****************************************************************
    {
      base.OnActivated();
    }


    // *****************************************************************
    protected override void DeleteRecord()
    // *****************************************************************
    {
      // A null key is treated as no selection, and nothing is deleted.
      object[] PK = this.GetCurrentPK(1);
      if (PK == null)
        this.MsgBox.Show("No record selected to delete. Cannot continue." + PK + ".");
      else
      {
        // If no rows match the selected key, the method ends without doing anything.
        DataTable dt = this.GetRowsByID(this.PrimaryKeyField, PK[0]);

        if (dt.Rows.Count > 0)
        {
          bool inUse = false;
          foreach (DataRow row in dt.Rows)
          {
            // Counts invoice lines that use this item; the first row with any match sets inUse and
            // ends the scan.
            if (this.MainDB.CountRows(_dbControl, "client_invoices_items", "item_id = " + row["item_id"]) > 0)
            {
              inUse = true;
              break;
            }
          }

          // If the item is not used in any invoice
          if (!inUse)
            base.DeleteRecord();

          // Otherwise, ask the user before proceeding
          else
          {
            // Nothing is deleted unless the user answers Yes; per the message, invoice lines that
            // use the item are left as they are.
            if (this.MsgBox.Show(this.Tag, "There is a record on the database that uses this item." +
                          "\n\nAre you sure to delete this item from the list?\n" +
                          "This change cannot be undone. All records in the database remain unchanged.", "Delete Item", MessageBox.Buttons.YesNo, MessageBox.Icons.Question) == MessageBox.ResultYes)
            {
              foreach (DataRow row in dt.Rows)
              {
                // The item row is deleted with a direct statement instead of the base delete
                // routine.
                int result = this.MainDB.Execute(_dbControl, "DELETE FROM client_items WHERE item_id = " + row["item_id"]);
                // OK removes the selected grid rows. A negative result is logged as changed or
                // deleted, and the rows are removed too. Any other value throws.
                if (result == Engine.ENGINE_RESULT_OK) // Otherwise, ASSUME it was deleted - the same as a record lock situation! )
                  this.PrimaryView.DeleteSelectedRows();
                else if (result < 0)
                {
                  this.MainDB.Log(this.UserName, this.ModuleName, "Record Changed/Deleted", PK.ToString(), "Id", "client_items");
                  this.PrimaryView.DeleteSelectedRows();
                }
                else
                  throw new Exception("ClinicOffice Engine Error: " + result);
              }
            }
          }
        }
      }
    }


    // *****************************************************************
    protected override void Dispose(bool disposing)
    // *****************************************************************
		{
			base.Dispose(disposing);
		}


		#region Component Designer generated code
    // *****************************************************************
		private void InitializeComponent()
    // *****************************************************************
		{
			//
			// ucGridItems
			//
			this.Name = "ucGridItems";
      this.Size = new System.Drawing.Size(982, 435);

		}
		#endregion
	}
}

/*
 * Keeps a cached copy of the stock items table (one row per item and clinic, with qty and
 * reorderrem) and keeps stock counts in line when invoices, credit notes or charges are deleted.
 * The lookups IsStockItem, GetStockQuantity, GetStockReorderReminder and AdjustStock read the
 * cache field directly, so the cache must first be loaded through StockItemsTable,
 * RefreshStockItems or GetLowStockItems. The deletion paths group invoice lines per stock item
 * with GetStockItemsFromLines and pass each total to AdjustStock, which updates the database and
 * then the cached row. The Has checks return false whenever the stock-with-books config option is
 * off.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Windows.Forms;
using CO_DB;

#endregion

namespace ClinicOffice
{
    public static class cStockController
    {
        #region Fields

        /// <summary>
        /// Null until first loaded, and not reloaded automatically afterwards except by
        /// RefreshStockItems.
        /// </summary>
        private static DataTable m_tblStockItems;

        #endregion

        #region Properties

        /// <summary>
        /// Loads the table on first access, so code that reads the cache through this property
        /// never sees null.
        /// </summary>
        public static DataTable StockItemsTable
        {
            get
            {
                if (m_tblStockItems == null)
                {
                    RefreshStockItems();
                }

                return m_tblStockItems;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Replaces the cache with a fresh read of every stock item row.
        /// </summary>
        public static void RefreshStockItems()
        {
            m_tblStockItems = DB.GetTable("tblstockitems", "stockitem_id", "");
        }

        /// <summary>
        /// Two-step test: the item must exist somewhere in the cache, and then a row for this item
        /// and this clinic must exist.
        /// </summary>
        public static bool IsStockItem(long item_id, long clinic_id)
        {
            if (!DB.IsRecord(m_tblStockItems, "item_id", item_id))
            {
                return false;
            }

            DataRow Row =
                RowFinder.Find(m_tblStockItems,
                               RowFinder.Connect(RowFinder.Equals("item_id", item_id),
                                                 RowFinder.Equals("clinic_id", clinic_id)));
            return Row != null;
        }

        /// <summary>
        /// Returns 0 both when the item is not stocked at the clinic and when its quantity is 0, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public static int GetStockQuantity(long item_id, long clinic_id)
        {
            if (!DB.IsRecord(m_tblStockItems, "item_id", item_id))
            {
                return 0;
            }

            DataRow Row =
                RowFinder.Find(m_tblStockItems,
                               RowFinder.Connect(RowFinder.Equals("item_id", item_id),
                                                 RowFinder.Equals("clinic_id", clinic_id)));

            if (Row == null)
            {
                return 0;
            }
            else
            {
                return DBValue.ForceInteger(Row["qty"]);
            }
        }

        /// <summary>
        /// Same lookup as GetStockQuantity, returning the reorderrem column; 0 also means not
        /// found.
        /// </summary>
        public static int GetStockReorderReminder(long item_id, long clinic_id)
        {
            if (!DB.IsRecord(m_tblStockItems, "item_id", item_id))
            {
                return 0;
            }

            DataRow Row =
                RowFinder.Find(m_tblStockItems,
                               RowFinder.Connect(RowFinder.Equals("item_id", item_id),
                                                 RowFinder.Equals("clinic_id", clinic_id)));

            if (Row == null)
            {
                return 0;
            }
            else
            {
                return DBValue.ForceInteger(Row["reorderrem"]);
            }
        }

        /// <summary>
        /// Totals line quantities per item for lines whose item is stocked at the given clinic,
        /// e.g. lines for item 7 with qty 2 and qty 3 give {7: 5}; lines for non-stock items are
        /// skipped.
        /// </summary>
        public static Dictionary<long, int> GetStockItemsFromLines(DataTable tblLines, long clinic_id)
        {
            Dictionary<long, int> Result;
			
			int index;
			DataRow Row;
			int qty;

            Result = new Dictionary<long, int>();
            foreach (DataRow tempLoopVar_Row in tblLines.Rows)
            {
                Row = tempLoopVar_Row;
                if (IsStockItem(DBValue.ForceInteger(Row["item_id"]), clinic_id))
                {
                    qty = DBValue.ForceInteger(Row["qty"]);
                    index = DBValue.ForceInteger(Row["item_id"]);
                    if (Result.ContainsKey(index))
                    {
                        Result[index] = Result[index] + qty;
                    }
                    else
                    {
                        Result[index] = qty;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Gives current minus previous for every item in either map: prev {1:3, 2:5} and current
        /// {1:4, 3:2} give {1:1, 2:-5, 3:2}; an item with the same quantity in both maps appears
        /// with 0.
        /// </summary>
        public static Dictionary<long, int> GetStockDifference(Dictionary<long, int> PrevItems,
                                                               Dictionary<long, int> CurrentItems)
        {
            Dictionary<long, int> Result;
			
			bool bFound;
			long index;
			int qty;
			int NewQty;

            Result = new Dictionary<long, int>();
            foreach (long tempLoopVar_index in PrevItems.Keys)
            {
                index = tempLoopVar_index;
                bFound = false;
                qty = PrevItems[index];
                // This inner loop only tests whether the previous key is present in CurrentItems.
                foreach (long tempLoopVar_CIndex in CurrentItems.Keys)
                {
                    if (index == tempLoopVar_CIndex)
                    {
                        NewQty = CurrentItems[index];
                        Result[index] = NewQty - qty;

                        bFound = true;
                        break;
                    }
                }

                if (!bFound)
                {
                    Result[index] = -qty;
                }
            }

            // Items present only in the current map are added with their full quantity.
            foreach (long tempLoopVar_index2 in CurrentItems.Keys)
            {
                index = tempLoopVar_index2;

                if (!PrevItems.ContainsKey(index))
                {
                    qty = CurrentItems[index];
                    Result[index] = qty;
                }
            }

            return Result;
        }

        /// <summary>
        /// Adds Delta to the stored quantity of this item at this clinic; items that are not
        /// stocked there are only noted in debug output, and a zero Delta writes nothing.
        /// </summary>
        public static void AdjustStock(long item_id, long clinic_id, int Delta)
        {
            string set_clause;
            string WHEREClause;
            DbCommand cmd;

            if (!DB.IsRecord(m_tblStockItems, "item_id", item_id))
            {
                Debug.Print("Not a stock item: " + Convert.ToString(item_id));
                return;
            }

            DataRow Row =
                RowFinder.Find(m_tblStockItems,
                               RowFinder.Connect(RowFinder.Equals("item_id", item_id),
                                                 RowFinder.Equals("clinic_id", clinic_id)));

            if (Row == null)
            {
                Debug.Print("Not present for this clinic: " + Convert.ToString(item_id) + ", " +
                            Convert.ToString(clinic_id));
                return;
            }


            if (Delta != 0)
            {
                // A negative Delta gives "qty = qty + -2", which adds the negative amount.
                set_clause = "qty = qty + " + Convert.ToString(Delta);
                WHEREClause = "{stockitem_id} = " + Convert.ToString(Row["stockitem_id"]);
                DB.UpdateRecords("tblStockItems", set_clause, WHEREClause, out cmd);
                // The cached row is updated after the database write so that later quantity
                // lookups match without a reload.
                Row["qty"] = DBValue.ForceInteger(Row["qty"]) + Delta;
            }
        }

        /// <summary>
        /// Queries the database rather than the cache, returning rows where qty is at or below
        /// reorderrem, e.g. qty 5 with reorderrem 5 is included and qty 6 is not.
        /// </summary>
        public static DataTable GetLowStockItems(long clinic_id)
        {
            if (m_tblStockItems == null)
            {
                RefreshStockItems();
            }


            return DB.GetTable("", "",
                               "SELECT * FROM {tblStockItems} si INNER JOIN {tblItems} i ON si.item_id = i.item_id WHERE (si.qty <= si.reorderrem) AND clinic_id = " +
                               Convert.ToString(clinic_id));
        }

        /// <summary>
        /// Each line is checked against the clinic on that line; the first stock line found returns
        /// true.
        /// </summary>
        public static bool InvHasStockItems(long inv_id)
        {
            DataTable tblLines;
			DataRow Row;

            if (!IntController.IsConfigOption(cDBIntegrityConstants.CF_CHK_ALL_STOCK_W_BOOKS))
            {
                return false;
            }

            tblLines = DB.GetTable("tblInvoiceLines", "", "taxpoint_id = " + Convert.ToString(inv_id));

            foreach (DataRow tempLoopVar_Row in tblLines.Rows)
            {
                Row = tempLoopVar_Row;
                if (IsStockItem(DBValue.ForceInteger(Row["item_id"]), DBValue.ForceInteger(Row["clinic_id"])))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the first line's clinic for every line and expects at least one line, since Rows[0]
        /// throws on an invoice with none. Each item total is added back to stock.
        /// </summary>
        public static void AdjustStockOnDeleteInvoice(long inv_id)
        {
            DataTable tblLines;
            Dictionary<long, int> Items;

            tblLines = DB.GetTable("tblInvoiceLines", "", "taxpoint_id = " + Convert.ToString(inv_id));

            Items = GetStockItemsFromLines(tblLines, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]));

            foreach (long tempLoopVar_Item_id in Items.Keys)
            {
                AdjustStock(tempLoopVar_Item_id, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]),
                            Items[tempLoopVar_Item_id]);
            }
        }

        public static bool CreditHasStockItems(long credit_id)
        {
            DataTable tblLines;
			DataRow tempLoopVar_Row;
			DataRow Row;

            if (!IntController.IsConfigOption(cDBIntegrityConstants.CF_CHK_ALL_STOCK_W_BOOKS))
            {
                return false;
            }

            tblLines = DB.GetTable("tblInvoiceLines", "", "credit_id = " + Convert.ToString(credit_id));
            foreach (DataRow tempLoopV2_Row in tblLines.Rows)
            {
                tempLoopVar_Row = tempLoopV2_Row;
                Row = tempLoopVar_Row;
                if (IsStockItem(DBValue.ForceInteger(Row["item_id"]), DBValue.ForceInteger(Row["clinic_id"])))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same grouping as for invoices, but each total is subtracted from stock instead of added.
        /// </summary>
        public static void AdjustStockOnDeleteCreditNote(long credit_id)
        {
            DataTable tblLines;
            Dictionary<long, int> Items;

            tblLines = DB.GetTable("tblInvoiceLines", "", "credit_id = " + Convert.ToString(credit_id));
            Items = GetStockItemsFromLines(tblLines, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]));

            foreach (KeyValuePair<long, int> Item in Items)
            {
                AdjustStock(Item.Key, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]), -Item.Value);
            }
        }

        /// <summary>
        /// Looks for stock items among the invoice lines tied to this charge, and returns false
        /// whenever the config option is off.
        /// </summary>
        public static bool ChargeHasStockItem(long charge_id)
        {
            if (!IntController.IsConfigOption(cDBIntegrityConstants.CF_CHK_ALL_STOCK_W_BOOKS))
            {
                return false;
            }


            DataTable tblLines = DB.GetTable("tblInvoiceLines", "", "charge_id = " + Convert.ToString(charge_id));
            foreach (DataRow Row in tblLines.Rows)
            {
                if (IsStockItem(DBValue.ForceInteger(Row["item_id"]), DBValue.ForceInteger(Row["clinic_id"])))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Like invoice deletion: the first line's clinic is used, and the quantities are added
        /// back to stock.
        /// </summary>
        public static void AdjustStockOnDeleteCharge(long charge_id)
        {
            DataTable tblLines = DB.GetTable("tblInvoiceLines", "", "charge_id = " + Convert.ToString(charge_id));
            Dictionary<long, int> Items =
                GetStockItemsFromLines(tblLines, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]));

            foreach (KeyValuePair<long, int> Item in Items)
            {
                AdjustStock(Item.Key, DBValue.ForceInteger(tblLines.Rows[0]["clinic_id"]), Item.Value);
            }
        }

        #endregion Methods
    }
}

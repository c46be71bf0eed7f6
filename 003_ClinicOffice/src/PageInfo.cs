/*
 * Bundles a table's name and SQL text with the adapter, DataTable, grid control and view that show
 * it.
 */
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.Common;

namespace ClinicOffice
{
	class PageInfo
	{
		public string TableName;
		public string SQLSource;
		public DbDataAdapter Adapter;
		public DataTable Table;
		public GridControl Grid;
		public GridView View;

		public PageInfo()
		{
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace ClinicOffice
{
	/// <summary>
	/// The search panel's queries (the rest of the class is ucSearchPanel.cs and ucSearchPanel.Designer.cs). The
	/// program's search server runs each named query; here the named queries run on the local database (LocalQueries),
	/// and each result row gets the tile columns the panel shows (DataGroupID, DataID, OneLiner, TwoLiner) from the
	/// panel's own CalcTileName and CalcTileDescription.
	/// </summary>
	public partial class ucSearchPanel : DevExpress.XtraEditors.XtraUserControl
	{
		private const string LIKE = "concat_ws(' ', {0}) ILIKE '%' || @SearchStr || '%'";

		/// <summary>Each named query's group and its SQL (parameters @SearchStr, @res_limit).</summary>
		private static readonly Dictionary<string, Tuple<eSearchGroup, string>> LocalQueries = new Dictionary<string, Tuple<eSearchGroup, string>>
		{
			{ "SearchContactNames", Tuple.Create(eSearchGroup.Contact, "SELECT id AS per_id, title, concat_ws(' ', firstname, lastname) AS display_name, ''::text AS dent_type FROM per WHERE kind = 'C' AND NOT deleted AND "
				+ string.Format(LIKE, "title, firstname, lastname, email, towncity") + " ORDER BY lastname, firstname") },
			{ "SearchStaffMembers", Tuple.Create(eSearchGroup.Staff, "SELECT id, name AS display_name, username AS dent_type FROM staff WHERE " + string.Format(LIKE, "name, username") + " ORDER BY name") },
			{ "SearchCompanyNames", Tuple.Create(eSearchGroup.Company, "SELECT id, name AS display_name, concat_ws(', ', NULLIF(address1, ''), NULLIF(towncity, ''), NULLIF(postcode, '')) AS main_address FROM company WHERE NOT deleted AND "
				+ string.Format(LIKE, "name, towncity, postcode") + " ORDER BY name") },
			{ "SearchAllInvoices", Tuple.Create(eSearchGroup.Invoice, "SELECT i.id, i.number AS file_no, i.date AS date_added, coalesce(s.name, '') AS short_name FROM invoice i LEFT JOIN per p ON p.id = i.per_id LEFT JOIN staff s ON s.id = p.staff_id WHERE NOT i.deleted AND "
				+ string.Format(LIKE, "i.number, p.firstname, p.lastname") + " ORDER BY i.date DESC") },
			{ "SearchAllPayments", Tuple.Create(eSearchGroup.Payment, "SELECT y.id, coalesce(NULLIF(y.reference, ''), y.id::text) AS billing_no, y.date AS bill_date, concat_ws(' ', p.firstname, p.lastname) AS attended_to FROM payment y LEFT JOIN per p ON p.id = y.per_id WHERE NOT y.deleted AND "
				+ string.Format(LIKE, "y.reference, p.firstname, p.lastname") + " ORDER BY y.date DESC") },
			{ "SearchAllPurchases", Tuple.Create(eSearchGroup.Purchase, "SELECT id, number AS billing_no, date AS bill_date, supplier AS short_name FROM po WHERE " + string.Format(LIKE, "number, supplier") + " ORDER BY date DESC") },
			{ "SearchStockItems", Tuple.Create(eSearchGroup.Item, "SELECT id, description, 0 AS stock_count, unitcost AS price FROM item WHERE " + string.Format(LIKE, "code, description") + " ORDER BY description") },
		};

		private string m_queryName, m_querySql;
		private readonly Dictionary<string, object> m_queryParams = new Dictionary<string, object>();
		private string m_lastQuerySql;
		private Dictionary<string, object> m_lastQueryParams;

		/// <summary>Starts the named query.</summary>
		private void _db(string Name)
		{
			m_queryName = Name;
			m_querySql = null;
			m_queryParams.Clear();
		}

		/// <summary>A text parameter of the query.</summary>
		private void _a(string Param, string Value) { m_queryParams[Param] = Value; }

		/// <summary>A number parameter of the query; a result limit of 0 (none set) limits nothing.</summary>
		private void _i(string Param, int Value) { m_queryParams[Param] = Param == "@res_limit" && Value <= 0 ? (object)DBNull.Value : Value; }

		/// <summary>The query's own SQL, in place of the named query's.</summary>
		private void _x(string Sql) { m_querySql = Sql; }

		/// <summary>
		/// Runs the query started with _db: its rows with the tile columns, or, for the name with "Counts" appended, the
		/// number of rows that the last query finds without its limit (column TotalResults).
		/// </summary>
		private DataTable g_QueryServer(string Name)
		{
			if (Name.EndsWith("Counts") && Name != m_queryName)
			{
				var count = new DataTable();
				count.Columns.Add("TotalResults", typeof(long));
				count.Rows.Add(m_lastQuerySql == null ? 0L : Convert.ToInt64(Run("SELECT count(*) FROM (" + Regex.Replace(m_lastQuerySql, @"\s+limit\s+@res_limit\s*$", "", RegexOptions.IgnoreCase) + ") AS q", m_lastQueryParams).Rows[0][0]));
				return count;
			}
			Tuple<eSearchGroup, string> local;
			eSearchGroup group = eSearchGroup.Patient;
			string sql = m_querySql;
			if (sql == null)
			{
				if (!LocalQueries.TryGetValue(Name, out local))
					return null;
				group = local.Item1;
				sql = local.Item2 + " limit @res_limit";
			}
			m_lastQuerySql = sql;
			m_lastQueryParams = new Dictionary<string, object>(m_queryParams);
			DataTable rows = Run(sql, m_queryParams);
			rows.Columns.Add("DataGroupID", typeof(int));
			rows.Columns.Add("DataID", typeof(long));
			rows.Columns.Add("OneLiner", typeof(string));
			rows.Columns.Add("TwoLiner", typeof(string));
			foreach (DataRow row in rows.Rows)
			{
				row["DataGroupID"] = (int)group;
				row["DataID"] = Convert.ToInt64(row[0]);
				row["OneLiner"] = CalcTileName(group, row) ?? "";
				row["TwoLiner"] = CalcTileDescription(group, row) ?? "";
			}
			return rows;
		}

		/// <summary>Runs the SQL with its @parameters passed as values.</summary>
		private static DataTable Run(string Sql, Dictionary<string, object> Params)
		{
			var values = new List<object>();
			string sql = Regex.Replace(Sql, @"@\w+", m =>
			{
				if (!Params.ContainsKey(m.Value))
					return m.Value;
				values.Add(Params[m.Value]);
				return "{" + (values.Count - 1) + "}";
			});
			// A text parameter used with || needs its type.
			sql = Regex.Replace(sql, @"'%' \|\| (\{\d+\}) \|\| '%'", "'%' || $1::text || '%'");
			return CO_DB.SQL.Table(sql, CO_DB.CommandFlags.Parameters, values.ToArray());
		}

		/// <summary>The count with the name, plural when not one: "1 Patient", "3 Patients".</summary>
		private static string PluralString(string Name, long Count)
		{
			return Count + " " + Name + (Count == 1 ? "" : "s");
		}

		/// <summary>Says when the tiles show fewer results than were found.</summary>
		private string GetFullResultCountMessage(long Count)
		{
			return m_resultLimit > 0 && Count > m_resultLimit ? "(showing the first " + m_resultLimit + ")" : "";
		}

		/// <summary>The search text changed: a new text clears the tiles of the last search.</summary>
		private void p_SearchFieldChanged(object sender, EventArgs e)
		{
			m_groupInfos.Clear();
			tileBar1.Groups.Clear();
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A query put together in parts, with named parameters (@name), run on the program's database.
    /// The values follow their names in add and loadSelect: "name", value[, DbType].
    /// </summary>
    public class cQADotNetHelper
    {
        readonly List<string> m_parts = new List<string>();
        readonly List<string> m_where = new List<string>();
        readonly List<string> m_order = new List<string>();
        readonly Dictionary<string, object> m_params = new Dictionary<string, object>();

        public cQADotNetHelper() { }
        /// <summary>A new query on the same database as the one given.</summary>
        public cQADotNetHelper(cQADotNetHelper Database) { }
        public cQADotNetHelper(string Sql) { m_parts.Add(Sql); }

        /// <summary>Adds parts of the query (null ones are left out) and the values of the parameters they name.</summary>
        public cQADotNetHelper add(params object[] Args)
        {
            for (int i = 0; i < Args.Length; i++)
            {
                if (Args[i] is string s && !m_params.ContainsKey(s) && Regex.IsMatch(getSQL(), "@" + Regex.Escape(s) + "\\b"))
                {
                    m_params[s] = i + 1 < Args.Length ? Args[++i] : null;
                    if (i + 1 < Args.Length && Args[i + 1] is DbType) i++;
                }
                else if (Args[i] is string part)
                    m_parts.Add(part);
            }
            return this;
        }

        public void addWhere(string Condition, params object[] Params) { m_where.Add(Condition); add(Params); }
        public void addOrder(string Order) { m_order.Add(Order); }
        public void clear() { m_parts.Clear(); m_where.Clear(); m_order.Clear(); }

        /// <summary>A new query of the SQL and its parameters.</summary>
        public cQADotNetHelper loadSelect(string Sql, params object[] Params) { return new cQADotNetHelper(Sql).add(Params); }

        public string getSQL()
        {
            string sql = string.Join(" ", m_parts);
            if (m_where.Count > 0) sql += " WHERE " + string.Join(" AND ", m_where);
            if (m_order.Count > 0) sql += " ORDER BY " + string.Join(", ", m_order);
            return sql;
        }

        public DataTable getDataTable()
        {
            var values = new List<object>();
            string sql = getSQL();
            foreach (var p in m_params.OrderByDescending(p => p.Key.Length))
                if (Regex.IsMatch(sql, "@" + Regex.Escape(p.Key) + "\\b"))
                {
                    sql = Regex.Replace(sql, "@" + Regex.Escape(p.Key) + "\\b", "{" + values.Count + "}");
                    values.Add(p.Value);
                }
            return values.Count == 0 ? SQL.Table(sql) : SQL.Table(sql, CommandFlags.Parameters, values.ToArray());
        }

        object scalar() { DataTable t = getDataTable(); return t.Rows.Count > 0 ? t.Rows[0][0] : null; }
        public string scalarString(string Default) { object v = scalar(); return v == null || v is DBNull ? Default : Convert.ToString(v); }
        public long? scalarInt64() { object v = scalar(); return v == null || v is DBNull ? (long?)null : Convert.ToInt64(v); }
        public long scalarInt64(long Default) { return scalarInt64() ?? Default; }
    }

    /// <summary>The pieces of SQL the editors' queries are written with, and the state of the database.</summary>
    public class cQADb
    {
        /// <summary>"IN (...)" of the values; "IS NULL" when there are none.</summary>
        public string inList(params object[] Values)
        {
            if (Values == null || Values.All(v => v == null)) return "IS NULL";
            return "IN (" + string.Join(", ", Values.Where(v => v != null).Select(v => SQL.Quote(Convert.ToString(v)))) + ")";
        }

        public string param(string Name) { return "@" + Name; }

        public bool isClosed()
        {
            try { SQL.Scalar("SELECT 1"); return false; }
            catch (Exception) { return true; }
        }
    }
}

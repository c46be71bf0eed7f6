using System;
using System.Collections.Generic;
using System.Data;

namespace CO_DB
{
    public enum StrComp { ctEqual, ctNotEqual }
    public enum LogicOp { ctNone, ctAnd, ctOr }

    /// <summary>A query of one table for rows whose fields equal given values, read a row at a time.</summary>
    public class QueryXParam
    {
        private readonly string m_table;
        private readonly string m_field;
        private readonly List<string> m_where = new List<string>();
        private readonly List<object> m_values = new List<object>();
        private DataTable m_result;

        /// <summary>
        /// DBase is not kept. The query runs through SQL.
        /// </summary>
        public QueryXParam(cDBase DBase, string Table, string Field) { m_table = Table; m_field = Field; }

        public void AddParamInfo(string Field, object Value) { AddParamInfo(Field, Value, StrComp.ctEqual, LogicOp.ctAnd); }
        public void AddParamInfo(string Field, object Value, StrComp Comp, LogicOp Op)
        {
            // Each value takes the next placeholder number: the first is {0}, the second {1},
            // matching its place in m_values. OpenQuery joins every condition with AND.
            m_where.Add(Field + (Comp == StrComp.ctEqual ? " = " : " <> ") + "{" + m_values.Count + "}");
            m_values.Add(Value);
        }
        /// <summary>
        /// The text is taken as written, in parentheses, and ANDed with the rest. It has no value
        /// of its own.
        /// </summary>
        public void AddAdditionalSQL(string Sql) { m_where.Add("(" + Sql + ")"); }

        public void OpenQuery()
        {
            // The table and sort field go into the text as given. Only the values are passed as
            // parameters.
            m_result = SQL.Table("SELECT * FROM " + m_table + (m_where.Count > 0 ? " WHERE " + string.Join(" AND ", m_where) : "") + " ORDER BY " + m_field,
                CommandFlags.Parameters, m_values.ToArray());
            // Reading starts again at the first row.
            RecordNumber = 0;
        }

        /// <summary>
        /// 0 before OpenQuery has run.
        /// </summary>
        public int RecordCount { get { return m_result == null ? 0 : m_result.Rows.Count; } }
        public int RecordNumber { get; set; }
        /// <summary>
        /// RecordNumber must be from 0 to RecordCount - 1.
        /// </summary>
        public object FieldValue(string Field) { return m_result.Rows[RecordNumber][Field]; }
    }

    /// <summary>Reads database values that may be null.</summary>
    public static class cTypeConvertor
    {
        public static bool GetDBBool(object Value) { return !(Value is DBNull) && Value != null && Convert.ToBoolean(Value); }
        public static long GetDBLong(object Value) { return Value is DBNull || Value == null ? 0 : Convert.ToInt64(Value); }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace VDSelect
{
    /// <summary>Builds a select statement clause by clause and runs single-value queries.</summary>
    public static class Shell
    {
        public static SelectBuilder js() { return new SelectBuilder(); }

        /// <summary>The first value of the query's first row (DBNull when none).</summary>
        public static object db(string Sql) { return CO_DB.SQL.Scalar(Sql) ?? DBNull.Value; }
    }

    /// <summary>A select statement: a(keyword, text) and a(text) append clauses, w(condition) adds a where condition.</summary>
    public class SelectBuilder
    {
        private readonly List<string> m_parts = new List<string>();
        private readonly List<string> m_where = new List<string>();
        private int m_whereAt = -1;

        public SelectBuilder a(string Keyword, string Text) { return a(Keyword + " " + Text); }
        public SelectBuilder a(string Text)
        {
            if (m_whereAt < 0 && m_where.Count > 0)
                m_whereAt = m_parts.Count;
            m_parts.Add(Text);
            return this;
        }
        public SelectBuilder w(string Condition) { m_where.Add("(" + Condition + ")"); return this; }

        public override string ToString()
        {
            var parts = new List<string>(m_parts);
            if (m_where.Count > 0)
                parts.Insert(m_whereAt < 0 ? parts.Count : m_whereAt, "where " + string.Join(" and ", m_where));
            return string.Join(" ", parts);
        }
    }

    /// <summary>Where-clause conditions over id lists.</summary>
    public static class FilterWhereClause
    {
        /// <summary>per_id is one of the ids.</summary>
        public static string Checkin(IEnumerable<long> IDs) { return "per_id in (" + string.Join(",", IDs) + ")"; }
    }

    /// <summary>Date formats: LGB the long British date.</summary>
    public static class DTF
    {
        public const string LGB = "dd MMMM yyyy";
    }

    public static class SelectExtensions
    {
        /// <summary>Appends the text and then the separator.</summary>
        public static StringBuilder a(this StringBuilder Sb, string Text, string Sep = "") { return Sb.Append(Text).Append(Sep); }

        public static bool IsNullOrEmpty(this string Text) { return string.IsNullOrEmpty(Text); }
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> Items) { return Items == null || !Items.Any(); }

        /// <summary>The colour darkened by the fraction (10% unless given).</summary>
        public static Color Dim(this Color C, float By = 0.1f)
        {
            return Color.FromArgb(C.A, (int)(C.R * (1 - By)), (int)(C.G * (1 - By)), (int)(C.B * (1 - By)));
        }

        /// <summary>A tooltip of the text, or null for none.</summary>
        public static DevExpress.Utils.SuperToolTip ToSuperTip(this string Text)
        {
            if (string.IsNullOrEmpty(Text)) return null;
            var tip = new DevExpress.Utils.SuperToolTip();
            tip.Items.Add(new DevExpress.Utils.ToolTipItem { Text = Text });
            return tip;
        }
    }
}

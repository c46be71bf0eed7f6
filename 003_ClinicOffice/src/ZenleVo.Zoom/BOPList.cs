using System.Collections.Generic;
using System.Linq;
using Devart.Data.PostgreSql;

namespace ZenleVo.Zoom
{
    /// <summary>
    /// The where and order-by parts of a record read; each where value goes in as a parameter.
    /// </summary>
    public class BOPList : List<BOPList.Part>
    {
        public enum eOP { eWhere, eOrderBy }

        public class Part
        {
            public eOP Op;
            public string Column;
            public object Value;
            public bool Ascend = true;
        }

        /// <summary>Adds " WHERE ... ORDER BY ..." for these parts to the command.</summary>
        public void ApplyTo(PgSqlCommand cmd)
        {
            var where = this.Where(p => p.Op == eOP.eWhere).ToList();
            for (int i = 0; i < where.Count; i++) cmd.Parameters.AddWithValue("@w" + i, where[i].Value);
            if (where.Count > 0) cmd.CommandText += " WHERE " + string.Join(" AND ", where.Select((p, i) => p.Column + " = @w" + i));
            var order = this.Where(p => p.Op == eOP.eOrderBy).ToList();
            if (order.Count > 0) cmd.CommandText += " ORDER BY " + string.Join(", ", order.Select(p => p.Column + (p.Ascend ? " ASC" : " DESC")));
        }
    }
}

namespace ZenleVo.Zoom
{
    /// <summary>
    /// Builds the parts of a record read: BO.BOP(BOPList.eOP.eOrderBy, BO.colOrderBy_Ascend("col")),
    /// BO.BO(BO.eBOP.AndUpdateWhere, BO.colUpdateWhereEq("col", value)).
    /// </summary>
    public class BO : BOBase
    {
        public enum eBOP { AndUpdateWhere }

        public static BOPList BOP(BOPList.eOP Op, BOPList.Part Part)
        {
            Part.Op = Op;
            return new BOPList { Part };
        }

        public static BOPList.Part colOrderBy_Ascend(string Column) { return new BOPList.Part { Column = Column }; }

        public static BOPList.Part colUpdateWhereEq(string Column, object Value) { return new BOPList.Part { Column = Column, Value = Value }; }
    }

    /// <summary>Holds BO.BO, which C# does not let BO declare itself (a member named as its type).</summary>
    public class BOBase
    {
        public static BOPList BO(BO.eBOP Op, BOPList.Part Part) { return Zoom.BO.BOP(BOPList.eOP.eWhere, Part); }
    }
}

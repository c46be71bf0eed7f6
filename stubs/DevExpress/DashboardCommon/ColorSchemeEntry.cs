// Stand-in for DevExpress.DashboardCommon's colour scheme entries (DevExpress Dashboard, an engine,
// not rebuilt): a colour with the condition (dimension values, a filter) it applies under.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Data.Filtering;

namespace DevExpress.DashboardCommon
{
    public class DimensionFilterValues
    {
        public DimensionFilterValues(Dimension dimension, object value) { Dimension = dimension; Value = value; }
        public Dimension Dimension { get; }
        public object Value { get; }
    }

    public class FilterCriteria
    {
        public FilterCriteria(CriteriaOperator criteria) { Criteria = criteria; }
        public CriteriaOperator Criteria { get; }
    }

    public class BetweenFilterCondition : CriteriaOperator
    {
        public BetweenFilterCondition(CriteriaOperator test, CriteriaOperator begin, CriteriaOperator end) { Test = test; Begin = begin; End = end; }
        public CriteriaOperator Test { get; }
        public CriteriaOperator Begin { get; }
        public CriteriaOperator End { get; }
        public override string ToString() { return Test + " Between(" + Begin + ", " + End + ")"; }
    }

    public class ColorSchemeConditionDefinition
    {
        public FilterCriteria AcceptFilterCriteria { get; set; }
    }

    public class ValuesBasedConditionDefinition : ColorSchemeConditionDefinition
    {
        public List<DimensionFilterValues> FilterValuesCollection { get; } = new List<DimensionFilterValues>();
    }

    public class ColorSchemeEntry
    {
        public Color Color { get; set; }
        public ColorSchemeConditionDefinition ConditionDefinition { get; set; } = new ValuesBasedConditionDefinition();
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DevExpress.XtraCharts;

namespace ClinicOffice
{
    /// <summary>
    /// Builds a chart from a table: one point an argument (a column's value, dates grouped by day, week,
    /// month, quarter or year), the count, sum, average, minimum or maximum of a value column, one series
    /// a value of the series column (or one series when there is none); the chart type, title and view.
    /// </summary>
    public class cChartBuilder
    {
        /// <summary>The line marker size a view starts with; the designer keeps markers at least this big.</summary>
        public const double convLineMarkerOrig = 6;

        public enum ValueFieldOperations { Count, Sum, Average, Minimum, Maximum }
        public enum DateArgumentGroupings { None, Day, Week, Month, Quarter, Year }

        /// <summary>A chart type the designer offers, and the kind of view it draws with.</summary>
        public class cChartType
        {
            public enum ChartTypes { Bar, Point, Line, Pie, FinancialArea }

            public cChartType(ChartTypes Type) { this.Type = Type; }

            public ChartTypes Type { get; }

            public string DisplayName => Type == ChartTypes.FinancialArea ? "Financial area" : Type.ToString();

            public ViewType ViewType => Type == ChartTypes.FinancialArea ? ViewType.Financial : (ViewType)Enum.Parse(typeof(ViewType), Type.ToString());

            public override bool Equals(object obj) { return obj is cChartType t && t.Type == Type; }
            public override int GetHashCode() { return (int)Type; }
        }

        private cChartType m_chartType = new cChartType(cChartType.ChartTypes.Bar);

        public DataSet DataSource = new DataSet();
        public int ArgumentFieldIndex;
        /// <summary>-1 for one series of all the rows.</summary>
        public int SeriesFieldIndex = -1;
        public int ValueFieldIndex;
        public ValueFieldOperations ValueOperator = ValueFieldOperations.Count;
        public DateArgumentGroupings DateArgumentGrouping = DateArgumentGroupings.None;
        public string ChartTitle = "";
        public SeriesViewBase ChartView { get; private set; } = new SeriesViewBase(ViewType.Bar);

        /// <summary>Setting another type gives the chart a new view of that kind.</summary>
        public cChartType ChartType
        {
            get { return m_chartType; }
            set
            {
                if (m_chartType.Equals(value)) return;
                m_chartType = value;
                ChartView = new SeriesViewBase(value.ViewType);
                ConfigureView();
            }
        }

        /// <summary>The recommended look of the view: a pie shows its values as labels.</summary>
        public void ConfigureView()
        {
            ChartView.ShowLabels = m_chartType.ViewType == ViewType.Pie;
            ChartView.LineMarkerOptions = (int)convLineMarkerOrig;
        }

        /// <summary>The argument a value is shown under, dates grouped as chosen.</summary>
        private string Argument(object value)
        {
            if (!(value is DateTime d) || DateArgumentGrouping == DateArgumentGroupings.None)
                return value == null || value is DBNull ? "" : Convert.ToString(value);
            switch (DateArgumentGrouping)
            {
                case DateArgumentGroupings.Day: return d.ToString("yyyy-MM-dd");
                case DateArgumentGroupings.Week: return d.AddDays(-(((int)d.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd");
                case DateArgumentGroupings.Month: return d.ToString("yyyy-MM");
                case DateArgumentGroupings.Quarter: return d.Year + " Q" + ((d.Month + 2) / 3);
                default: return d.Year.ToString();
            }
        }

        private double Aggregate(IEnumerable<DataRow> rows)
        {
            if (ValueOperator == ValueFieldOperations.Count) return rows.Count();
            List<double> values = rows.Select(r => r[ValueFieldIndex]).Where(v => !(v is DBNull)).Select(v => Convert.ToDouble(v)).ToList();
            if (values.Count == 0) return 0;
            switch (ValueOperator)
            {
                case ValueFieldOperations.Sum: return values.Sum();
                case ValueFieldOperations.Average: return values.Average();
                case ValueFieldOperations.Minimum: return values.Min();
                default: return values.Max();
            }
        }

        /// <summary>Fills the chart's series from the first table of DataSource.</summary>
        public void Build(ChartControl Chart)
        {
            Chart.Series.Clear();
            Chart.Title = ChartTitle;
            if (DataSource.Tables.Count > 0 && ArgumentFieldIndex >= 0 && ArgumentFieldIndex < DataSource.Tables[0].Columns.Count)
            {
                DataTable tbl = DataSource.Tables[0];
                var rows = tbl.Rows.Cast<DataRow>().OrderBy(r => r[ArgumentFieldIndex] is DBNull ? null : r[ArgumentFieldIndex]).ToList();
                foreach (var series in rows.GroupBy(r => SeriesFieldIndex < 0 ? tbl.Columns[ValueFieldIndex].ColumnName : Convert.ToString(r[SeriesFieldIndex])))
                {
                    var s = new Series(series.Key, ChartView);
                    foreach (var point in series.GroupBy(r => Argument(r[ArgumentFieldIndex])))
                        s.Points.Add(new SeriesPoint(point.Key, Aggregate(point)));
                    Chart.Series.Add(s);
                }
            }
            Chart.RefreshData();
        }

        /// <summary>The settings as one line, for cChart.Settings.</summary>
        public string SaveSettings()
        {
            return string.Join("|", (int)m_chartType.Type, ArgumentFieldIndex, SeriesFieldIndex, ValueFieldIndex, (int)ValueOperator,
                (int)DateArgumentGrouping, ChartView.ShowLabels, ChartView.LineMarkerOptions, ChartTitle);
        }

        /// <summary>Takes back settings that SaveSettings gave; an empty text keeps the defaults.</summary>
        public void LoadSettings(string Settings)
        {
            if (string.IsNullOrEmpty(Settings)) return;
            string[] v = Settings.Split(new[] { '|' }, 9);
            ChartType = new cChartType((cChartType.ChartTypes)int.Parse(v[0], CultureInfo.InvariantCulture));
            ArgumentFieldIndex = int.Parse(v[1], CultureInfo.InvariantCulture);
            SeriesFieldIndex = int.Parse(v[2], CultureInfo.InvariantCulture);
            ValueFieldIndex = int.Parse(v[3], CultureInfo.InvariantCulture);
            ValueOperator = (ValueFieldOperations)int.Parse(v[4], CultureInfo.InvariantCulture);
            DateArgumentGrouping = (DateArgumentGroupings)int.Parse(v[5], CultureInfo.InvariantCulture);
            ChartView.ShowLabels = bool.Parse(v[6]);
            ChartView.LineMarkerOptions = int.Parse(v[7], CultureInfo.InvariantCulture);
            ChartTitle = v[8];
        }
    }
}

using System.Linq;
using DevExpress.XtraVerticalGrid.Rows;

namespace ClinicOffice
{
    /// <summary>The search form of a report (cXtraReportHelper): a range's From and To, and the value searched for.</summary>
    public partial class frmSearch
    {
        public string FromText { get { return RangeValue("From"); } set { SetRangeValue("From", value); } }

        public string ToText { get { return RangeValue("To"); } set { SetRangeValue("To", value); } }

        /// <summary>The value of the first field given one (null when none is).</summary>
        public object SearchVal
        {
            get
            {
                return rowFavourites.ChildRows.Cast<BaseRow>().Concat(rowOthers.ChildRows.Cast<BaseRow>()).OfType<EditorRow>()
                    .Select(r => r.Properties.Value).FirstOrDefault(v => v != null && v.ToString() != "");
            }
        }

        private string RangeValue(string Name)
        {
            return FindRow(Name)?.Properties.Value?.ToString() ?? "";
        }

        private void SetRangeValue(string Name, string Value)
        {
            if (FindRow(Name) == null)
                AddField(Name, typeof(string), true);
            SetFieldValue(Name, Value);
        }
    }
}

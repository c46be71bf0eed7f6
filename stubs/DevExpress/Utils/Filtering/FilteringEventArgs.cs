// Stand-in for the event arguments of DevExpress's filtering UI context: only the members the project names.
using System;

namespace DevExpress.Utils.Filtering
{
    public class QueryLookupDataEventArgs : EventArgs
    {
        public string PropertyPath { get; set; }
        public object DataSource { get; set; }
    }

    public class FilterCriteriaChangedEventArgs : EventArgs
    {
        public object Criteria { get; set; }
    }
}

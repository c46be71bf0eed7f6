// Stand-in for DevExpress.DashboardCommon's dashboard and data sources (DevExpress Dashboard, an
// engine, not rebuilt): a dashboard read from XML holds named data sources, each with the table
// (Data) a viewer shows; the dimensions are the table's columns.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.DashboardCommon
{
    public class Dimension
    {
        public Dimension(string dataMember) { DataMember = dataMember; }
        public string DataMember { get; }
    }

    public class DimensionCollection
    {
        private readonly IDashboardDataSource m_owner;
        internal DimensionCollection(IDashboardDataSource owner) { m_owner = owner; }
        /// <summary>The dimension of the column; null when the data has no such column.</summary>
        public Dimension this[string name]
        {
            get { return ((m_owner as DataSourceBase)?.Data as DataTable)?.Columns.Contains(name) == true ? new Dimension(name) : null; }
        }
    }

    public interface IDashboardDataSource
    {
        string Name { get; }
        DimensionCollection Dimensions { get; }
        void RebuildResultSchema();
    }

    public abstract class DataSourceBase : IDashboardDataSource
    {
        protected DataSourceBase(string name) { Name = name; Dimensions = new DimensionCollection(this); }
        public string Name { get; }
        public object Data { get; set; }
        public DimensionCollection Dimensions { get; }
        /// <summary>The fields are the data's columns, read when asked for; nothing is kept to rebuild.</summary>
        public void RebuildResultSchema() { }
    }

    public class DashboardObjectDataSource : DataSourceBase
    {
        public DashboardObjectDataSource(string name) : base(name) { }
    }

    /// <summary>One item of the dashboard: a Text, Image or Grid (the rows of a data source).</summary>
    public class DashboardItem
    {
        public string Name, Type, Text, DataSource;
    }

    public class Dashboard
    {
        public List<IDashboardDataSource> DataSources { get; } = new List<IDashboardDataSource>();
        public List<DashboardItem> Items { get; } = new List<DashboardItem>();
        public string Title { get; set; } = "";

        /// <summary>
        /// Reads &lt;Dashboard Title=".."&gt;&lt;DataSources&gt;&lt;DataSource Name=".."/&gt;..&lt;/DataSources&gt;
        /// &lt;Items&gt;&lt;Item Name=".." Type="Text|Image|Grid" Text=".." DataSource=".."/&gt;..&lt;/Items&gt;&lt;/Dashboard&gt;.
        /// </summary>
        public static Dashboard FromXml(XDocument xml)
        {
            var d = new Dashboard { Title = (string)xml.Root.Attribute("Title") ?? "" };
            foreach (XElement ds in xml.Root.Elements("DataSources").Elements("DataSource"))
                d.DataSources.Add(new DashboardObjectDataSource((string)ds.Attribute("Name")));
            d.Items.AddRange(xml.Root.Elements("Items").Elements("Item").Select(i => new DashboardItem
            {
                Name = (string)i.Attribute("Name") ?? "", Type = (string)i.Attribute("Type") ?? "Text",
                Text = (string)i.Attribute("Text") ?? "", DataSource = (string)i.Attribute("DataSource") ?? ""
            }));
            return d;
        }
    }

    public enum ImageSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical, AutoSize }
}

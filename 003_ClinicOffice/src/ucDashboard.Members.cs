using System.Data;
using DevExpress.DashboardWin;
using DevExpress.XtraBars;

namespace ClinicOffice
{
    /// <summary>The dashboard widget's members that its file uses and does not hold: its menu's buttons and its data sources' filling.</summary>
    public partial class ucDashboard
    {
        private BarButtonItem m_refreshDashboardButton;
        private BarButtonItem m_designDashboardButton;

        /// <summary>Refresh Dashboard in the viewer's menu: reads the dashboard and its data anew.</summary>
        private BarButtonItem m_RefreshDashboardButton
        {
            get { return m_refreshDashboardButton ?? (m_refreshDashboardButton = PSControlFactory.GetBarButtonItem("Refresh Dashboard", 0, "", null, OnRefreshDashboard, null)); }
        }

        /// <summary>Dashboard Designer in the viewer's menu.</summary>
        private BarButtonItem m_DesignDashboardButton
        {
            get { return m_designDashboardButton ?? (m_designDashboardButton = PSControlFactory.GetBarButtonItem("Dashboard Designer", 0, "", null, OnShowDashboardDesigner, null)); }
        }

        /// <summary>The data source of the caption takes the SQL's rows, with the widget's parameters (@name) in it.</summary>
        private async void TreatmentCodeFromSQL(string Caption, string Sql)
        {
            foreach (var p in m_sqlParams)
                Sql = Sql.Replace(p.Key, p.Value.ToString());
            UpdateDatasourceData(Caption, await FillDataTable.CreateDataSetNew(cGlobals.GetConnSQL(), Sql));
        }

        /// <summary>The data source named as the table shows the page's rows.</summary>
        private void AddTableAndRows(string TableName, PageInfo Page)
        {
            UpdateDatasourceData(TableName, Page.Table);
            dashboardViewer1.ReloadData(false);
        }

        /// <summary>The text item of that name shows the text.</summary>
        private void SetLabelWithText(string ItemName, string Text)
        {
            LayoutControlItem item = dashboardViewer1.Layout.FindItemFromName(ItemName);
            if (item?.Control is LabelControl label)
                label.Text = Text;
        }

        /// <summary>A data source being loaded keeps the rows it was given.</summary>
        private void DashboardViewer_DataLoading(object sender, DataLoadingEventArgs e)
        {
            DataTable rows = GetDatasourceData(e.DataSourceName);
            if (rows != null)
                e.Data = rows;
        }
    }
}

// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress WinForms suite, not served here): a
// WinForms DataGridView that shows its MainView's rows; DataSource is a DataTable (or DataView),
// whose rows and columns the view presents.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView>
    {
    }

    /// <summary>The grid's record navigator; it is not shown.</summary>
    public class GridControlNavigator : DevExpress.XtraEditors.ControlNavigator
    {
        public string Name { get; set; }
        public DevExpress.XtraEditors.NavigatorButtonsTextLocation TextLocation { get; set; }
    }

    public class GridControl : DataGridView
    {
        /// <summary>The handle of the auto-filter row, which this grid does not show: no row has it.</summary>
        public const int AutoFilterRowHandle = int.MinValue;
        private object m_dataSource;
        private ToolTipController m_toolTipController;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public const int InvalidRowHandle = -2147483648;

        public BaseView MainView { get; set; }
        /// <summary>The record navigator of the grid (its buttons are not drawn).</summary>
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        /// <summary>The views of the grid: its main view.</summary>
        public IEnumerable<BaseView> Views { get { if (MainView != null) yield return MainView; } }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        /// <summary>The editors of the grid's columns.</summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

        public new object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; MainView?.Bind(); }
        }

        public ToolTipController ToolTipController
        {
            get { return m_toolTipController; }
            set { m_toolTipController = value; value?.Attach(this); }
        }

        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }

        /// <summary>Shows the data source's values again.</summary>
        public void RefreshDataSource() { MainView?.Bind(); Refresh(); }

        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }

        /// <summary>Makes the view's columns from the data source now.</summary>
        public void ForceInitialize() { MainView?.Bind(); }

        /// <summary>The grid's rows in the report preview (the report stand-in's window).</summary>
        public void ShowRibbonPrintPreview()
        {
            object src = DataSource is System.Data.DataView dv ? dv.ToTable() : DataSource;
            using (var report = new DevExpress.XtraReports.UI.XtraReport { DataSource = src, DisplayName = FindForm()?.Text ?? "" })
            using (var tool = new DevExpress.XtraReports.UI.ReportPrintTool(report))
                tool.ShowRibbonPreviewDialog();
        }

        public BaseView GetViewAt(Point pt) { return ClientRectangle.Contains(pt) ? MainView : null; }
    }
}

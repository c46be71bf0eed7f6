/*
 * Pairs a cReport record with a DevExpress XtraReport, builds a one-table DataSet from the
 * report's row, applies the report's options, and holds search state and a print tool for callers.
 * The constructor must assign the report before BuildDataset, because building reads
 * DBReport.ReportID. PerformSearch stores a search field and value or WHERE text, then
 * RefreshDocument rebuilds the DataSet, binds it and regenerates the document. Dispose releases
 * the print tool, XtraReport, options and search form, but the cReport stays with the caller.
 */
#region

using System;
using System.Data;
using CO_DB;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using ObvaNex;

#endregion

namespace ClinicOffice
{
    public class cXtraReportHelper : IDisposable
    {
        #region Fields

        protected cReport m_report;

        protected XtraReport m_xrreport;

        protected cReportOptions m_reportOptions;

        protected DataSet m_dataset;

        protected frmSearch m_searchFrm;

        protected Form m_parentForm;

        private string m_prevSearchFld;

        private object m_prevSearchVal;

        private string m_prevWhereSQL;

        private ReportPrintTool m_printTool;

        #endregion Fields

        #region Methods

        public cXtraReportHelper(XtraReport aXRReport, cReport aReport, Form aParentForm)
        {
            {
                m_xrreport = aXRReport;
                m_report = aReport;
                m_parentForm = aParentForm;

                // Must run after m_report is assigned, since the query reads DBReport.ReportID.
                this.BuildDataset();

                // Options are built from the report's criteria and applied straight to the
                // XtraReport.
                m_reportOptions = new cReportOptions(DBReport.Criteria);
                m_reportOptions.ApplyToXRReport(m_xrreport);

                m_searchFrm = new frmSearch();
            }
        }

        protected void BuildDataset()
        {
            m_dataset = new DataSet();
            // Each call replaces the DataSet with a single table holding the report's row from
            // tblReports.
            m_dataset.Tables.Add(DB.GetTable("", "", "SELECT * FROM {tblReports} WHERE report_id = " + DBReport.ReportID));
        }


        /// <summary>
        /// The cReport and the DataSet are not disposed here; callers that create the cReport
        /// dispose it themselves.
        /// </summary>
        public void Dispose()
        {
            if (m_printTool != null)
            {
                m_printTool.Dispose();
            }

            if (m_xrreport != null)
            {
                m_xrreport.Dispose();
            }

            if (m_reportOptions != null)
            {
                m_reportOptions.Dispose();
            }

            if (m_searchFrm != null)
            {
                m_searchFrm.Dispose();
            }
        }

        /// <summary>
        /// For range criteria, "100,200" fills From with 100 and To with 200 (a single value leaves
        /// To as it is); after OK the criteria becomes "From,To" and the search reruns with the
        /// report's search field. Cancel returns false and changes nothing.
        /// </summary>
        public bool ShowSearchForm()
        {
            bool bIsRange = ReportTokens.CriteriaToken(m_report.Criteria) == CriteriaTokens.TOKEN_RANGE;
            string[] Parts = DBValue.ForceString(m_report.Criteria).Split(',');

            if (bIsRange)
            {
                m_searchFrm.FromText = Parts[0];
                if (Parts.Length > 1)
                {
                    m_searchFrm.ToText = Parts[1];
                }
            }

            if (m_searchFrm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            if (bIsRange)
            {
                m_report.Criteria = m_searchFrm.FromText + "," + m_searchFrm.ToText;
            }

            PerformSearch(m_report.SearchFld, m_searchFrm.SearchVal);

            return true;
        }

        /// <summary>
        /// Stores the search pair, then rebuilds the document.
        /// </summary>
        public void PerformSearch(string SearchFld, object SearchVal)
        {
            this.SearchFld = SearchFld;
            this.SearchVal = SearchVal;

            RefreshDocument();
        }

        /// <summary>
        /// Stores the WHERE text, then rebuilds the document.
        /// </summary>
        public void PerformSearch(string WhereSQL)
        {
            this.WhereSQL = WhereSQL;

            RefreshDocument();
        }

        /// <summary>
        /// Virtual so derived helpers can change how the document is rebuilt; the XtraReport is
        /// rebound to the new DataSet before CreateDocument.
        /// </summary>
        public virtual void RefreshDocument()
        {
            BuildDataset();

            if (m_xrreport != null)
            {
                m_xrreport.DataSource = m_dataset;
                m_xrreport.CreateDocument();
            }
        }

        #endregion

        #region Properties

        public cReport DBReport
        {
            get
            {
                return m_report;
            }
        }

        public XtraReport XRReport
        {
            get
            {
                return m_xrreport;
            }
        }

        public string SearchFld
        {
            get
            {
                return m_prevSearchFld;
            }

            set
            {
                m_prevSearchFld = value;
            }
        }

        public object SearchVal
        {
            get
            {
                return m_prevSearchVal;
            }

            set
            {
                m_prevSearchVal = value;
            }
        }

        public string WhereSQL
        {
            get
            {
                return m_prevWhereSQL;
            }

            set
            {
                m_prevWhereSQL = value;
            }
        }

        /// <summary>
        /// Assigned by callers after construction; it is disposed along with the helper.
        /// </summary>
        public ReportPrintTool PrintTool
        {
            get
            {
                return m_printTool;
            }

            set
            {
                m_printTool = value;
            }
        }

        #endregion Properties
    }
}

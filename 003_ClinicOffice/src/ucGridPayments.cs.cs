/*
 * A grid for payment records with a date-period filter panel above it. Two sources drive the
 * filter. Changing the period clears CustomWhereSQL and applies the period's dates. A constraint
 * change from the events view copies its InitialConstraint into CustomWhereSQL and clears the
 * dates. QuickSearch sets that constraint from a search string. Deleting first removes receivable
 * summaries for rows in the PAYMENT category, then hands over to the base deletion.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

using CO_DB;

namespace ClinicOffice
{
	public partial class ucGridPayments : ucGrid2Base
	{
		public ucGridPayments()
		{
			//Required by the Windows Form Designer
			InitializeComponent();

			//Put user code to initialize the page here
			repositoryItem_luMedicalCode.Items.Add( constUnKnown );
			// The assignment also stores the added entry text in strMedicalEntry.
			repositoryItem_luMedicalCode.Items.Add( strMedicalEntry = Get.InstanceNamePrefix + " Medical Info" );

			// The code is read-only whenever MenuRequires returns false for the medical read-only
			// level.
			luMedicalCode.ReadOnly = !Get.MdiParentForm.MenuRequires( ReadOnly.Medical );
		}
		
		protected override void OnMount()
		{
			if( theGrid.MainView != null )
			   ((ColumnView)theGrid.MainView).CloseEditor();
			base.OnMount();
			scDateFilter.SelectPeriod( Search.DateRange.UserRange );
		}
		
		//External front end usage, from the various Patient rows
		public override void QuickSearch( string SearchStr )
		{
			scDateFilter.Visible = false;
			lbDate_Filter.Visible = false;
			ColumnView cv = (ColumnView)theGrid.MainView;
			cv.Columns.ColumnByFieldName("Ex_Tx_ID").SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
			// The date filter is hidden because this constraint replaces date filtering. Null
			// becomes an empty string and single quotes are doubled, so ab'c becomes 'ab''c'.
			bandedGridViewEvents1.InitialConstraint = " (System_Generated = '" + ( SearchStr ?? "" ).Replace( "'", "''" ) + "') \r\n";
		}

		protected override void DeleteRecord()
		{
			DataRow[] rows = this.getDataRowSelectedActualRows();
			if( rows.Length == 0 ) {
				MessageBox.Show( "No record selected" );
				return;
			}
			// Button2 makes No the default, so pressing Enter cancels the delete.
			if( MessageBox.Show( "Are you sure?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question ,MessageBoxDefaultButton.Button2) == DialogResult.Yes ) {
				foreach( DataRow row in rows ) {
					// Rows in other categories have no summary removed and go straight to the base
					// deletion.
					if( row[ "Ca_Category" ].ToString() == "PAYMENT" ) {
						CO_DB.Data_Payment_ReceivableSummary hist = new CO_DB.Data_Payment_ReceivableSummary();
						string error = null;
						if( !hist.DeleteDataRow( PracticeCommon.Common.GridSortName.Caladium.ToString(),
							 row[ "Unique_ID" ].ToString(), out error ) ) {
							// Choosing OK skips this failure and goes on to the next row and then
							// the base deletion.
							DialogResult Choice = MessageBox.Show( error, "Problem deleting status history", MessageBoxButtons.OKCancel, MessageBoxIcon.Error );
							// Cancel stops removing summaries for the remaining rows and leaves
							// the grid rows in place.
							if( Choice != DialogResult.OK )
								return;
						}
					}
				}
			}
			else
				return;

			base.DeleteRecord();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		//Required by the Windows Form Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.repositoryItem_luMedicalCode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.luMedicalCode = new TextEdit();
			this.lbDate_Filter = new LabelControl();
			this.scDateFilter = new ucDateFilter();
			this.bandedGridViewEvents1 = new cEventsView();
			this.pnFilter = new Panel();
			// 
			// pnFilter: the period the list shows
			// 
			this.lbDate_Filter.Text = "Date:";
			this.lbDate_Filter.AutoSize = true;
			this.lbDate_Filter.Dock = DockStyle.Left;
			this.scDateFilter.Dock = DockStyle.Left;
			this.pnFilter.Dock = DockStyle.Top;
			this.pnFilter.Height = this.scDateFilter.Height + 4;
			this.pnFilter.Controls.Add( this.scDateFilter );
			this.pnFilter.Controls.Add( this.lbDate_Filter );
			this.Controls.Add( this.pnFilter );
			this.Controls.SetChildIndex( this.pnFilter, 1 );
			this.scDateFilter.PeriodChanged += ( s, e ) => {
				this.CustomWhereSQL = "";
				this.SetDateFilter( this.scDateFilter.From, this.scDateFilter.To );
			};
			this.bandedGridViewEvents1.ConstraintChanged += ( s, e ) => {
				this.CustomWhereSQL = this.bandedGridViewEvents1.InitialConstraint;
				this.SetDateFilter( null, null );
			};
			// 
			// ucGridPayments
			// 
			this.Name = "ucGridPayments";
			this.BaseCaption = "Payments";
			this.BaseRecordTableName = "payments_list";
			this.RecordType = eRecordType.Payment;
			this.RecordDesc = "payment";
			this.FinancialDateField = "date";
			this.SuppressOpenRecord = this.SuppressDelRecord = false;
		}
	}
}

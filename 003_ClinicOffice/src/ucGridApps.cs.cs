/*
 * A grid for appointment records. It adds a side panel whose link opens the focused appointment in
 * the diary. It fills the user column's combo with two fixed entries followed by the coordinator
 * names. Deletion is blocked while the grid is in write mode or when no row is selected.
 */
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

//Devexpress
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using CO_DB;


namespace ClinicOffice
{
	public class ucGridApps : ucGrid2Base
	{
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		
		//Required by the Windows Form Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			LinkLabel lbDiaryView = new LinkLabel();
			lbDiaryView.ForeColor = System.Drawing.Color.Turquoise;
			lbDiaryView.Text = "View in the Diary";
			lbDiaryView.Location = new System.Drawing.Point( 3, 40 );
			lbDiaryView.Width = 100;
			lbDiaryView.LinkClicked += new LinkLabelLinkClickedEventHandler( lbDiaryView_LinkClicked );

			Panel pnDock = new Panel();
			pnDock.Width = 110;
			pnDock.BackColor = System.Drawing.Color.DimGray;
			pnDock.Controls.Add( lbDiaryView );
			this.pnWest.Controls.Add( pnDock );

			this.Name = "ucGridApps";
			this.BaseCaption = "Appointments";
			this.BaseRecordTableName = "apps_list";
			this.RecordType = eRecordType.Appointment;
			this.RecordDesc = "appointment";
			this.SuppressDelRecord = false;
		}

		public ucGridApps()
		{
			//Required by the Windows Form Designer
			InitializeComponent();

			//Autofill the combo for the users
			repositoryItem_luUserColumn.Items.Add( New.constUnknown );
			repositoryItem_luUserColumn.Items.Add( New.constNoUser );
			Data_AppointmentCoordinators ac = new Data_AppointmentCoordinators();//uses local global's
			DataTable dt = ac.SelectCoordinators( false );
			// Only the first column of each coordinator row is added as a combo item.
			if( dt.Rows.Count > 0 ) {
				foreach( DataRow dr in dt.Rows )
					repositoryItem_luUserColumn.Items.Add( dr[0] );
			}
		}

		private void lbDiaryView_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// Closing the editor commits any pending cell edit before the focused row is read.
			if( theGrid.MainView != null )
				( (ColumnView)theGrid.MainView ).CloseEditor();
			ColumnView cv = (ColumnView)theGrid.MainView;
			if( cv.FocusedRowHandle != GridControl.InvalidRowHandle ) {
				DataRow row = cv.GetFocusedDataRow();
				// BeginInvoke queues PickOutSingle with the row's Unique_ID on the owner's thread,
				// so it runs after this click handler returns.
				ParentPage.Owner.BeginInvoke( new m_PickOutSingle( PickOutSingle ), new object[] { db.QandA.GetString( row, "Unique_ID" ) } );
				ParentPage.UnPin();
			}
		}

		protected override void DeleteRecord()
		{
			// In write mode the delete is dropped without any message.
			if( IsInWriteMode() )
				return;
			DataRow[] rows = getDataRowSelectedActualRows();
			if( rows.Length == 0 ) {
				MessageBox.Show( "No record selected" );
				return;
			}

			base.DeleteRecord(); //focus moved to next record after this so don't refer to row or rows after this point
		}
	}
}

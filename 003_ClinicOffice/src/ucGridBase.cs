/*
 * Declares a grid-based user control on top of ucFrameBase, with grid data, selection IDs, search,
 * batch update, layout, chart, export, header and popup members. Every property accessor, custom
 * event accessor, method and the constructor in this file throws a System.Exception whose message
 * directs callers to UserControlFormBase.cs. Only three members run without throwing: the
 * field-like AfterBuildGridPopupMenu event and the empty Dispose and InitializeComponent bodies.
 * No member reads or writes a field, so there is no shared state and no call order to keep.
 * Because the single constructor throws, every derived class constructor that chains to it throws
 * too, so new on this type or a subclass never completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
	public partial class ucGridBase : ucFrameBase
	{
		/// <summary>
		/// No DataTable is returned, not even null, so code that checks the result for null or zero
		/// rows never reaches that check; the exception is raised on the read itself.
		/// </summary>
		public System.Data.DataTable GridTable
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Reading this throws before any detail table exists, and SetupChildTable also throws, so
		/// no master-detail relation can be formed through this class.
		/// </summary>
		public System.Data.DataTable ChildTable
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws instead of reporting false, so this cannot guard other members; the only way to
		/// probe it without failing is to catch System.Exception around the read.
		/// </summary>
		public bool IsInitialized
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Being private, it can only be read from within ucGridBase; the read throws, so no
		/// frmSearch instance is created or cached.
		/// </summary>
		private frmSearch SearchForm
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Both accessors throw, so an assignment such as RecordDesc = "Patient" fails before
		/// anything is stored, and a later read fails the same way rather than returning earlier
		/// text.
		/// </summary>
		public string RecordDesc
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Setting the table name throws, so it cannot configure the control from a derived
		/// constructor, and that constructor has already thrown through the base constructor
		/// anyway.
		/// </summary>
		public string BaseRecordTableName
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Any string, including null or empty, is rejected the same way, because the setter throws
		/// before it looks at value.
		/// </summary>
		public string FieldNameAliasTables
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Reads and writes both throw, so an object initializer that sets this property never gets
		/// the chance to run; construction has already thrown.
		/// </summary>
		public string FavouriteSearchFields
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The setter throws without checking the format of the assigned list. QuickSearch also
		/// throws, so nothing consumes these field names.
		/// </summary>
		public string QuickSearchFields
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws for true and for false alike, so batch update cannot be switched on or off.
		/// BuildBatchUpdateMenu and the batch handlers throw regardless of this flag.
		/// </summary>
		public bool AllowBatchUpdate
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// This allowed-field list and the disallowed list below both throw on every access, so no
		/// precedence between them is applied anywhere in this class.
		/// </summary>
		public string BatchUpdateAllowedFields
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		public string BatchUpdateDisallowedFields
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The setter is private, so outside code could change this only through
		/// SetupBatchUpdateCustomTable. Both the setter and that method throw.
		/// </summary>
		public string BatchUpdateCustomTable
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			private set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Read access throws as well, so callers cannot inspect the reference field, not even to
		/// check whether it was left null.
		/// </summary>
		public string BatchUpdateCustomTableRefField
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			private set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws before either argument is examined, so passing null or an unknown table name
		/// gives this same System.Exception rather than an ArgumentException.
		/// </summary>
		public void SetupBatchUpdateCustomTable(string CustomTableName, string CustomTableRefField)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// A derived override of GenerateDropDownSearchSQL that reads this property throws at that
		/// read, even though the override replaces the base method.
		/// </summary>
		public string DropDownSearchField
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws on every access. No date field name is kept, so no financial-date filter in this
		/// class can depend on it.
		/// </summary>
		public string FinancialDateField
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The setter throws before the text is stored or concatenated, so a caller building a
		/// WHERE clause gets the exception rather than a malformed query.
		/// </summary>
		public string CustomWhereSQL
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Neither accessor returns or keeps text, as with CustomWhereSQL, so there is no
		/// precedence between custom and override SQL to preserve when changing either.
		/// </summary>
		public string OverrideWhereSQL
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws on get and set. ShowFlagSearch and OnFlagSearch_Click also throw, so none of the
		/// flag-search members can be exercised on its own.
		/// </summary>
		public string FlagLinkRefField
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The setter throws for either bool value, so no search control's visibility changes.
		/// </summary>
		public bool ShowFlagSearch
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		public bool ShowSearchButton
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws instead of returning a flag. AdjustSQLForClinics, cbAllClinics_CheckedChanged and
		/// OnClinicChanged throw separately, so no code path here filters by clinic.
		/// </summary>
		public bool ClinicFiltering
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The three Suppress flags throw on every access, so a caller cannot disable open, new or
		/// delete by setting them. The matching action methods throw on their own as well.
		/// </summary>
		public bool SuppressOpenRecord
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		public bool SuppressNewRecord
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		public bool SuppressDelRecord
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws, and no field name is ever stored, so SelectedPerIDs (which also throws) could
		/// not use one.
		/// </summary>
		public string PerIDField
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The setter throws before value is read, so even an eRecordType value cast from an
		/// out-of-range integer gives the same exception.
		/// </summary>
		public eRecordType RecordType
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// The custom add and remove accessors throw, so the += or -= statement itself fails at
		/// subscription time. No handler list is kept.
		/// </summary>
		public event EventHandler OnOpenRecord
		{
			add { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			remove { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}
		/// <summary>
		/// Unsubscribing throws too, so cleanup code that runs -= in a finally block or a Dispose
		/// path raises the exception there.
		/// </summary>
		public event EventHandler OnDeleteRecord
		{
			add { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			remove { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}
		/// <summary>
		/// The field-like AfterBuildGridPopupMenu event accepts handlers; this one accepts none.
		/// </summary>
		public event EventHandler AfterRefreshData
		{
			add { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			remove { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// With default private access, only members of ucGridBase can read this; the read throws
		/// before any ribbon lookup.
		/// </summary>
		DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws as its only statement, so calling it neither finds nor caches a ribbon.
		/// </summary>
		private void GetRibbonControl() {throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }

		public eSearchType SearchType
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws rather than returning false, so code that branches on report mode reaches neither
		/// branch.
		/// </summary>
		bool IsReportMode
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// No cReportOptions object is returned, so a chained access like ReportOptions.Something
		/// throws at the property itself, not as a NullReferenceException.
		/// </summary>
		public cReportOptions ReportOptions
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws before reading the field name, the polarity flag or the description, so no
		/// inactive-row text ever reaches the grid.
		/// </summary>
		public void SetupActiveField(string aActiveField, bool aActiveFieldTrueIsActive, string aInactiveDescription) { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }

		/// <summary>
		/// Throws whatever cache type is passed. gridView1_RowStyle also throws independently, so
		/// no row colouring happens through either member.
		/// </summary>
		public void SetupGridRowColoring(string aColorLookupField, cCache.eCacheType aColorCacheType)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Check box change handler. If it is attached to a control, every toggle raises this
		/// exception from inside the UI event.
		/// </summary>
		private void m_cbUseCategoryColors_CheckedChanged(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
		/// <summary>
		/// No ID is returned, not even 0 or -1 for an empty selection, so callers cannot tell
		/// "nothing selected" apart from other cases through this property.
		/// </summary>
		public long SelectedID
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// No array is produced, so there is no empty-array result for zero selected rows; a
		/// foreach over this property throws at the read.
		/// </summary>
		public long[] SelectedIDs
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws on its own rather than converting the SelectedIDs array, so each of the two fails
		/// at its own read.
		/// </summary>
		public List<long> SelectedIDsAsList
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// This array and SelectedClinicIDs below each throw on read, so no selected row is mapped
		/// to these IDs here.
		/// </summary>
		public long[] SelectedPerIDs
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		public long[] SelectedClinicIDs
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Throws as the only statement. The ucFrameBase constructor and any derived field
		/// initializers have already run by then, but the instance never finishes construction.
		/// </summary>
		public ucGridBase()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Overrides ucFrameBase, so a command sent through a ucFrameBase reference reaches this
		/// body by virtual dispatch and throws for every CommandStr, including null or empty.
		/// </summary>
		public override void DoCommand(string CommandStr)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#region Initialization & Destroy Methods

		/// <summary>
		/// Imports layouts from text files located in the grid's subdirectory of
		/// the Layouts subdirectory.
		///
		/// Only imports default layouts which don't already exist in the grid layout table.
		/// </summary>
		void ImportDefaultLayouts()
		{
			// Throws before touching any file or the layout table, so no layout is imported,
			// whether or not it already exists.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Private and throws at once, so no clinic details are read or shown.
		/// </summary>
		private void UpdateClinicInfo()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Any initialization call made through the base type dispatches here and throws, so an
		/// initialization sequence that includes this control stops here unless the caller catches
		/// System.Exception.
		/// </summary>
		public override void OnInitialize()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Activation through the base type throws here. OnDeactivated and CanDeactiveate also
		/// throw, so neither activation nor deactivation completes.
		/// </summary>
		public override void OnActivated() 
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws during teardown, so a shutdown loop that calls OnDestroy on several controls
		/// without a catch stops at this one.
		/// </summary>
		public override void OnDestroy()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before any setting is gathered, so no grid state is persisted; a caller that
		/// saves on close gets the exception instead.
		/// </summary>
		public void SaveGridSettings()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before reading the SQL or the master and child field names, so a derived class
		/// calling it during setup fails at this call.
		/// </summary>
		protected void SetupChildTable(string ChildSQL, string MasterField, string ChildField)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// A derived override that does not call base.SetupChildGridView() avoids this throw; one
		/// that does call base hits it.
		/// </summary>
		protected virtual void SetupChildGridView()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for any cReport, including null. ReportOptions and IsReportMode also throw, so no
		/// report configuration can be observed afterwards.
		/// </summary>
		public void SetupForReport(cReport Report)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion

#region Popup Methods
		/// <summary>
		/// Throws whenever code at the ucFrameBase level asks this control to build its common
		/// actions, so no actions are added.
		/// </summary>
		public override void BuildMainFormCommonActions()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Private and throws. PopulateChartPopup and the chart handlers fail independently of it.
		/// </summary>
		void BuildChartPopupMenu()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		#pragma warning disable 0067  // Suppress unused warning.
		/// <summary>
		/// A field-like event, so its compiler-generated add and remove accept handlers without
		/// throwing, unlike the custom accessors of OnOpenRecord and the others; subscribed
		/// delegates are held in the generated backing field.
		/// </summary>
		public event delAfterBuildGridPopupMenu AfterBuildGridPopupMenu;
		#pragma warning restore 0067

		// Make virtual to allow child grid to setup its own pop-up menu.
		protected virtual void BuildGridPopupMenu()
		{
			// A derived grid that overrides this method and skips the base call avoids the
			// exception; calling base.BuildGridPopupMenu() throws here.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If attached to the popup, the exception is raised from inside the popup's event each
		/// time it opens.
		/// </summary>
		private void popupGrid_Popup(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The base form of this hook throws, so an override must not call base if it is to run
		/// without error.
		/// </summary>
		protected virtual void OnShowingGridPopup()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before a label is created or OnLinkClicked is attached, so the handler is never
		/// wired and no control is added.
		/// </summary>
		protected void CreateConfigLinkLabel(string LinkText, LinkLabelLinkClickedEventHandler OnLinkClicked)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// No CheckEdit is returned, not even null, so derived code that assigns the result to a
		/// field leaves that field unassigned.
		/// </summary>
		protected CheckEdit CreateGridDataCheckBox(string Name)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws without returning a LinkLabel, so OnClick is never attached to anything.
		/// </summary>
		protected LinkLabel CreateGridDataLinkLabel(string Name, LinkLabelLinkClickedEventHandler OnClick)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// This overload does not delegate to the other one; each throws on its own, so the Indent
		/// value is never applied.
		/// </summary>
		protected LinkLabel CreateGridDataLinkLabel(string Name, LinkLabelLinkClickedEventHandler OnClick, int Indent)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Both accessors throw, so a derived class cannot show or hide the info panel through this
		/// property.
		/// </summary>
		protected bool InfoPanelVisible
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		/// <summary>
		/// Text assigned here is not stored, and a read right after a write throws rather than
		/// echoing the text back.
		/// </summary>
		protected string InfoPanelText
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
			set { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

#endregion

#region Change Notification Methods
		/// <summary>
		/// Throws for any cChangeInfo array, including null or empty, so no change is applied. A
		/// notifier looping over several controls without a catch stops here.
		/// </summary>
		public override void OnChangeNotification(cChangeInfo[] Infos) 
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
#endregion

#region Batch Update Methods
		/// <summary>
		/// Virtual; an override that skips the base call runs without this exception.
		/// </summary>
		protected virtual void BuildBatchUpdateMenu()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Menu click handler that throws before checking which item in the ItemClickEventArgs was
		/// clicked.
		/// </summary>
		private void OnBatchUpdateField(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// This routine will be called AFTER the 'value' has been validated, but BEFORE the update_sql is run.
		protected virtual void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
		{
			// Throws before update_sql is touched. Because update_sql is passed by ref and never
			// assigned, the caller's variable keeps the SQL it held before the call. An override
			// can change update_sql only if it does not call this base.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws on every click. SetupBatchUpdateCustomTable also throws, so no custom table could
		/// be configured for this handler to use.
		/// </summary>
		private void OnBatchUpdateCustomField(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// No string is returned, so there is no empty or null result for a cancelled prompt; the
		/// caller gets the exception instead.
		/// </summary>
		private string PromptForBatchUpdateInfo(string FieldName, string FieldType, string DisplayName)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion

#region Actions

		/// <summary>
		/// This event-signature overload throws itself and does not forward to the parameterless
		/// OpenRecord, so overriding that method does not change what this handler does.
		/// </summary>
		private void OpenRecord(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// A derived override that avoids base.OpenRecord() runs normally, while the handler
		/// overload above still throws.
		/// </summary>
		protected virtual void OpenRecord()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Button click handler that throws without reaching NewRecord, so a derived override of
		/// NewRecord is never invoked from here.
		/// </summary>
		private void btNew_Click(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Like the OpenRecord pair, this handler overload throws on its own instead of forwarding
		/// to the virtual NewRecord.
		/// </summary>
		private void NewRecord(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		protected virtual void NewRecord()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void DeleteRecord(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// An override cannot read SuppressDelRecord to decide whether to proceed, because that
		/// property throws as well.
		/// </summary>
		protected virtual void DeleteRecord()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws as its first statement, so the ids list is left exactly as passed, with no
		/// entries removed and no count returned. A null list produces this same System.Exception,
		/// not an ArgumentNullException.
		/// </summary>
		public int FilterNonDeletable(List<long> ids)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Neither true nor false is returned, so a caller that deletes only on true never deletes;
		/// it gets the exception instead.
		/// </summary>
		public bool PromptDeleteRecords()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Private and throws, so no search form is created. ShowSearchForm and SetupSearchForm
		/// throw independently.
		/// </summary>
		private void InitSearchForm()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If attached to the button, each click raises the exception from the button's Click
		/// event.
		/// </summary>
		private void btShowAll_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// This handler overload throws without forwarding to the parameterless ShowSearchForm.
		/// </summary>
		public void ShowSearchForm(object Sender, EventArgs e) 
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		public void ShowSearchForm()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before either argument is checked, so a null search_val is handled no differently
		/// from any other value.
		/// </summary>
		public void SetupSearchForm(string search_fld, object search_val)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// No description string is produced, not even an empty one, so a caption bound to it
		/// cannot fall back to blank.
		/// </summary>
		public string SearchDescription
		{
			get { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }
		}

		private void btSearch_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws without reaching RefreshGridData, so overriding RefreshGridData in a derived
		/// class does not change this handler.
		/// </summary>
		private void btRefresh_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

        /// <summary>
        /// Virtual; an override that skips base.QuickSearch runs, but any read of QuickSearchFields
        /// inside it throws.
        /// </summary>
        public virtual void QuickSearch(string SearchStr)
        {
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If wired to the combo box, every selection change throws.
		/// </summary>
		private void cbDropDownSearch_SelectedIndexChanged(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before reading SearchItems, so null, empty or duplicate entries all give the same
		/// exception and no items are added.
		/// </summary>
		protected void SetDropDownSearchItems(string[] SearchItems)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Derived types should override this routine if they intend to 
		/// generate the SQL themselves. This is primarily useful in cases
		/// where the DropDownSearchField doesn't just come from a single table.
		/// </summary>
		protected virtual void GenerateDropDownSearchSQL()
		{
			// Calling base.GenerateDropDownSearchSQL() from an override throws, so an override has
			// to produce its SQL without the base call.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// No SQL string is returned, not even an empty one, so an override that builds on
		/// base.GetBaseSQL() throws at that call.
		/// </summary>
		protected virtual string GetBaseSQL() { throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs."); }

#endregion

#region Refresh Methods

		/// <summary>
		/// Throws instead of returning a bool, so a caller asking whether the control may be
		/// deactivated gets neither answer.
		/// </summary>
		public override bool CanDeactiveate()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		public override void OnDeactivated() 
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// This handler overload throws on its own without calling the virtual RefreshGridData.
		/// </summary>
		private void RefreshGridData(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// AfterRefreshData cannot have subscribers because its add accessor throws, so an override
		/// has no post-refresh notification to keep in step with.
		/// </summary>
		public virtual void RefreshGridData()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for any SQL text, so no placeholders are replaced and no prompt is shown; the
		/// original string is not passed through either.
		/// </summary>
		private string PromptForSQLVariables(string sql)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before touching tbl, so the DataTable passed in keeps its columns and rows
		/// unchanged.
		/// </summary>
		private void ProcessCalcedFields(DataTable tbl)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The base throws rather than returning sql unchanged, so an override that needs a result
		/// must not call base.
		/// </summary>
		protected virtual string AdjustSQLForClinics(string sql)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// A clinic change broadcast through the base type throws here.
		/// </summary>
		public override void OnClinicChanged()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion

#region Layout Methods
		/// <summary>
		/// Private, and throws before any layout list is loaded.
		/// </summary>
		private void Refresh_tblLayout()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws without reaching SaveCurrentLayoutAs, which throws separately for any LayoutName,
		/// including empty or duplicate names.
		/// </summary>
		private void btSaveLayout_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		void SaveCurrentLayoutAs(string LayoutName)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If wired, every selection change in the layout list throws, and no layout is applied to
		/// the grid.
		/// </summary>
		private void lbxLayout_SelectedIndexChanged(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before any preview field is listed. The two preview change handlers and
		/// SetupPreviewLines throw as well, so preview settings never reach the view.
		/// </summary>
		private void SetupPreviewFieldCombo()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void cbPreviewField_SelectedIndexChanged(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for any edit value, including zero, negative or non-numeric input, since the
		/// value is never read.
		/// </summary>
		private void edMaxPreviewLines_EditValueChanged(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void SetupPreviewLines()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before any confirmation or deletion, so no layout row is removed.
		/// </summary>
		private void btDeleteLayout_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void miLayoutExport_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before writing anything, so this method cannot leave a partial export file on
		/// disk.
		/// </summary>
		private void miExportAllLayouts_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before a file is chosen or read, so no layout is imported.
		/// </summary>
		private void miLayoutImport_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion

#region Chart Methods
		/// <summary>
		/// Chart button handler that throws without populating the chart popup.
		/// </summary>
		private void btChart_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws whether ShowStartupCharts is true or false.
		/// </summary>
		private void PopulateChartPopup(bool ShowStartupCharts)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before e.Cancel is assigned, so this handler leaves the cancel flag at the value
		/// it arrived with.
		/// </summary>
		private void dockPanel_OnClosingChart(Object Sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void bbi_NewChartClick(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void bbi_ImportChartClick(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for any path, including null or a missing file, without opening it.
		/// </summary>
		private void ImportChartFile(string fn)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void bbi_ChartClick(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void CreateNewChart()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The before-save handler and the after-save handler below each throw when raised, so a
		/// save that raises either one fails at that point.
		/// </summary>
		private void chart_OnBeforeSaveChart(object sender, cChart chart)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void chart_OnAfterSaveChart(object sender, cChart chart)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for any id, including 0 or negative values.
		/// </summary>
		private void ShowChart(long id)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// No bool is returned, so a caller cannot learn whether the chart was found; it receives
		/// the exception.
		/// </summary>
		private bool MakeChartVisible(long id)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void RefreshCharts()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
#endregion

#region XtraGrid Methods
		private void gridView1_ShowCustomizationForm(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before reading e, whichever grid menu item was clicked.
		/// </summary>
		private void gridView1_GridMenuItemClick(object Sender, GridMenuItemClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If attached, this sort callback is raised while rows are compared, so a sort on such a
		/// column throws instead of producing an order; e.Result and e.Handled are never set.
		/// </summary>
		private void gridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void gridView1_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The expand handler and the collapse handler below both throw, so no detail view changes
		/// state through them.
		/// </summary>
		private void ExpandChildGridView(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void CollapseChildGridView(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion

#region Mail & Health Check methods
		/// <summary>
		/// Each handler in this region throws as its first statement, before reading any selection,
		/// so none of them opens a record, flags rows or sends a message.
		/// </summary>
		private void OnOpenPatientRecord(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void OnOpenClinicalNotes(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void OnOpenClinicalSummary(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void OnSetAsActivePatient(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void OnFlagPatients(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before any recipient list is built, so no message is sent, not even partly.
		/// </summary>
		private void OnSendTextMessage(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
		
		private void OnExtractEmails(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
		
		private void OnSendEmail(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
		
#endregion

		/// <summary>
		/// Print menu click handler that throws for any item clicked.
		/// </summary>
		private void bbi_PerPrintItemClick(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before NewDesc or ImgIdx is used, so no button caption or image is changed.
		/// </summary>
		protected void ChangeDeleteRecordButton(string NewDesc, PSImages.cImageManager.ImageIndex ImgIdx)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// Performs a test export to verify the current user can access
		// the grid data.
		private void TestGridExportAccess()
		{
			// No export is attempted and the exception is the only outcome, so callers cannot tell
			// permitted access from refused access.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// CSV Export method...
		private void ExportToCSV(Object Sender, EventArgs e)
		{
			// Each export handler from CSV through RTF throws before a file dialog or stream is
			// opened, so none of them leaves a partial file behind.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// XLS Export method...
		private void ExportToExcel(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// HTML Export method...
		private void ExportToHTML(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// MHT Export method...
		private void ExportToMHT(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// PDF Export method...
		private void ExportToPDF(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// TXT Export method...
		private void ExportToText(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		// RTF Export method...
		private void ExportToRTF(Object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws regardless of arguments; ForeColor defaults to null, but no colour is ever
		/// derived from it or from BkColor.
		/// </summary>
		public void SetupHeader(string HeaderText, PSImages.cImageManager.ImageIndex ImgIdx, Color BkColor, Color? ForeColor = null)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws, so calling it after a resize or a header change moves no controls.
		/// </summary>
		protected void PositionHeaderCtrls()
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#region Printing & exporting

		/// <summary>
		/// Displays the print preview form using the report link.
		/// </summary>
		public void PrintGrid()
		{
			// Throws before any print preview is created.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// This handler overload throws on its own without calling PrintGrid().
		/// </summary>
		private void PrintGrid(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void ExportGridPopup(object Sender, System.EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#endregion
		
		/// <summary>
		/// Throws for every navigator button, without reading e.Button or setting e.Handled.
		/// </summary>
		private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

#region Grid Options Toolbar Methods

		private void OnFlagSearch_Click(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
		
		/// <summary>
		/// If wired, every toggle of the all-clinics check box throws, and no clinic filter is
		/// recomputed.
		/// </summary>
		private void cbAllClinics_CheckedChanged(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The group-by, column-customise, grid-filtering and group-footer link handlers each throw
		/// on click, so none changes a grid view option.
		/// </summary>
		private void lbGroupByBox_LinkClicked(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void lbColumnCustomize_LinkClicked(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void lbGridFiltering_LinkClicked(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void lbGroupFooters_LinkClicked(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Private by default access; the getter and the setter both throw, so the filter state can
		/// be neither read nor toggled through it.
		/// </summary>
		bool GridFiltering
		{
			get
			{
				throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
			}

			set
			{
				throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
			}		
        }

		/// <summary>
		/// If wired, every data source selection change throws, and no data source is switched.
		/// </summary>
		private void cbDataSource_SelectedIndexChanged(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws without working out which view or row was clicked, and does not call
		/// OnDetailGridView_DoubleClick.
		/// </summary>
		private void gridControl1_DoubleClick(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// An override that skips the base call avoids this throw, but the grid double-click
		/// handler above never calls this hook.
		/// </summary>
		protected virtual void OnDetailGridView_DoubleClick(GridView aDetailView)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for every key before e.Handled or e.SuppressKeyPress is set, so this handler does
		/// not consume the key press.
		/// </summary>
		private void gridView1_KeyDown(object Sender, KeyEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
        
		private void btGridOptions_Click(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// If wired to Resize, the exception fires every time the panel's size changes.
		/// </summary>
		private void pnlGridOptions_Resize(object Sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

        /// <summary>
        /// Throws for any mouse button and position, without hit-testing.
        /// </summary>
        private void gridView1_MouseUp(object Sender, MouseEventArgs e)
        {
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
        }
#endregion

		/// <summary>
		/// Override this method is you wish to prepare the grid pop-up menu items right-before it is displayed,
		/// e.g. make certain items disabled etc.
		/// </summary>
		protected virtual void PreparePopupMenu()
		{
			// An override that calls base.PreparePopupMenu() throws, so one that enables or
			// disables items must do so without the base call.
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws for every group level, so no level-specific appearance is assigned.
		/// </summary>
		private void gridView1_GroupLevelStyle(object Sender, DevExpress.XtraGrid.Views.Grid.GroupLevelStyleEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Throws before e.Cancel is set, so this handler neither cancels nor allows the menu
		/// opening itself.
		/// </summary>
		private void cmsLayouts_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		private void lbEditDataSource_LinkClicked(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The base throws, so overrides must not call it. When wired, the grid raises this for
		/// each row it paints, so the throw repeats on every repaint.
		/// </summary>
		protected virtual void gridView1_RowStyle(object sender, RowStyleEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Raised once for each visible cell while painting, so an override that calls base throws
		/// once per cell drawn.
		/// </summary>
		protected virtual void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// Empty override, so disposing does not throw here, unlike the other members.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Empty, so this method creates no controls and attaches none of the private event
		/// handlers in this file.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// A second, differently cased handler for the grid-filtering link; it throws like
		/// lbGridFiltering_LinkClicked, so wiring either one gives the same result.
		/// </summary>
		private void LbGridFiltering_Click(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}

		/// <summary>
		/// The differently cased counterpart of lbEditDataSource_LinkClicked; both throw, so
		/// whichever one is wired, a click raises the same exception.
		/// </summary>
		private void LbEditDataSource_Click(object sender, EventArgs e)
		{
			throw new System.Exception("Error: UserControlBase.cs has been refactored. Please adjust code to use UserControlFormBase.cs.");
		}
    }
}

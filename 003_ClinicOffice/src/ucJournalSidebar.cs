using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Registrator;
using DevExpress.Data;
using DraraTix;
using CO_DB;
using ZenleVo;
using PSMail;
using System.Drawing;

namespace ClinicOffice
{
  // Unified Journal Sidebar — combines ActLog, Ticket, and Email into one grid.
  public partial class ucJournalSidebar : ucDockSidebar, IChangeObserver
  {
    DataTable m_tbl;
    bool      m_suppressRefresh;
    bool      m_initialised;
    cPer      m_parentPer;
    ucAuxPerSidebar alu;
    int       m_openTicketCount;

    // Popup menus
    DevExpress.XtraBars.PopupMenu m_popupMain;
    DevExpress.XtraBars.PopupMenu m_popupOpenTickets;
    DevExpress.XtraBars.PopupMenu m_popupClosedTickets;
    DevExpress.XtraBars.PopupMenu m_popupActLogType;
    DevExpress.XtraBars.PopupMenu m_popupTicketType;

    BarButtonItem m_bbiOpenTicket;
    BarButtonItem m_bbiOpenEmail;
    BarButtonItem m_bbiOpenLog;
    BarButtonItem m_bbiDeleteLog;
    BarButtonItem m_bbiConvertToTicket;
    BarSubItem    m_bsiMergeWith;
    BarButtonItem m_bbiAddLog;
    BarButtonItem m_bbiPrintJournal;
    BarButtonItem m_bbiCreateTicket;

    // Merge source — set by "Merge With" menu
    long? m_mergeSrcActLogID;
    long? m_mergeSrcTicketID;

    Font m_boldFont;

    System.ComponentModel.IContainer components;
    GridControl gridControl1;
    System.Windows.Forms.Panel pnlSearch;
    RepositoryItemMemoEdit repositoryItemMemoEdit1;
    CaptionBar captionBar1;
    GridView gridView1;
    GridColumn col_id;
    GridColumn col_datetime;
    GridColumn col_staffname;
    GridColumn col_actlogtype;
    GridColumn col_notes;
    System.Windows.Forms.Panel pnlBottom;
    DropDownButton btAddLog;
    DropDownButton btNewTicket;
    LabelControl label4;
    ButtonEdit edSearch;
    System.Windows.Forms.PictureBox imgSearch;
    InfoPanel infoTickets;
    MyPictureBox imgRefresh;
    MyPictureBox imgOptions;
    PanelControl pnlOptions;
    CheckEdit cbShowEmails;
    LabelControl label1;
    SpinEdit edPreviewLineCount;
    LabelControl label2;
    ComboBoxEdit edPeriod;
    CheckEdit cbIncludeCcBcc;
    CheckEdit cbIncludeArchived;
    InfoPanel pnlWorking;
    CheckEdit cbShowSMS;

    // Journal type detection constants
    enum eJournalType { ActLog, Ticket, Email, Emaili, EmailArchive, SMSIn, SMSOut }

    public cPer ParentPer
    {
      get => null;
      set { }
    }

    public ucAuxPerSidebar PluginAuxPerSidebar
    {
      get => null;
      set { }
    }

    public int OpenTicketCount
    {
      get => 0;
    }

    public string Title
    {
      get => null;
      set { }
    }

    public ucJournalSidebar()
    {
    }

    // ---- Popup menu initialization ----

    void InitPopups()
    {
    }

    // ---- Change notification ----

    public void OnChangeNotification( cChangeInfo[] Infos )
    {
    }

    // ---- Type detection helpers ----

    eJournalType GetJournalType( DataRow row )
    {
      return default;
    }

    bool IsEmail( DataRow row )
    {
      return true;
    }

    bool IsActLog( DataRow row )
    {
      return true;
    }

    bool IsTicketActLog( DataRow row )
    {
      return true;
    }

    bool IsSMS( DataRow row )
    {
      return true;
    }

    public void Flash()
    {
    }

    void UpdateControls()
    {
    }

    void edPreviewLineCount_EditValueChanged( object sender, EventArgs e )
    {
    }

    void cb_CheckedChanged( object sender, EventArgs e )
    {
    }

    // ---- Menu item click handlers ----

    void miOpenLog_Click( object sender, EventArgs e )
    {
    }

    void btAddLog_Click( object sender, EventArgs e )
    {
    }

    void bbiAddLogWithType( object sender, ItemClickEventArgs e )
    {
    }

    void btNewTicket_Click( object sender, EventArgs e )
    {
    }

    void bbiNewTicketWithType( object sender, ItemClickEventArgs e )
    {
    }

    void miDeleteLog_Click( object sender, EventArgs e )
    {
    }

    void miPrint_Click( object sender, EventArgs e )
    {
    }

    DockPanel GetParentDockPanel()
    {
      return null;
    }

    void imgOptions_Click( object sender, EventArgs e )
    {
    }

    void imgRefresh_Click( object sender, EventArgs e )
    {
    }

    void gridControl1_MouseUp( object sender, MouseEventArgs e )
    {
    }

    void OnMergeTicket_Click( object sender, ItemClickEventArgs e )
    {
    }

    void gridView1_KeyDown( object sender, KeyEventArgs e )
    {
    }

    void gridView1_DoubleClick( object sender, EventArgs e )
    {
    }

    // ---- Appearance ----

    Color CalcBKColor( DataRow row )
    {
      return default;
    }

    Color? CalcForeColor( DataRow row )
    {
      return null;
    }

    void gridView1_RowStyle( object sender, RowStyleEventArgs e )
    {
    }

    void gridView1_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
    {
    }

    void gridView1_CustomDrawRowPreview( object sender, RowObjectCustomDrawEventArgs e )
    {
    }

    void FillGradient( GraphicsCache cache, Rectangle r, Color c1, Color c2, int angle )
    {
    }

    void gridView1_CalcPreviewText( object sender, CalcPreviewTextEventArgs e )
    {
    }

    // ---- Options & Refresh ----

    void edPeriod_SelectedIndexChanged( object sender, EventArgs e )
    {
    }

    void miOpenEmail_Click( object sender, EventArgs e )
    {
    }

    void miOpenTicket_Click( object sender, EventArgs e )
    {
    }

    void miCreateTicket_Click( object sender, EventArgs e )
    {
    }

    void miConvertToTicket_Click( object sender, EventArgs e )
    {
    }

    void edSearch_KeyUp( object sender, KeyEventArgs e )
    {
    }

    void edSearch_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
    {
    }

    public bool HasRecords { get => true; }

    public void SaveSettings()
    {
    }

    /// <summary>
    /// Because this method is async void, callers cannot await it or catch its exceptions. Any
    /// exception thrown after an await goes to the UI synchronization context instead of the
    /// caller.
    /// </summary>
    async public void RefreshData()
    {
    }

    async System.Threading.Tasks.Task<DataTable> LoadData()
    {
      return default;
    }

    void UpdateTicketInfoBar()
    {
    }

    void UpdateFilter()
    {
    }

    void bbiTicketFilter_ItemClick( object sender, ItemClickEventArgs e )
    {
    }

    void infoTickets_OnLinkClicked( object sender, string LinkText )
    {
    }

    /// <summary>
    /// disposing is true when called through Dispose() and false when called from the finalizer. In
    /// the finalizer case, other managed objects may already have been finalized and must not be
    /// touched.
    /// </summary>
    protected override void Dispose( bool disposing
    )
    {
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
    }

    #endregion
  }
}

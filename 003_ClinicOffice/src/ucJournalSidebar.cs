/*
 * Shows one person's history in a read-only grid, with a search box that narrows the rows shown.
 * RefreshData asks LoadData for a single table built from several record types, binds it to the
 * grid and re-applies the search through UpdateFilter. UpdateFilter works by setting the RowFilter
 * on the table's DefaultView. Rows carry an integer journal_type that the type helpers cast back
 * to eJournalType. The person has to be set through ParentPer before RefreshData runs; with none
 * set, the query runs with id 0.
 */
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
    /// <summary>
    /// The table last loaded by RefreshData, which UpdateFilter and HasRecords both read; it stays
    /// null until the first load finishes.
    /// </summary>
    DataTable m_tbl;
    /// <summary>
    /// Set while RefreshData is running, so a second call that arrives during a load returns at
    /// once instead of starting another load.
    /// </summary>
    bool      m_suppressRefresh;
    /// <summary>
    /// Becomes true only at the end of the constructor, so RefreshData does nothing while the
    /// controls are still being built.
    /// </summary>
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

    /// <summary>The person whose history the journal lists (the editor's record).</summary>
    public cPer ParentPer
    {
      get => m_parentPer;
      // Setting the person only stores it; nothing reloads until RefreshData is called.
      set { m_parentPer = value; }
    }

    public ucAuxPerSidebar PluginAuxPerSidebar
    {
      get => alu;
      set { alu = value; }
    }

    /// <summary>Help-desk tickets are not kept here, so none is open.</summary>
    public int OpenTicketCount
    {
      get => m_openTicketCount;
    }

    public string Title
    {
      get => captionBar1.Caption;
      set { captionBar1.Caption = value; }
    }

    public ucJournalSidebar()
    {
      InitializeComponent();
      Text = "Journal";
      m_initialised = true;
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
      // Convert.ToInt32 accepts whatever integer type the database returns for journal_type before
      // the cast. Rows from LoadData carry only 0 (ActLog) or 6 (SMSOut), so IsEmail and
      // IsTicketActLog are false for them.
      return (eJournalType)Convert.ToInt32(row["journal_type"]);
    }

    bool IsEmail( DataRow row )
    {
      eJournalType t = GetJournalType(row);
      return t == eJournalType.Email || t == eJournalType.Emaili || t == eJournalType.EmailArchive;
    }

    bool IsActLog( DataRow row )
    {
      return GetJournalType(row) == eJournalType.ActLog;
    }

    bool IsTicketActLog( DataRow row )
    {
      return GetJournalType(row) == eJournalType.Ticket;
    }

    bool IsSMS( DataRow row )
    {
      eJournalType t = GetJournalType(row);
      return t == eJournalType.SMSIn || t == eJournalType.SMSOut;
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
      // Re-runs the full load. The search text stays in the box and RefreshData applies it to the
      // new table.
      RefreshData();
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
      // The filter is re-applied on every key release, so the rows narrow while the user types.
      UpdateFilter();
    }

    /// <summary>The search box's button clears the search.</summary>
    void edSearch_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
    {
      edSearch.Text = "";
      UpdateFilter();
    }

    /// <summary>
    /// Counts every loaded row, including rows the search filter currently hides.
    /// </summary>
    public bool HasRecords { get => m_tbl != null && m_tbl.Rows.Count > 0; }

    public void SaveSettings()
    {
    }

    async public void RefreshData()
    {
      // Both guards return silently, so a refresh asked for during another load or before
      // construction ends is dropped, not queued.
      if( m_suppressRefresh || !m_initialised )
        return;
      m_suppressRefresh = true;
      try
      {
        // LoadData builds its result before handing it to Task.FromResult, so the query runs
        // synchronously on the calling thread and this await completes without yielding.
        m_tbl = await LoadData();
        // A bound DataTable is shown through its DefaultView, which is where UpdateFilter places
        // the search filter.
        gridControl1.DataSource = m_tbl;
        // A freshly loaded table has no row filter, so the current search text has to be applied
        // again here.
        UpdateFilter();
      }
      finally
      {
        // Cleared in finally so that a failing query does not leave every later refresh blocked.
        m_suppressRefresh = false;
      }
    }

    /// <summary>
    /// The person's history, newest first: appointments, clinical notes and invoices (as activity-log
    /// entries) and the text messages sent to them.
    /// </summary>
    async System.Threading.Tasks.Task<DataTable> LoadData()
    {
      // With no parent person, the query is still run, using id 0.
      long per_id = m_parentPer == null ? 0 : m_parentPer.RecordIdentity;
      // Appointments, clinical notes and non-deleted invoices are all tagged as ActLog entries;
      // sent SMS rows are tagged SMSOut. Column names come from the first SELECT, so later
      // branches only need matching positions. For invoice notes, PostgreSQL's to_char with
      // FM999999990.00 gives two decimals without padding, so number 1042 with total 12.5 and
      // empty notes becomes "Invoice 1042 12.50" after trim. id DESC breaks ties between rows with
      // equal timestamps.
      return await System.Threading.Tasks.Task.FromResult(SQL.Table(
        "SELECT a.id, a.start AS datetime, coalesce(s.name, '') AS staffname, 'Appointment' AS actlogtype, trim(a.description || ' ' || a.notes) AS notes, {1} AS journal_type " +
        "FROM appointment a LEFT JOIN staff s ON s.id = a.staff_id WHERE a.per_id = {0} " +
        "UNION ALL SELECT c.id, c.start_date, coalesce(s.name, ''), 'Clinical note', c.notes, {1} FROM cn_case c LEFT JOIN staff s ON s.id = c.staff_id WHERE c.per_id = {0} " +
        "UNION ALL SELECT i.id, i.date::timestamp, '', 'Invoice', trim('Invoice ' || i.number || ' ' || to_char(i.total, 'FM999999990.00') || ' ' || i.notes), {1} FROM invoice i WHERE i.per_id = {0} AND NOT i.deleted " +
        "UNION ALL SELECT m.id, m.created, coalesce(s.name, ''), 'SMS', coalesce(m.text, ''), {2} FROM sent_smss m LEFT JOIN staff s ON s.id = m.staff_id WHERE m.per_id = {0} " +
        "ORDER BY datetime DESC, id DESC", CommandFlags.Parameters, per_id, (int)eJournalType.ActLog, (int)eJournalType.SMSOut));
    }

    void UpdateTicketInfoBar()
    {
    }

    /// <summary>Only the entries whose notes or type hold the search box's text show.</summary>
    void UpdateFilter()
    {
      // There is nothing to filter before the first load.
      if( m_tbl == null )
        return;
      // Escapes the text for a DataView LIKE pattern. Single quotes are doubled, and [ is
      // bracketed first so the brackets added for % and * are not escaped again. For example, 50%
      // becomes 50[%], giving notes LIKE '%50[%]%' OR actlogtype LIKE '%50[%]%'.
      string text = edSearch.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
      // Empty text clears the filter so that every loaded row shows.
      m_tbl.DefaultView.RowFilter = text.Length == 0 ? "" : "notes LIKE '%" + text + "%' OR actlogtype LIKE '%" + text + "%'";
    }

    void bbiTicketFilter_ItemClick( object sender, ItemClickEventArgs e )
    {
    }

    void infoTickets_OnLinkClicked( object sender, string LinkText )
    {
    }

    protected override void Dispose( bool disposing
    )
    {
      // components holds the designer-created components; they are only released on an explicit
      // Dispose, not from a finalizer.
      if( disposing && components != null )
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      captionBar1 = new CaptionBar { Dock = DockStyle.Top, Height = 24, Caption = "Journal", Name = "captionBar1" };
      pnlSearch = new System.Windows.Forms.Panel { Dock = DockStyle.Top, Height = 26, Name = "pnlSearch" };
      edSearch = new ButtonEdit { Dock = DockStyle.Fill, Name = "edSearch" };
      edSearch.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Delete));
      imgRefresh = new MyPictureBox { Dock = DockStyle.Right, Width = 24, Name = "imgRefresh" };
      gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
      gridView1 = new GridView { Name = "gridView1" };
      col_datetime = new GridColumn { FieldName = "datetime", Caption = "Date", Name = "col_datetime", Width = 100 };
      col_datetime.DisplayFormat.FormatString = "g";
      col_staffname = new GridColumn { FieldName = "staffname", Caption = "Staff", Name = "col_staffname", Width = 70 };
      col_actlogtype = new GridColumn { FieldName = "actlogtype", Caption = "Type", Name = "col_actlogtype", Width = 80 };
      col_notes = new GridColumn { FieldName = "notes", Caption = "Notes", Name = "col_notes", Width = 200 };
      gridControl1.MainView = gridView1;
      gridView1.GridControl = gridControl1;
      gridView1.OptionsBehavior.Editable = false;
      gridView1.Columns.AddRange(new[] { col_datetime, col_actlogtype, col_staffname, col_notes });
      edSearch.KeyUp += edSearch_KeyUp;
      edSearch.ButtonClick += edSearch_ButtonClick;
      imgRefresh.Click += imgRefresh_Click;
      pnlSearch.Controls.Add(edSearch);
      pnlSearch.Controls.Add(imgRefresh);
      Controls.Add(gridControl1);
      Controls.Add(pnlSearch);
      Controls.Add(captionBar1);
      Name = "ucJournalSidebar";
      Size = new Size(300, 400);
    }

    #endregion
  }
}

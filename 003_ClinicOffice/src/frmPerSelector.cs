/*
 * Shows a modal dialog for picking people from a grid through static ExecuteSingle, ExecuteMulti
 * and ExecuteEmail overloads, which all use a shared, lazily created form: _frm, or _emailFrm for
 * e-mail picks. Each call sets the mode, clinic override, multi-select and initial key on the
 * form, shows it, and on OK reads ids, names or the e-mail text from the focused or selected rows.
 * Rows come from one SQL query, built from cPreferences.UsedSQL(PSSQL.Patients) plus GetSQLWHERE,
 * filled into tblGrid, whose first three columns are fixed as per_id, aux_id and name_calc.
 * m_refreshOnShow decides whether the next status update reloads, and the search box filters the
 * loaded rows without a new query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZenleVo;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DraraTix;

namespace ClinicOffice
{
public partial class frmPerSelector : DevExpress.XtraEditors.XtraForm
    {
	/// <summary>
	/// Both instances live until CleanUp, so the mode, clinic override and InitialKey from one call
	/// stay on the form until the next call overwrites them.
	/// </summary>
	private static frmPerSelector _frm;		// singleton & simplifies code
	private static frmPerSelector _emailFrm;	// singleton & simplifies code
	/// <summary>
	/// Columns 0 to 2 are added in the constructor. Fill adds the query's other columns after them
	/// and Clear removes only rows, so id, aux_id and SelectedNames can index columns by position.
	/// </summary>
	private DataTable tblGrid;

	private ePerSelMode	m_perSelMode;
	private long		m_overrideClinicID;
	/// <summary>
	/// Set when a reload is due after a mode, clinic or filter change; RefreshData clears it.
	/// </summary>
	private bool		m_refreshOnShow;
	private bool		m_firstShow;
	private string		m_baseSQL;
	private bool		m_emailMode;
	private bool		m_initialized;
	private bool		m_showPerType;
	private bool		m_showClinicSel;
	public char		InitialKey;
	private bool		m_refreshing;
	private GridControlState	m_gridHelper;
	/// <summary>
	/// Struck-out font created on first use by gridView1_RowStyle and reused for every archived
	/// row.
	/// </summary>
	private Font		m_strikeFont;
	private bool		m_ignoreControlEvents;

	private System.ComponentModel.IContainer components;
	protected DevExpress.XtraGrid.GridControl gridControl1;
	private System.Windows.Forms.Panel panel1;
	private DevExpress.XtraEditors.SimpleButton btCancel;
	private DevExpress.XtraEditors.SimpleButton btOK;
	private DevExpress.XtraEditors.SimpleButton btSearch;
	private DevExpress.XtraEditors.SimpleButton btNobody;
	private DevExpress.XtraEditors.TextEdit edSearch;
	private DevExpress.XtraEditors.RadioGroup rgPerType;
	private DevExpress.XtraEditors.RadioGroup rgClinic;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.ToolStripStatusLabel lbStatus;
	protected System.Windows.Forms.Panel pnlInfo;
	private System.Windows.Forms.Panel panel2;
	protected System.Windows.Forms.Label lbInfo;
	private System.Windows.Forms.PictureBox imgInfo;
	private System.Windows.Forms.Panel panel3;
	private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
	public DraraTix.CaptionLabel lbHeader;
	protected System.Windows.Forms.PictureBox imgHeader;
	private DevExpress.XtraEditors.SimpleButton btGridOptions;
	private System.Windows.Forms.Panel pnlGridOptions;
	private DevExpress.XtraEditors.LabelControl labelControl2;
	private DevExpress.XtraEditors.CheckEdit cbHideInactive;
	protected DevExpress.XtraEditors.CheckEdit cbUseStatusColors;
	private System.Windows.Forms.LinkLabel lbEditDataSource;
	private DevExpress.XtraEditors.LabelControl lbAdvanced;
	private System.Windows.Forms.Label lbClinic;
	private System.Windows.Forms.PictureBox pbClose;

	public enum ePerSelMode { Everybody, Patients, Contacts };

	#region Interface

	public static frmPerSelector Form
	{
	    get
	    {
		// must be a singleton so we can setup with InitialKey before showing
		if (_frm == null)
		    _frm = new frmPerSelector();
		return _frm;
	    }
	}
	public static frmPerSelector EmailForm
	{
	    get
	    {
		// must be a singleton so we can setup with InitialKey before showing
		if (_emailFrm == null)
		    _emailFrm = new frmPerSelector();
		return _emailFrm;
	    }
	}


	/// <summary>
	/// Disposes both instances and nulls the fields, so the next Form or EmailForm access builds a
	/// fresh one.
	/// </summary>
	public static void CleanUp()
	{
	    // essential for minimising leaks from repository
	    // must be called explicitly (or Application.Exiting event)
	    if (_frm != null)
		_frm.Dispose(true);
	    _frm = null;

	    if (_emailFrm != null)
		_emailFrm.Dispose(true);
	    _emailFrm = null;
	}

	/// <summary>
	/// The shorter overloads pass a null title, (char)0 for no initial key and 0 for no clinic
	/// override to the five-argument version.
	/// </summary>
	public static long? ExecuteSingle()
	{
	    return ExecuteSingle(null, ePerSelMode.Everybody, out _, (char)0, 0);
	}
	public static long? ExecuteSingle(ePerSelMode Mode)
	{
	    return ExecuteSingle(null, Mode, out _, (char)0, 0);
	}
	public static long? ExecuteSingle(ePerSelMode Mode, long OverrideClinicID)
	{
	    return ExecuteSingle(null, Mode, out _, (char)0, OverrideClinicID);
	}
	public static long? ExecuteSingle(string Title)
	{
	    return ExecuteSingle(Title, ePerSelMode.Everybody, out _, (char)0, 0);
	}
	public static long? ExecuteSingle(string Title, ePerSelMode Mode)
	{
	    return ExecuteSingle(Title, Mode, out _, (char)0, 0);
	}
	public static long? ExecuteSingle(string Title, ePerSelMode Mode, long OverrideClinicID)
	{
	    return ExecuteSingle(Title, Mode, out _, (char)0, OverrideClinicID);
	}
	public static long? ExecuteSingle(string Title, ePerSelMode Mode, out string SelectedName)
	{
	    return ExecuteSingle(Title, Mode, out SelectedName, (char)0, 0);
	}
	public static long? ExecuteSingle(string Title, ePerSelMode Mode, out string SelectedName, long OverrideClinicID)
	{
	    return ExecuteSingle(Title, Mode, out SelectedName, (char)0, OverrideClinicID);
	}
	public static long? ExecuteSingle(ePerSelMode Mode, out string SelectedName, char InitialKey)
	{
	    return ExecuteSingle(null, Mode, out SelectedName, InitialKey, 0);
	}
	public static long? ExecuteSingle(ePerSelMode Mode, out string SelectedName, char InitialKey, long OverrideClinicID)
	{
	    return ExecuteSingle(null, Mode, out SelectedName, InitialKey, OverrideClinicID);
	}
	/// <summary>
	/// Returns the focused row's per_id only on OK; Cancel and the Nobody button, whose result is
	/// Ignore, both return null and leave SelectedName null.
	/// </summary>
	public static long? ExecuteSingle(string Title, ePerSelMode Mode, out string SelectedName, char InitialKey, long OverrideClinicID)
	{
	    frmPerSelector	frm	= Form;

	    if (Title != null)
		frm.lbHeader.Text = Title;
	    else
		frm.lbHeader.Text = frm.Text;

	    frm.PerSelMode		= Mode;
	    frm.OverrideClinicID	= OverrideClinicID;
	    frm.MultiSelect		= false;
	    frm.InitialKey		= InitialKey;

	    SelectedName = null;
	    if (frm.ShowDialog() == DialogResult.OK)
	    {
		SelectedName = frm.SelectedNames;
		return frm.id;
	    }

	    return null;
	}


	/// <summary>
	/// Uses the same form as ExecuteSingle with multi-select on, and returns column 0 of every
	/// selected row, or null when the dialog is not confirmed.
	/// </summary>
	public static List<long> ExecuteMulti(ePerSelMode Mode)
	{
	    return ExecuteMulti(Mode, out _, (char)0, 0);
	}
	public static List<long> ExecuteMulti(ePerSelMode Mode, long OverrideClinicID)
	{
	    return ExecuteMulti(Mode, out _, (char)0, OverrideClinicID);
	}
	public static List<long> ExecuteMulti(ePerSelMode Mode, out string SelectedNames)
	{
	    return ExecuteMulti(Mode, out SelectedNames, (char)0, 0);
	}
	public static List<long> ExecuteMulti(ePerSelMode Mode, out string SelectedNames, char InitialKey)
	{
	    return ExecuteMulti(Mode, out SelectedNames, InitialKey, 0);
	}
	public static List<long> ExecuteMulti(ePerSelMode Mode, out string SelectedNames, char InitialKey, long OverrideClinicID)
	{
	    frmPerSelector	frm	= Form;

	    frm.lbHeader.Text		= frm.Text;
	    frm.PerSelMode		= Mode;
	    frm.OverrideClinicID	= OverrideClinicID;
	    frm.MultiSelect		= true;
	    frm.InitialKey		= InitialKey;

	    SelectedNames = null;
	    if (frm.ShowDialog() == DialogResult.OK)
	    {
		SelectedNames = frm.SelectedNames;
		return frm.ids;
	    }

	    return null;
	}



	public static string ExecuteEmail()
	{
	    return ExecuteEmail(null);
	}
	public static string ExecuteEmail(string Title)
	{
	    return ExecuteEmail(Title, out _);
	}
	public static string ExecuteEmail(string Title, out string SelectedName)
	{
	    return ExecuteEmail(Title, out SelectedName, (char)0);
	}
	/// <summary>
	/// Reading EmailForm in either title branch creates _emailFrm when needed, so the direct field
	/// uses below are non-null.
	/// </summary>
	public static string ExecuteEmail(string Title, out string SelectedName, char InitialKey)
	{
	    if (Title != null)
		EmailForm.lbHeader.Text = Title;
	    else
		EmailForm.lbHeader.Text = EmailForm.Text;

	    // E-mail picks always list contacts and offer the Nobody button; OK returns the trimmed
	    // display text of email_CALC for the focused row.
	    _emailFrm.PerSelMode		= frmPerSelector.ePerSelMode.Contacts;
	    _emailFrm.MultiSelect	= false;
	    _emailFrm.CanSelectNone	= true;
	    _emailFrm.InitialKey	= InitialKey;

	    SelectedName = null;
	    if (_emailFrm.ShowDialog() == DialogResult.OK)
	    {
		SelectedName = _emailFrm.SelectedNames;
		return _emailFrm.SelectedEmail;
	    } 

	    return null;
	}


	/// <summary>
	/// A nonzero override wins; otherwise Per_Function chooses cSettingsIni.CurrentClinicID over
	/// the main form's clinic. Example: override 0 with Per_Function false gives
	/// MainFrm.frm.CurrentClinicID.
	/// </summary>
	private long ClinicID
	{
	    get
	    {
		return (m_overrideClinicID == 0) ? (MainFrm.frm.SpecialProps.Per_Function ? cSettingsIni.CurrentClinicID : MainFrm.frm.CurrentClinicID) : m_overrideClinicID;
	    }
	}

	public ePerSelMode PerSelMode
	{
	    get
	    {
		return m_perSelMode;
	    }
	    // Changing the mode marks a reload, so the next Shown queries again with the new kind
	    // filter.
	    set
	    {
		m_perSelMode	= value;
		m_refreshOnShow	= true;
	    }
	}
	public bool MultiSelect
	{
	    get
	    {
		return gridView1.OptionsSelection.MultiSelect;
	    }
	    set
	    {
		gridView1.OptionsSelection.MultiSelect	= value;
	    }
	}
	public bool CanSelectNone
	{
	    get
	    {
		return btNobody.Visible;
	    }
	    set
	    {
		btNobody.Visible	= value;
	    }
	}


	public long id
	{
	    get
	    {
		return (long)gridView1.GetRowCellValue(gridView1.FocusedRowHandle, tblGrid.Columns[0].ColumnName);
	    }
	}
	/// <summary>
	/// A DBNull in column 1 of the focused row becomes null.
	/// </summary>
	public long? aux_id
	{
	    get
	    {
		object id	= gridView1.GetRowCellValue(gridView1.FocusedRowHandle, tblGrid.Columns[1].ColumnName);
		if (id is DBNull)
		    return null;

		return (long)id;
	    }
	}
	public string SelectedEmail
	{
	    get
	    {
		// would have to write "SELECT email_CALC" outside of gridview to work correctly
		return gridView1.GetRowCellDisplayText(gridView1.FocusedRowHandle, "email_CALC").Trim();
	    }
	}

	public List<long> ids
	{
	    get
	    {
		List<long>	val	= new List<long>();
		int[]		rows	= gridView1.GetSelectedRows();

		for (int i = 0; i < rows.Length; ++i)
		    val.Add((long)gridView1.GetRowCellValue(rows[i], tblGrid.Columns[0].ColumnName));

		return val;
	    }
	}
	public List<long> aux_ids
	{
	    get
	    {
		List<long>	val	= new List<long>();
		int[]		rows	= gridView1.GetSelectedRows();

		for (int i = 0; i < rows.Length; ++i)
		    val.Add((long)gridView1.GetRowCellValue(rows[i], tblGrid.Columns[1].ColumnName));

		return val;
	    }
	}
	/// <summary>
	/// Appends the display text of column 2 for each selected row in GetSelectedRows order with no
	/// separator, so "Ann Lee" then "Bob Ray" give "Ann LeeBob Ray".
	/// </summary>
	public string SelectedNames
	{
	    get
	    {
		string	val	= "";
		int[]	rows	= gridView1.GetSelectedRows();

		for (int i = 0; i < rows.Length; ++i)
		    val	+= gridView1.GetRowCellDisplayText(rows[i], tblGrid.Columns[2].ColumnName);

		return val;
	    }
	}
	public long OverrideClinicID
	{
	    get
	    {
		return m_overrideClinicID;
	    }
	    set
	    {
		m_overrideClinicID = value;
	    }
	}
	#endregion

	#region Events
	/// <summary>
	/// m_gridHelper is keyed to the clinic at construction time. Only name_calc becomes a grid
	/// column here, and it starts hidden until LoadGridLayout sets its visibility.
	/// </summary>
	public frmPerSelector()
	{
	    DevExpress.XtraGrid.Columns.GridColumn	col;

	    InitializeComponent();

	    btGridOptions.BackgroundImage = imgHeader.Image;

	    m_firstShow	= true;

	    lbHeader.ForeColor	= SystemColors.HighlightText;
	    lbHeader.BackColor	= SystemColors.Highlight;
	    btGridOptions.BackColor	= SystemColors.Highlight;

	    lbStatus.Size	= new Size(statusStrip1.Width - lbStatus.Bounds.X - 10, lbStatus.Height);
	    lbStatus.BackColor	= SystemColors.Highlight;
	    lbStatus.ForeColor	= SystemColors.HighlightText;

	    m_gridHelper	= new GridControlState(cPreferences2.GridState("per selector", ClinicID), this);

	    // --- column alignment, col width and autofilter
	    tblGrid	= new DataTable();
	    tblGrid.Columns.Add("per_id", typeof(long));
	    tblGrid.Columns.Add("aux_id", typeof(long));
	    col		= gridView1.Columns.AddVisible(tblGrid.Columns.Add(
		"name_calc", typeof(string)
		).ColumnName);
	    col.Caption	= "Name";
	    col.OptionsFilter.AutoFilterCondition	= DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
	    col.BestFit();
	    col.Visible	= false;

	    gridControl1.DataSource	= tblGrid;
	}
	private void frmPerSelector_Load(object sender, EventArgs e)
	{
	    // --- init controls
	    InitGrid();
	    RePositionCtrls();
	}
	/// <summary>
	/// Loads the people of the mode, then starts the search with the key that opened the selector.
	/// </summary>
	private void frmPerSelector_Shown(object sender, EventArgs e)
	{
	    // m_baseSQL must be set before UpdateStatusBar, because a due reload builds its WHERE text
	    // from it.
	    m_baseSQL	= m_perSelMode == ePerSelMode.Patients ? "p.kind = 'P'" : m_perSelMode == ePerSelMode.Contacts ? "p.kind = 'C'" : "TRUE";
	    UpdateStatusBar();
	    // RefreshData disables OK while it loads; it is enabled again here after the status
	    // update.
	    btOK.Enabled	= true;

	    if (InitialKey != (char)0)
	    {
		edSearch.Visible	= true;
		edSearch.Text		= InitialKey.ToString();
		edSearch.Focus();
		// The caret goes after the typed key so further typing extends the search text.
		edSearch.SelectionStart	= 1;
	    }
	}
	/// <summary>
	/// Keeps the buttons at the right of their panel and the status text across the status bar.
	/// </summary>
	private void RePositionCtrls()
	{
	    // With the designer width of 486 and buttons 75 wide, Cancel lands at 405, OK at 324 and
	    // Nobody at 243, each 6 pixels apart.
	    btCancel.Left	= panel1.ClientSize.Width - btCancel.Width - 6;
	    btOK.Left		= btCancel.Left - btOK.Width - 6;
	    btNobody.Left	= btOK.Left - btNobody.Width - 6;
	    lbStatus.Size	= new Size(statusStrip1.Width - lbStatus.Bounds.X - 10, lbStatus.Height);
	}
	/// <summary>
	/// Reloads the list when a reload is due, and shows its row count and clinic choice.
	/// </summary>
	private void UpdateStatusBar()
	{
	    if (m_refreshOnShow)
		RefreshData();
	    // Example: 42 rows with "This clinic" chosen reads "42 rows, This clinic"; "All clinics",
	    // at index 0, adds nothing.
	    lbStatus.Text	= tblGrid.Rows.Count.ToString() + " rows" + (rgClinic.SelectedIndex > 0 ? ", " + rgClinic.Properties.Items[rgClinic.SelectedIndex].Description : "");
	}
	private void frmPerSelector_FormClosed(object sender, FormClosedEventArgs e)
	{
	    // Closing disposes the row table and the grid state helper.
	    tblGrid.Dispose();
	    m_gridHelper.Dispose();
	}
	/// <summary>
	/// Empty names in column 2 show as "&lt;Anonymous&gt;"; a text editor is attached to the column
	/// first when it has none.
	/// </summary>
	private void InitGrid()
	{
	    // column alignment
	    gridView1.Columns.ColumnByName("name_calc").Caption	= "Name";
	    if (gridView1.Columns[tblGrid.Columns[2].ColumnName].ColumnEdit == null)
		gridView1.Columns[tblGrid.Columns[2].ColumnName].ColumnEdit = new RepositoryItemTextEdit();
	    ((RepositoryItemTextEdit)gridView1.Columns[tblGrid.Columns[2].ColumnName].ColumnEdit).NullText = "<Anonymous>";

	    LoadGridLayout();

	    m_initialized	= true;
	}
	private void SaveGridLayout()
	{
	    // Stores the radio index plus 1, so "Name" saves 1 and "Surname, firstname" saves 2.
	    cPreferences2.GridState("per selector", ClinicID).Set("display name order", (byte)(rgPerType.SelectedIndex + 1));
	}
	private void LoadGridLayout()
	{
	    DevExpress.XtraGrid.Columns.GridColumn	col;

	    // col.visible
	    int	val = cPreferences2.GridState("per selector", ClinicID).Get<byte>("display name order", (byte)1);

	    col	= gridView1.Columns.ColumnByName("name_calc");
	    col.VisibleIndex	= 0;
	    col.Visible		= val == 1;

	    rgPerType.SelectedIndex	= val - 1;
	}
	/// <summary>
	/// Returns condition text that is appended directly after the UsedSQL text, with no WHERE
	/// keyword added here. Patients and Contacts get a leading clinic clause when ClinicID is
	/// nonzero; Everybody keeps "TRUE". Example: Patients, clinic 5, "This clinic" gives "p.archive
	/// = 0 AND p.clinic_id = 5 AND p.kind = 'P' AND p.clinic_id = 5".
	/// </summary>
	private string GetSQLWHERE()
	{
	    string retval	= m_baseSQL;

	    if (ClinicID != 0)
	    {
		switch (m_perSelMode)
		{
		    case ePerSelMode.Patients:
		    case ePerSelMode.Contacts:
			retval	= "p.clinic_id = " + ClinicID.ToString() + " AND " + retval;
			break;
		}
	    }

	    // Radio index 1 keeps only this clinic, 2 excludes it, and 0 adds nothing.
	    switch (rgClinic.SelectedIndex)
	    {
		case 1:
		    retval += " AND p.clinic_id = " + ClinicID.ToString();
		    break;

		case 2:
		    retval += " AND p.clinic_id <> " + ClinicID.ToString();
		    break;
	    }

	    return "p.archive = 0 AND " + retval;
	}
	private void RefreshData()
	{
	    /* deal with thrashing from setting clinic, searching and showing */
	    m_refreshOnShow = true;
	    // With no override and a clinic context of myClinics, the reload runs only when
	    // cSettingsIni.CurrentClinicID is 0; otherwise the table keeps its rows.
	    if (m_overrideClinicID == 0 && MainFrm.frm.ClinicsContext == PSProps.eClinicsContext.myClinics)
		m_refreshOnShow = m_refreshOnShow && cSettingsIni.CurrentClinicID == 0;

	    if (m_refreshOnShow)
	    {
		Cursor	crsr	= System.Windows.Forms.Cursor.Current;

		try
		{
		    // The wait cursor is restored in the finally block even when the query throws.
		    System.Windows.Forms.Cursor.Current	= Cursors.WaitCursor;

		    btOK.Enabled	= false;

		    // Rows are cleared before Fill so the table holds only this query's result.
		    tblGrid.Clear();
		    SqlConnection tmpcon = new SqlConnection(cAppVars.GetSQLConnectionStr());
		    tmpcon.Open();

		    (new SqlDataAdapter(cPreferences.UsedSQL(PSSQL.Patients) + GetSQLWHERE(), tmpcon)).Fill(tblGrid);
		    lbStatus.Text	= tblGrid.Rows.Count.ToString() + " rows";

		    tmpcon.Close();
		}
		finally
		{
		    System.Windows.Forms.Cursor.Current	= crsr;
		}
	    }

	    // The flag is cleared on every path, so the next UpdateStatusBar reloads only if something
	    // sets it again.
	    m_refreshOnShow	= false;
	}




	private void btSearch_Click(object sender, EventArgs e)
	{
	    // The first click only reveals the box; the search runs on a later click.
	    if (!edSearch.Visible)
	    {
		edSearch.Visible	= true;
		return;
	    }
		    
	    // Each non-empty word must appear in the first name or the surname, and single quotes are
	    // doubled. Example: "o'neil ann" gives "(firstname_calc LIKE '%o''neil%' OR surname_calc
	    // LIKE '%o''neil%') AND (firstname_calc LIKE '%ann%' OR surname_calc LIKE '%ann%')".
	    string[]	names		= edSearch.Text.Trim().Split(new char[] { ' ' });
	    string		filter		= "";
	    string		namefilter	= "";

	    for (int i = 0; i < names.Length; ++i)
		if (names[i].Trim().Length > 0)
		{
		    string	name	= names[i].Replace("'", "''");

		    if (i > 0)
		    {
			filter		+= " AND ";
			namefilter	+= " AND ";
		    }
		    filter		+= "(firstname_calc LIKE '%" + name + "%' OR surname_calc LIKE '%" + name + "%')";
		    namefilter	+= "displayname_calc LIKE '%" + name + "%'";
		}

	    // Blank input only clears the box. Otherwise the filter applies to the loaded rows through
	    // NonColumnFilter, focus moves to the row LocateByDisplayText returns for displayname_calc
	    // when it is valid, and the box is hidden.
	    if (filter != "")
	    {
		gridView1.ActiveFilter.NonColumnFilter	= filter;
		int	id	= gridView1.LocateByDisplayText(0, gridView1.Columns["displayname_calc"], namefilter);
		if (id != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
		    gridView1.FocusedRowHandle	= id;

		edSearch.Visible	= false;
	    }
	    else
		edSearch.Text	= "";
	}
	/// <summary>
	/// Styles data rows only (handle &gt;= 0): rows with email_CALC get a light pink background,
	/// archived rows are struck out in gray, and a focused row with an address gets the stronger
	/// red highlight.
	/// </summary>
	private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
	{
	    if (sender.GetType() == typeof(DevExpress.XtraGrid.Views.Grid.GridView))
	    {
		DevExpress.XtraGrid.Views.Grid.GridView	gv	= (DevExpress.XtraGrid.Views.Grid.GridView)sender;

		Color	highlightbackcolor	= Color.FromArgb(255, 140, 140);
		Color	highlightforecolor	= Color.FromArgb(255, 255, 255);
		Color	highlightbordercolor= Color.FromArgb(255, 0, 0);

		if (e.RowHandle >= 0)
		{
		    object		val	= gv.GetRowCellValue(e.RowHandle, "archive");
		    bool		has_email	= gv.GetRowCellValue(e.RowHandle, "email_CALC") != DBNull.Value;

		    if (has_email)
			e.Appearance.BackColor	= Color.FromArgb(255, 222, 222);
		    if (val is DBNull == false && (bool)val == true)
		    {
			// archived people are shown struck out
			if (m_strikeFont == null)
				m_strikeFont	= new Font("Tahoma", (float)8.25, FontStyle.Strikeout);

			e.Appearance.Font	= m_strikeFont;
			e.Appearance.ForeColor	= Color.Gray;
		    }

		    if (e.RowHandle == gv.FocusedRowHandle)
		    {
			if (has_email)
			{
			    e.Appearance.BackColor	= highlightbackcolor;
			    e.Appearance.ForeColor	= highlightforecolor;
			    e.Appearance.BorderColor= highlightbordercolor;
			}
		    }
		}
	    }
	}
	/// <summary>
	/// While the search box has focus, Enter runs the search; leaving it makes OK the accept button
	/// again.
	/// </summary>
	private void edSearch_Enter(object sender, EventArgs e)
	{
	    this.AcceptButton	= btSearch;
	}
	private void edSearch_Leave(object sender, EventArgs e)
	{
	    this.AcceptButton	= btOK;
	}
	private void gridView1_DoubleClick(object sender, EventArgs e)
	{
	    // The double-click counts as OK only on a data row, and only when the editor value can be posted.
	    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo	hit	= gridView1.CalcHitInfo(gridControl1.PointToClient(Control.MousePosition));
	    if (hit.InRow && gridView1.IsDataRow(hit.RowHandle) && gridView1.PostEditor())
		DialogResult	= DialogResult.OK;
	}
	/// <summary>
	/// Index 0 ("Name") shows name_calc; the choice is saved under the current clinic's grid state.
	/// </summary>
	private void rgPerType_SelectedIndexChanged(object sender, EventArgs e)
	{
	    DevExpress.XtraGrid.Columns.GridColumn	col;

	    col	= gridView1.Columns.ColumnByName("name_calc");

	    col.VisibleIndex	= 0;
	    col.Visible		= rgPerType.SelectedIndex == 0;

	    SaveGridLayout();
	}
	/// <summary>
	/// Forces a reload for the new clinic choice, though RefreshData still skips it in the
	/// myClinics case.
	/// </summary>
	private void rgClinic_SelectedIndexChanged(object sender, EventArgs e)
	{
	    m_refreshOnShow = true;
	    UpdateStatusBar();
	    m_refreshOnShow = false;
	}
	private void cbUseStatusColors_CheckedChanged(object sender, EventArgs e)
	{
	}
	/// <summary>
	/// Forces a reload in the same way as the clinic choice.
	/// </summary>
	private void cbHideInactive_CheckedChanged(object sender, EventArgs e)
	{
	    m_refreshOnShow	= true;
	    UpdateStatusBar();
	    m_refreshOnShow	= false;
	}




	private void lbEditDataSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
	}
	/// <summary>
	/// Toggles only while the button's BackColor is Highlight. The first click sets it to
	/// Transparent, so further clicks do nothing until pbClose hides the panel and restores
	/// Highlight.
	/// </summary>
	private void btGridOptions_Click(object sender, EventArgs e)
	{
	    if (((SimpleButton)sender).BackColor == SystemColors.Highlight)
	    {
		btGridOptions.BackColor	= Color.Transparent;
		pnlGridOptions.Visible	= !pnlGridOptions.Visible;
	    }
	}
	private void pbClose_Click(object sender, EventArgs e)
	{
	    pnlGridOptions.Visible	= false;
	    btGridOptions.BackColor = SystemColors.Highlight;
	}
	#endregion

	protected override void Dispose(bool disposing)
	{
	    if (disposing && (components != null))
		components.Dispose();
	    base.Dispose(disposing);
	}

	/// <summary>
	/// OK and Cancel are the accept and cancel buttons, Nobody returns Ignore and starts hidden,
	/// and the grid is read-only with an auto-filter row. Load, Shown and FormClosed drive
	/// InitGrid, the data load and disposal.
	/// </summary>
	private void InitializeComponent()
	{
	    this.components		= new System.ComponentModel.Container();
	    this.gridControl1		= new DevExpress.XtraGrid.GridControl();
	    this.gridView1		= new DevExpress.XtraGrid.Views.Grid.GridView();
	    this.panel1			= new System.Windows.Forms.Panel();
	    this.btCancel		= new DevExpress.XtraEditors.SimpleButton();
	    this.btOK			= new DevExpress.XtraEditors.SimpleButton();
	    this.btSearch		= new DevExpress.XtraEditors.SimpleButton();
	    this.btNobody		= new DevExpress.XtraEditors.SimpleButton();
	    this.edSearch		= new DevExpress.XtraEditors.TextEdit();
	    this.rgPerType		= new DevExpress.XtraEditors.RadioGroup();
	    this.rgClinic		= new DevExpress.XtraEditors.RadioGroup();
	    this.statusStrip1		= new System.Windows.Forms.StatusStrip();
	    this.lbStatus		= new System.Windows.Forms.ToolStripStatusLabel();
	    this.pnlInfo		= new System.Windows.Forms.Panel();
	    this.panel2			= new System.Windows.Forms.Panel();
	    this.lbInfo			= new System.Windows.Forms.Label();
	    this.imgInfo		= new System.Windows.Forms.PictureBox();
	    this.panel3			= new System.Windows.Forms.Panel();
	    this.lbHeader		= new DraraTix.CaptionLabel();
	    this.imgHeader		= new System.Windows.Forms.PictureBox();
	    this.btGridOptions		= new DevExpress.XtraEditors.SimpleButton();
	    this.pnlGridOptions		= new System.Windows.Forms.Panel();
	    this.labelControl2		= new DevExpress.XtraEditors.LabelControl();
	    this.cbHideInactive		= new DevExpress.XtraEditors.CheckEdit();
	    this.cbUseStatusColors	= new DevExpress.XtraEditors.CheckEdit();
	    this.lbEditDataSource	= new System.Windows.Forms.LinkLabel();
	    this.lbAdvanced		= new DevExpress.XtraEditors.LabelControl();
	    this.lbClinic		= new System.Windows.Forms.Label();
	    this.pbClose		= new System.Windows.Forms.PictureBox();

	    this.SuspendLayout();

	    // gridControl1
	    this.gridControl1.Dock	= System.Windows.Forms.DockStyle.Fill;
	    this.gridControl1.MainView	= this.gridView1;
	    this.gridControl1.Name	= "gridControl1";
	    this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });

	    // gridView1
	    this.gridView1.GridControl	= this.gridControl1;
	    this.gridView1.Name		= "gridView1";
	    this.gridView1.OptionsBehavior.Editable	= false;
	    this.gridView1.OptionsView.ShowAutoFilterRow	= true;
	    this.gridView1.OptionsView.ShowGroupPanel	= false;
	    this.gridView1.RowStyle	+= new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
	    this.gridView1.DoubleClick	+= new System.EventHandler(this.gridView1_DoubleClick);

	    // panel3 (header)
	    this.panel3.Dock		= System.Windows.Forms.DockStyle.Top;
	    this.panel3.Height		= 32;
	    this.panel3.Name		= "panel3";
	    this.panel3.Controls.Add(this.lbHeader);
	    this.panel3.Controls.Add(this.btGridOptions);
	    this.panel3.Controls.Add(this.imgHeader);

	    this.imgHeader.Dock		= System.Windows.Forms.DockStyle.Left;
	    this.imgHeader.Name		= "imgHeader";
	    this.imgHeader.Size		= new System.Drawing.Size(32, 32);
	    this.imgHeader.TabStop	= false;

	    this.lbHeader.Dock		= System.Windows.Forms.DockStyle.Fill;
	    this.lbHeader.Name		= "lbHeader";
	    this.lbHeader.Text		= "Select person";

	    this.btGridOptions.Dock	= System.Windows.Forms.DockStyle.Right;
	    this.btGridOptions.Name	= "btGridOptions";
	    this.btGridOptions.Size	= new System.Drawing.Size(32, 32);
	    this.btGridOptions.Click	+= new System.EventHandler(this.btGridOptions_Click);

	    // pnlInfo
	    this.pnlInfo.Dock		= System.Windows.Forms.DockStyle.Top;
	    this.pnlInfo.Height		= 40;
	    this.pnlInfo.Name		= "pnlInfo";
	    this.pnlInfo.Visible	= false;
	    this.pnlInfo.Controls.Add(this.panel2);

	    this.panel2.Dock		= System.Windows.Forms.DockStyle.Fill;
	    this.panel2.Name		= "panel2";
	    this.panel2.Controls.Add(this.lbInfo);
	    this.panel2.Controls.Add(this.imgInfo);

	    this.imgInfo.Dock		= System.Windows.Forms.DockStyle.Left;
	    this.imgInfo.Name		= "imgInfo";
	    this.imgInfo.Size		= new System.Drawing.Size(32, 32);
	    this.imgInfo.TabStop	= false;

	    this.lbInfo.Dock		= System.Windows.Forms.DockStyle.Fill;
	    this.lbInfo.Name		= "lbInfo";

	    // pnlGridOptions
	    this.pnlGridOptions.Dock	= System.Windows.Forms.DockStyle.Right;
	    this.pnlGridOptions.Width	= 180;
	    this.pnlGridOptions.Name	= "pnlGridOptions";
	    this.pnlGridOptions.Visible	= false;
	    this.pnlGridOptions.Controls.Add(this.pbClose);
	    this.pnlGridOptions.Controls.Add(this.labelControl2);
	    this.pnlGridOptions.Controls.Add(this.rgPerType);
	    this.pnlGridOptions.Controls.Add(this.lbClinic);
	    this.pnlGridOptions.Controls.Add(this.rgClinic);
	    this.pnlGridOptions.Controls.Add(this.lbAdvanced);
	    this.pnlGridOptions.Controls.Add(this.cbHideInactive);
	    this.pnlGridOptions.Controls.Add(this.cbUseStatusColors);
	    this.pnlGridOptions.Controls.Add(this.lbEditDataSource);

	    this.pbClose.Location	= new System.Drawing.Point(158, 4);
	    this.pbClose.Name		= "pbClose";
	    this.pbClose.Size		= new System.Drawing.Size(16, 16);
	    this.pbClose.TabStop	= false;
	    this.pbClose.Click		+= new System.EventHandler(this.pbClose_Click);

	    this.labelControl2.Location	= new System.Drawing.Point(6, 6);
	    this.labelControl2.Name	= "labelControl2";
	    this.labelControl2.Text	= "Show";

	    this.rgPerType.Location	= new System.Drawing.Point(6, 24);
	    this.rgPerType.Name		= "rgPerType";
	    this.rgPerType.Size		= new System.Drawing.Size(168, 50);
	    this.rgPerType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
		new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Name"),
		new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Surname, firstname") });
	    this.rgPerType.SelectedIndexChanged	+= new System.EventHandler(this.rgPerType_SelectedIndexChanged);

	    this.lbClinic.Location	= new System.Drawing.Point(6, 80);
	    this.lbClinic.Name		= "lbClinic";
	    this.lbClinic.AutoSize	= true;
	    this.lbClinic.Text		= "Clinic";

	    this.rgClinic.Location	= new System.Drawing.Point(6, 98);
	    this.rgClinic.Name		= "rgClinic";
	    this.rgClinic.Size		= new System.Drawing.Size(168, 70);
	    this.rgClinic.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
		new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All clinics"),
		new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "This clinic"),
		new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Other clinics") });
	    this.rgClinic.SelectedIndexChanged	+= new System.EventHandler(this.rgClinic_SelectedIndexChanged);

	    this.lbAdvanced.Location	= new System.Drawing.Point(6, 176);
	    this.lbAdvanced.Name	= "lbAdvanced";
	    this.lbAdvanced.Text	= "Advanced";

	    this.cbHideInactive.Location	= new System.Drawing.Point(6, 194);
	    this.cbHideInactive.Name		= "cbHideInactive";
	    this.cbHideInactive.Properties.Caption	= "Hide inactive";
	    this.cbHideInactive.Size		= new System.Drawing.Size(168, 19);
	    this.cbHideInactive.CheckedChanged	+= new System.EventHandler(this.cbHideInactive_CheckedChanged);

	    this.cbUseStatusColors.Location	= new System.Drawing.Point(6, 216);
	    this.cbUseStatusColors.Name		= "cbUseStatusColors";
	    this.cbUseStatusColors.Properties.Caption	= "Use status colours";
	    this.cbUseStatusColors.Size		= new System.Drawing.Size(168, 19);
	    this.cbUseStatusColors.CheckedChanged	+= new System.EventHandler(this.cbUseStatusColors_CheckedChanged);

	    this.lbEditDataSource.Location	= new System.Drawing.Point(6, 242);
	    this.lbEditDataSource.Name		= "lbEditDataSource";
	    this.lbEditDataSource.AutoSize	= true;
	    this.lbEditDataSource.TabStop	= true;
	    this.lbEditDataSource.Text		= "Edit data source";
	    this.lbEditDataSource.LinkClicked	+= new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbEditDataSource_LinkClicked);

	    // panel1 (buttons)
	    this.panel1.Dock		= System.Windows.Forms.DockStyle.Bottom;
	    this.panel1.Height		= 36;
	    this.panel1.Name		= "panel1";
	    this.panel1.Controls.Add(this.edSearch);
	    this.panel1.Controls.Add(this.btSearch);
	    this.panel1.Controls.Add(this.btNobody);
	    this.panel1.Controls.Add(this.btOK);
	    this.panel1.Controls.Add(this.btCancel);

	    this.edSearch.Location	= new System.Drawing.Point(6, 8);
	    this.edSearch.Name		= "edSearch";
	    this.edSearch.Size		= new System.Drawing.Size(150, 20);
	    this.edSearch.Visible	= false;
	    this.edSearch.Enter		+= new System.EventHandler(this.edSearch_Enter);
	    this.edSearch.Leave		+= new System.EventHandler(this.edSearch_Leave);

	    this.btSearch.Location	= new System.Drawing.Point(162, 6);
	    this.btSearch.Name		= "btSearch";
	    this.btSearch.Size		= new System.Drawing.Size(75, 23);
	    this.btSearch.Text		= "Search";
	    this.btSearch.Click		+= new System.EventHandler(this.btSearch_Click);

	    this.btNobody.Location	= new System.Drawing.Point(243, 6);
	    this.btNobody.Name		= "btNobody";
	    this.btNobody.Size		= new System.Drawing.Size(75, 23);
	    this.btNobody.Text		= "Nobody";
	    this.btNobody.DialogResult	= System.Windows.Forms.DialogResult.Ignore;
	    this.btNobody.Visible	= false;

	    this.btOK.Anchor		= System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
	    this.btOK.Location		= new System.Drawing.Point(324, 6);
	    this.btOK.Name		= "btOK";
	    this.btOK.Size		= new System.Drawing.Size(75, 23);
	    this.btOK.Text		= "OK";
	    this.btOK.DialogResult	= System.Windows.Forms.DialogResult.OK;

	    this.btCancel.Anchor	= System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
	    this.btCancel.Location	= new System.Drawing.Point(405, 6);
	    this.btCancel.Name		= "btCancel";
	    this.btCancel.Size		= new System.Drawing.Size(75, 23);
	    this.btCancel.Text		= "Cancel";
	    this.btCancel.DialogResult	= System.Windows.Forms.DialogResult.Cancel;

	    // statusStrip1
	    this.statusStrip1.Name	= "statusStrip1";
	    this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lbStatus });
	    this.lbStatus.Name		= "lbStatus";

	    // frmPerSelector
	    this.AcceptButton		= this.btOK;
	    this.CancelButton		= this.btCancel;
	    this.ClientSize		= new System.Drawing.Size(486, 460);
	    this.Controls.Add(this.gridControl1);
	    this.Controls.Add(this.pnlGridOptions);
	    this.Controls.Add(this.pnlInfo);
	    this.Controls.Add(this.panel3);
	    this.Controls.Add(this.panel1);
	    this.Controls.Add(this.statusStrip1);
	    this.Name			= "frmPerSelector";
	    this.StartPosition		= System.Windows.Forms.FormStartPosition.CenterParent;
	    this.Text			= "Select person";
	    this.Load			+= new System.EventHandler(this.frmPerSelector_Load);
	    this.Shown			+= new System.EventHandler(this.frmPerSelector_Shown);
	    this.FormClosed		+= new System.Windows.Forms.FormClosedEventHandler(this.frmPerSelector_FormClosed);

	    this.ResumeLayout(false);
	    this.PerformLayout();
	}

    }
}

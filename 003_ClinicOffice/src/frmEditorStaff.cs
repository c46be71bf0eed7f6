/*
 * Edits one staff member in a tabbed form built on frmEditorBaseRec: a details tab of layout-bound
 * editors, an access-rights tab hosting ucStaffAccess and a working-hours tab hosting
 * ucWorkSchedule. Loading runs OnAfterLoadRecord, which fills m_Per and m_Staff from two SQL
 * lookups, and ReadCtrlsFromRec then copies both into the editors. Saving runs WriteCtrlsToRec,
 * which copies the editors back, attaches m_Per to m_Staff and executes an insert when staff_id is
 * 0 and an update otherwise. m_portraitChanged and m_wasPractitioner carry state from the image
 * and checkbox handlers to the save hooks. Ticking the practitioner box runs a practitioner limit
 * check against the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using ZenleVo;
using CO_DB;
using PSMail;
using LannoTec;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace ClinicOffice
{
public partial class frmEditorStaff : frmEditorBaseRec
    {
	/// <summary>
	/// m_Per holds the person fields and m_Staff the staff fields; WriteCtrlsToRec links them
	/// through m_Staff.per before building the query parameters.
	/// </summary>
	private cPer		m_Per;
	private cStaff		m_Staff;
	private ucWorkSchedule	m_workingHours;
	private ucStaffAccess	m_staffAccess;
	/// <summary>
	/// Set by edPortrait_ImageChanged and by the save prompt; WriteCtrlsToRec stores or looks up a
	/// portrait index only while this is true.
	/// </summary>
	private bool		m_portraitChanged;

	/// <summary>
	/// Diary intervals parsed from preferences and sorted largest first, so element 0 is the
	/// default given to a practitioner with no interval.
	/// </summary>
	private List<int>	m_diaryIntervals;
	/// <summary>
	/// Practitioner state as last loaded or saved; OnAfterSaveRecord compares it with the saved
	/// state to decide whether to show the working-hours reminder.
	/// </summary>
	private bool		m_wasPractitioner;

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
	private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
	private DevExpress.XtraLayout.LayoutControl layoutControl1;
	private DevExpress.XtraEditors.TextEdit edAddress2;
	private DevExpress.XtraEditors.ButtonEdit edPostcode;
	private DevExpress.XtraEditors.MemoEdit memoEdit1;
	private DevExpress.XtraEditors.TextEdit edKnownAs;
	private DevExpress.XtraEditors.TextEdit edAddress3;
	private DevExpress.XtraEditors.HyperLinkEdit edWebpage;
	private DevExpress.XtraEditors.ButtonEdit edEmail;
	private DevExpress.XtraEditors.TextEdit edFax;
	private DevExpress.XtraEditors.ButtonEdit edMobile;
	private DevExpress.XtraEditors.TextEdit edWorkTel;
	private DevExpress.XtraEditors.TextEdit edTelephone;
	private DevExpress.XtraEditors.TextEdit edCountry;
	private DevExpress.XtraEditors.TextEdit edCounty;
	private DevExpress.XtraEditors.TextEdit edTownCity;
	private DevExpress.XtraEditors.TextEdit edAddress1;
	private DevExpress.XtraEditors.TextEdit edCompany;
	private DevExpress.XtraEditors.TextEdit edMiddlename;
	private DevExpress.XtraEditors.TextEdit edLastname;
	private DevExpress.XtraEditors.TextEdit edFirstname;
	private DevExpress.XtraEditors.TextEdit edTitle;
	private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
	private DevExpress.XtraLayout.LayoutControlGroup layoutGroupNotepad;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
	private DevExpress.XtraLayout.LayoutControlGroup layoutGroupStaff;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
	private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
	private DevExpress.XtraEditors.PictureEdit edPortrait;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
	private DevExpress.XtraEditors.TextEdit edJobTitle;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
	private DevExpress.XtraEditors.ColorEdit edColor;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
	private DevExpress.XtraEditors.CheckEdit cbIsPractitioner;
	private MyGridLookupEdit edStaffCat;
	private MyGridLookupEdit edClinic;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
	private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
	public DevExpress.XtraEditors.ButtonEdit edUsername;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
	private DevExpress.XtraEditors.CheckEdit cbIsContact;
	private DevExpress.XtraLayout.LayoutControlGroup layoutGroupAddress;
	private DevExpress.XtraLayout.LayoutControlGroup layoutGroupAddressFields;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
	private DevExpress.XtraLayout.LayoutControlGroup layoutGroupContactFields;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
	private DevExpress.XtraLayout.LayoutControlItem lciIsContact;
	private DevExpress.XtraLayout.LayoutControlItem lciIsPractitioner;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
	private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
	private DevExpress.XtraEditors.ComboBoxEdit edPrefAppLength;
	private DevExpress.XtraLayout.LayoutControlItem lciPrefAppLength;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
	private DevExpress.XtraEditors.CheckEdit cbAllowOnlineBooking;
	private DevExpress.XtraLayout.LayoutControlItem lciAcceptOnlineBooking;
	private DevExpress.XtraEditors.ComboBoxEdit edSex;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;

	/// <summary>
	/// The access and working-hours controls are created after InitializeComponent and SetupParts
	/// and are docked to fill the second and third tab pages; the interval list is built last.
	/// </summary>
	public frmEditorStaff()
	{
	    InitializeComponent();
	    SetupParts();
	    m_staffAccess	= new ucStaffAccess();
	    m_workingHours	= new ucWorkSchedule();
	    m_staffAccess.Parent= xtraTabPage2;
	    m_staffAccess.Dock	= DockStyle.Fill;
	    m_workingHours.Parent= xtraTabPage3;
	    m_workingHours.Dock	= DockStyle.Fill;
	    GenerateKnownAs();
	}
	/// <summary>
	/// Reads the comma-separated diary interval preference, parses each entry with int.Parse (a
	/// non-numeric entry throws) and orders the list descending; for example "10,15,5" becomes 15,
	/// 10, 5. Name_KeyUp calls it again while names are typed, which rebuilds the same list.
	/// </summary>
	private void GenerateKnownAs()
	{
	    cPreferences	defaults	= cPreferences.GetDefaults("random");
	    m_diaryIntervals		= new List<int>();
	    string		forminterval	= defaults.Get("per:staff:formid:diary_interval", "");
	    foreach (string s in PSUtil.SplitByChar(forminterval, ','))
		m_diaryIntervals.Add(int.Parse(s));

	    m_diaryIntervals.Sort();
	    m_diaryIntervals.Reverse();
	}
	protected override void UpdateControls()
	{
	    base.UpdateControls();
	    // Company and postcode are copied straight from m_Per only before the form is initialized,
	    // and HasChanged is cleared so that copy does not count as an edit.
	    if (IsInitialized == false)
	    {
		edCompany.Text	= m_Per.c_company;
		edPostcode.Text	= m_Per.c_a_postcode;
		HasChanged	= false;
	    }

	    // update rate list using practitioner's staff category rates
	    edStaffCat.Properties.View.RefreshData();

	    // ModeOperator.Mode is set last, after the base update and the staff category grid
	    // refresh.
	    ModeOperator.Mode	= m_Mode;
	}
	/// <summary>
	/// Builds the caption from per_id and names, with nulls read as empty. Example: per_id 12,
	/// firstname "Ann", surname null gives "S.#12 'Ann '"; with both names empty it gives "S.#12 '
	/// &lt;Anonymous&gt;'".
	/// </summary>
	protected override string getRecordName()
	{
	    return "S.#" + m_Staff.per_id.ToString() + " '" + PSUtil.nz(m_Staff.firstname, "") + " " + PSUtil.nz(m_Staff.surname, "") + (PSUtil.nz(m_Staff.firstname, "") == "" && PSUtil.nz(m_Staff.surname, "") == "" ? "<Anonymous>" : "") + "'";
	}
	/// <summary>
	/// Starts from fresh records and blank editors; the contact and practitioner boxes start ticked
	/// only when the matching eIsOn flag is set in m_overrideOn.
	/// </summary>
	protected override void ResetInterface()
	{
	    // clear 'em all
	    m_Per	= new cPer();
	    m_Staff	= new cStaff();

	    edSex.SelectedIndex	= 0;
	    edTitle.Text	= "";
	    edFirstname.Text	= "";
	    edMiddlename.Text	= "";
	    edLastname.Text	= "";
	    edKnownAs.Text	= "";
	    edCompany.Text	= "";
	    edAddress1.Text	= "";
	    edAddress2.Text	= "";
	    edAddress3.Text	= "";
	    edTownCity.Text	= "";
	    edCounty.Text	= "";
	    edCountry.Text	= "";
	    edPostcode.Text	= "";
	    edTelephone.Text	= "";
	    edWorkTel.Text	= "";
	    edMobile.Text	= "";
	    edFax.Text		= "";
	    edEmail.Text	= "";
	    edWebpage.Text	= "";
	    memoEdit1.Text	= "";
	    // The online booking row is shown only when the OnlineBooking application setting is on.
	    lciAcceptOnlineBooking.Visibility		= Properties.Settings.Default.OnlineBooking ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
	    cbIsContact.Checked	= (m_overrideOn & eIsOn.IsContact) == eIsOn.IsContact;
	    cbIsPractitioner.Checked	= (m_overrideOn & eIsOn.IsPractitioner) == eIsOn.IsPractitioner;

	    edPortrait.Image	= null;
	    edStaffCat.EditValue= null;
	    edJobTitle.Text	= "";
	    edClinic.EditValue	= null;

	    // Takes the state of the fresh record, so OnAfterSaveRecord compares the first save
	    // against it.
	    m_wasPractitioner	= m_Per.IsPractitioner;
	    m_portraitChanged	= false;
	    btSave.Enabled	= false;
	    HasChanged		= false;
	    // m_workingHours is assigned in the constructor only after SetupParts has run, so this
	    // method guards against it still being null.
	    if (m_workingHours != null)
		m_workingHours.Clear();
	    m_staffAccess.ResetInterface();
	}

	/// <summary>
	/// Maps the length combo to a nullable value: an item of -1 stands for no preference and reads
	/// back as null.
	/// </summary>
	private System.Nullable<int> PrefAppLength
	{
	    get
	    {
		return ((int)edPrefAppLength.EditValue == -1) ? (int?)null : (int?)edPrefAppLength.EditValue;
	    }
	    set
	    {
		// Looks for the item equal to the value, or the -1 item when the value is null. Example
		// with items -1, 15, 30: 30 selects index 2, null selects index 0, and 45, which is not
		// listed, falls back to index 0.
		int	col	= -1;

		for (int i = 0; i < edPrefAppLength.Properties.Items.Count; ++i)
		    if ((int)edPrefAppLength.Properties.Items[i] == value ||
			(int)edPrefAppLength.Properties.Items[i] == -1 && value == null)
		    {
			col	= i;
			break;
		    }

		if (col >= 0)
		    edPrefAppLength.SelectedIndex	= col;
		else
		    edPrefAppLength.SelectedIndex	= 0;
	    }
	}

	/// <summary>
	/// Copies m_Per and m_Staff into the editors; it relies on OnAfterLoadRecord having filled
	/// both.
	/// </summary>
	protected override void ReadCtrlsFromRec()
	{
	    edSex.SelectedIndex	= m_Per.sex;
	    edTitle.Text	= m_Per.c_title;
	    edFirstname.Text	= m_Per.c_firstname;
	    edMiddlename.Text	= m_Per.c_middlename;
	    edLastname.Text	= m_Per.c_lastname;
	    edKnownAs.Text	= m_Per.known_as;
	    edCompany.Text	= m_Per.c_company;
	    edAddress1.Text	= m_Per.c_a_addr1;
	    edAddress2.Text	= m_Per.c_a_addr2;
	    edAddress3.Text	= m_Per.c_a_addr3;
	    edTownCity.Text	= m_Per.c_a_towncity;
	    edCounty.Text	= m_Per.c_a_county;
	    edCountry.Text	= m_Per.c_a_country;
	    edPostcode.Text	= m_Per.c_a_postcode;
	    edTelephone.Text	= m_Per.c_home_tel;
	    edWorkTel.Text	= m_Per.work_tel;
	    edMobile.Text	= m_Per.mobile1;
	    edFax.Text		= m_Per.c_fax;
	    edEmail.Text	= m_Per.email;
	    edWebpage.Text	= m_Per.webpage;
	    memoEdit1.Text	= m_Per.note;
	    cbIsContact.Checked	= m_Per.IsContact;
	    cbIsPractitioner.Checked	= m_Per.IsPractitioner;
	    // A stored false clears the box; null (as a ticked box stores) ticks it.
	    cbAllowOnlineBooking.Checked	= m_Per.online_booking != false;
	    PrefAppLength		= m_Per.pref_app_length;
	    // Here the length box follows the practitioner box alone; cbIsPractitioner_CheckedChanged
	    // also requires online booking to be accepted.
	    edPrefAppLength.Enabled		= cbIsPractitioner.Checked;

	    // A null portrait becomes index -1 for the lookup in the shared staff photo list.
	    edPortrait.Image	= MainFrm.frm.StaffPhotoImageList.Images[PSUtil.nz(m_Staff.portrait, -1)];
	    if (m_Staff.staffcat_id.HasValue)
	    {
		// The stored category id is shown through the matching record's nav_uid; an id with no
		// match leaves the lookup empty.
		cStaffCat	r	= FindStaffCat(m_Staff.staffcat_id.Value);
		edStaffCat.EditValue	= r == null ? null : (object)r.nav_uid;
		ShowWarning();
	    }
	    else
		edStaffCat.EditValue	= null;
	    edJobTitle.Text		= m_Staff.job_title;
	    edClinic.EditValue	= m_Staff.clinic_id;
	    // Resets the save-time markers so that loading a record does not count as a practitioner
	    // or portrait change.
	    m_wasPractitioner	= m_Per.IsPractitioner;
	    m_portraitChanged	= false;
	    m_staffAccess.ReadRecord();
	}
	/// <summary>
	/// Copies the editors into m_Per and m_Staff and executes one insert or update with m_Staff as
	/// the parameter source; OnBeforeSaveRecord can call it a second time after the portrait
	/// prompt.
	/// </summary>
	protected override void WriteCtrlsToRec()
	{
	    cDBQuery	query;

	    // update staff
	    m_Per.sex		= edSex.SelectedIndex;
	    m_Per.c_title	= edTitle.Text;
	    m_Per.c_firstname	= edFirstname.Text;
	    m_Per.c_middlename	= edMiddlename.Text;
	    m_Per.c_lastname	= edLastname.Text;
	    m_Per.known_as	= edKnownAs.Text;
	    m_Per.c_company	= edCompany.Text;
	    m_Per.c_a_addr1	= edAddress1.Text;
	    m_Per.c_a_addr2	= edAddress2.Text;
	    m_Per.c_a_addr3	= edAddress3.Text;
	    m_Per.c_a_towncity	= edTownCity.Text;
	    m_Per.c_a_county	= edCounty.Text;
	    m_Per.c_a_country	= edCountry.Text;
	    m_Per.c_a_postcode	= edPostcode.Text;
	    m_Per.c_home_tel	= edTelephone.Text;
	    m_Per.work_tel	= edWorkTel.Text;
	    m_Per.mobile1	= edMobile.Text;
	    m_Per.c_fax		= edFax.Text;
	    m_Per.email		= edEmail.Text;
	    m_Per.webpage	= edWebpage.Text;
	    m_Per.note		= memoEdit1.Text;
	    m_Per.IsContact	= cbIsContact.Checked;
	    m_Per.IsPractitioner= cbIsPractitioner.Checked;
	    // Reverse of the mapping in ReadCtrlsFromRec: an unticked box stores false and a ticked
	    // box stores null.
	    m_Per.online_booking= !cbAllowOnlineBooking.Checked ? false : (bool?)null;
	    m_Per.pref_app_length= PrefAppLength;
	    // A practitioner without an interval gets the largest configured one, because the list is
	    // sorted descending, or 15 when none is configured; "10,15,5" gives 15.
	    if (cbIsPractitioner.Checked && m_Per.diary_interval == null)
	    {
		// use default if available
		if (PSUtil.VarIs(m_diaryIntervals) && m_diaryIntervals.Count > 0)
		    m_Per.diary_interval	= m_diaryIntervals[0];
		else
		    m_Per.diary_interval	= 15;
	    }

	    // update
	    if (m_Staff.staff_id == 0)
	    {
		// A staff_id of 0 marks a record not yet in the database, so the insert statement is used
		// and both records get the same new Guid; IsLizard picks which variant of each statement
		// is used.
		query = new cDBQuery(this.IsLizard ? SQLStatements.StaffIns.Lizard : SQLStatements.StaffIns.Sql);
		m_Per.c_uid = m_Staff.c_uid = Guid.NewGuid();
	    }
	    else
		query = new cDBQuery(this.IsLizard ? SQLStatements.StaffUpd.Lizard : SQLStatements.StaffUpd.Sql);

	    m_Per.per_id	= m_Staff.per_id;
	    m_Per.clinic_id	= m_Staff.clinic_id;
	    m_Per.archive	= m_Staff.archive;
	    // Only practitioners keep the username; everyone else stores an empty string.
	    m_Per.Username	= !m_Per.IsPractitioner ? "" : edUsername.Text;

	    m_Staff.staffcat_id	= PSUtil.IntPtr2NullableInt(this.edStaffCat.EditValue);
	    m_Staff.job_title	= this.edJobTitle.Text;
	    m_Staff.clinic_id	= PSUtil.IntPtr2NullableInt(this.edClinic.EditValue);
	    // Compares the byte array of each stored image with the editor's image. A match reuses
	    // that index; otherwise the image is appended and the index returned by Add is stored, so
	    // staff with identical photos share one list entry.
	    if (m_portraitChanged)
	    {
		if (edPortrait.Image == null)
		    m_Staff.portrait	= null;
		else
		{
		    // eliminate duplicates before adding image
		    StaffPortraitImageList	imglist	= MainFrm.frm.StaffPhotoImageList;
		    int				found	= -1;

		    for (int i = 0; i < imglist.Images.Count; i++)
			if (Zip.Binary.Equals((byte[])imglist.Images.Values[i], Zip.Binary.ToByteArray(edPortrait.Image)))
			{
			    found = i;
			    break;
			}

		    if (found >= 0)
			m_Staff.portrait = found;
		    else
			// update index if not already in list
			m_Staff.portrait	= imglist.Images.Add(Zip.Binary.ToByteArray(edPortrait.Image));
		}
		m_portraitChanged	= false;
	    }

	    // The staff timestamp is copied onto the person and m_Per is attached to m_Staff before
	    // CreateParameters, so both parts go into the single query.
	    m_Per.od_timestamp		= m_Staff.od_timestamp;
	    m_Staff.per			= m_Per;
	    query.CreateParameters(m_Staff);
	    query.ExecuteWithoutResults();
	}

	/// <summary>
	/// Deletion is never blocked here.
	/// </summary>
	protected override bool OnBeforeDeleteRecord()
	{
	    return true;
	}
	/// <summary>
	/// Replaces both records and clears every editor through ResetInterface.
	/// </summary>
	protected override void OnAfterNewRecord()
	{
	    m_Per	= new cPer();
	    m_Staff	= new cStaff();

	    ResetInterface();
	}
	/// <summary>
	/// Runs two lookups on one connection: the person by the per_id of the current record, then the
	/// staff row by m_ID. Only the first row of each result is used; when a lookup returns no rows,
	/// the earlier object stays in place.
	/// </summary>
	protected override void OnAfterLoadRecord()
	{
	    cLookupData			lookupm	= new cLookupData();
	    DataTable			tbl	= new DataTable();
	    SqlConnection tmpcon = new SqlConnection(cAppVars.GetSQLConnectionStr());
	    tmpcon.Open();
	    m_Per.per_id	= GetRecord().Long("per_id");
	    SqlCommand			cmd	= new SqlCommand(cQueldortUtils.Preprocess(SQLStatements.LookupPer.Sql, true), tmpcon);

	    cmd.Parameters.AddWithValue("per_id", m_Per.per_id);
	    ((IDataLookup)lookupm).ExecSqlCmd(cmd, true, tbl);

	    foreach (cLookupData record in tbl.GetSqlValues())
	    {
		m_Per	= new cPer(record);
		break;
	    }

	    cmd	= new SqlCommand(cQueldortUtils.Preprocess(SQLStatements.StaffSel.Sql, true), tmpcon);

	    cmd.Parameters.AddWithValue("staff_id", m_ID);
	    ((IDataLookup)lookupm).ExecSqlCmd(cmd, true, tbl);

	    foreach (cLookupData record in tbl.GetSqlValues())
	    {
		m_Staff	= new cStaff(record);
		break;
	    }

	    // The webpage editor's link is assigned from the freshly loaded person.
	    edWebpage.AssignUrl(m_Per.webpage);

	    tmpcon.Close();
	}

	/// <summary>
	/// Returns true without a query when cIniSettings.Practitioners is -1. Otherwise it asks the
	/// database through the PractitionerCheck statement and returns false when the scalar is null
	/// or 0.
	/// </summary>
	private bool CheckPractitionerLimit()
	{
	    if (cIniSettings.Practitioners != -1)
	    {
		IniSettings		ini		= new IniSettings(cAppVars.UnambiguousName, Connection.UID);
		// When iniSettings.Practitioners modulo 10 is 3 (for example 13), or no clinics are
		// defined, no clinic WHERE clause is added; otherwise the clause names the staff clinic
		// id, or 0 when that is unset.
		string			sql_clinic	= cAppVars.iniSettings.Practitioners % 10 != 3 && cDBRoutines.ClinicsDefined ? ("WHERE clin.clinic_id = " + PSUtil.VarIs(cDBRoutines.StaffClinicID, 0).ToString()) : "";
		SqlConnection		con		= new SqlConnection(cAppVars.GetSQLConnectionStr());
		SqlCommand			cmd		= new SqlCommand(SQLStatements.Raw.PractitionerCheck(sql_clinic), con);
		// The clinic parameter is DBNull in the modulo-3 case, and otherwise the staff clinic id,
		// or ini.Clinic2Int() when that id is 0; the staff parameter is DBNull when StaffID is 0.
		CheckPractitionerLimitParams	par		= new CheckPractitionerLimitParams(
		    cAppVars.iniSettings.Practitioners % 10 == 3 ? DBNull.Value : cStaff.StaffClinicID == 0 ? (object)ini.Clinic2Int() : (object)cStaff.StaffClinicID,
		    cStaff.StaffID == 0 ? (object)DBNull.Value : (object)cStaff.StaffID,
		    ini.AppParm.UID
		    );

		par.AddParamsToCmd(cmd.Parameters);

		con.Open();
		object			val		= cmd.ExecuteScalar();		// return true|false
		con.Close();

		if (PSUtil.VarIs(val, 0) == 0)
		    return false;
	    }

	    return true;
	}
	/// <summary>
	/// The question is asked only for an existing staff member with no stored portrait but an image
	/// in the editor, with No as the default. Yes marks the portrait as changed and rewrites the
	/// record so the image index is included.
	/// </summary>
	protected override void OnBeforeSaveRecord()
	{
	    if (m_Staff.staff_id != 0 && !m_Staff.portrait.HasValue && this.edPortrait.Image != null)
	    {
		pcMsgEx	msgboxex	= new pcMsgEx(eBut.YesNo, eDef.Button2);
		if (ClinicMessageBox.Show("Portrait", "The portrait has changed.  Do you want to save this too?", eIco.Question, msgboxex) == eResult.ResultYes)
		{
		    m_portraitChanged = true;
		    WriteCtrlsToRec();
		}
	    }
	}
	/// <summary>
	/// The reminder appears only when this save turned a non-practitioner into a practitioner.
	/// </summary>
	protected override void OnAfterSaveRecord()
	{
	    if (!m_wasPractitioner && m_Per.IsPractitioner)
		SimpleDialog.Show("Edit Staff", "Don't forget to set default working hours.", SimpleDialog.MessageTypes.Information);

	    // Working hours are saved after the staff record, and the markers are then reset for the
	    // next save.
	    m_workingHours.SaveRecord();
	    m_wasPractitioner	= m_Per.IsPractitioner;
	    m_portraitChanged	= false;
	}
	/// <summary>
	/// Undo also discards edits in the working-hours control.
	/// </summary>
	protected override void OnAfterUndoRecord()
	{
	    m_workingHours.CancelRecord();
	}
	/// <summary>
	/// A true HasEmailAddresses switches to the details tab and refuses to leave. If there are
	/// unsaved edits, they are saved without asking when Per_Prompt is false and otherwise only
	/// after Yes; any other answer keeps the user on the record.
	/// </summary>
	protected override bool OnCanLeaveRecord()
	{
	    if (HasEmailAddresses())
	    {
		this.xtraTabControl1.SelectedTabPage	= this.xtraTabPage1;
		return false;
	    }

	    if (this.btSave.Enabled)
	    {
		if (MainFrm.frm.MySettings.Per_Prompt == false || cAppVars.Notify("Per_Sub_Patient", MainFrm.IDV_PER_STAFF.ToString(), "Are you sure you want to save this Staff member?") == DialogResult.Yes)
		    SaveRecord();
		else
		    return false;
	    }

	    return true;
	}
	
	/// <summary>
	/// Reports a change when the base row state is not Unchanged, when an editor changed, or when
	/// the loaded staff timestamp differs from the record's current od_timestamp converted by
	/// cDBQuery.ConvertTimestampToLong.
	/// </summary>
	public override bool Modified
	{
	    get
	    {
		return _record.ModState != DataRowState.Unchanged || this.HasChanged || m_Staff.od_timestamp != cDBQuery.ConvertTimestampToLong((byte[])this._record.Value["od_timestamp"]);
	    }
	}
	/// <summary>
	/// Only the editor flag is cleared; row state and timestamps are left as they are.
	/// </summary>
	protected override void ClearModified()
	{
	    HasChanged	= false;
	}
	
	private void edPortrait_ImageChanged(object sender, EventArgs e)
	{
	    m_portraitChanged	= true;
	}
	private void edPostcode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
	{
	    edPostcode.PerformFind();
	}
	private void edMobile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
	{
	    // Rewrites the text in hyperlink form, then passes the plain number back through
	    // FromHyperlink to MobileMessage.SendSms.
	    edMobile.Text	= PSUtil.ToHyperlink(edMobile.Text, true, true);
            MobileMessage.SendSms(PSUtil.FromHyperlink(edMobile.Text));
	}
	private void edEmail_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
	{
	    // Same pattern as the mobile button; the address goes to cMail.DraftMail as the last of
	    // its seven arguments.
	    edEmail.Text	= PSUtil.ToHyperlink(edEmail.Text, true, true);
	    cMail.DraftMail("", "", "", "", "", "", PSUtil.FromHyperlink(edEmail.Text));
	}
	private void edEmail_KeyPress(object sender, KeyPressEventArgs e)
	{
	    // Spaces and key presses with codes above 256 are blocked.
	    if (e.KeyChar == ' ' || e.KeyChar > 256)
		e.Handled	= true;
	}
	private void edEmail_DoubleClick(object sender, EventArgs e)
	{
	    PSUtil.Hyperlink((PSTextEdit)sender, eHyp.EDIT);
	}
	/// <summary>
	/// Only digits, letters, numpad keys up to Divide, Backspace, Delete and Space rebuild the
	/// interval list; navigation keys do not.
	/// </summary>
	private void Name_KeyUp(object sender, KeyEventArgs e)
	{
	    if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 || e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z || e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide
		|| e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Space)
		GenerateKnownAs();
	}

	/// <summary>
	/// Tab index 2 is the working-hours page; leaving it with unsaved edits is cancelled when
	/// m_workingHours.OnCanLeave returns false.
	/// </summary>
	private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
	{
	    if (this.xtraTabControl1.SelectedTabPageIndex == 2)
		if (m_workingHours.Modified)
		    e.Cancel = !m_workingHours.OnCanLeave();
	}
	/// <summary>
	/// Each tab sets its header text and takes its image from StaffEditorForm.Form.imagelist at
	/// index 0, 1 or 2. Only the details tab shows the edit screen; the other two move focus into
	/// their hosted control.
	/// </summary>
	private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
	{
	    if (DV.BeforeDelete == true)
	    {
		if (e.Page == this.xtraTabPage1)
		{
		    lbHeader.Text	= "Edit staff member";
		    imgHeader.Image	= StaffEditorForm.Form.imagelist.Images[0];
		    ShowEditScreen();
		}
		else if (e.Page == xtraTabPage2)
		{
		    lbHeader.Text	= "Access rights";
		    imgHeader.Image	= StaffEditorForm.Form.imagelist.Images[1];
		    HideEditScreen();
		    m_staffAccess.SelectedRole.Focus();
		}
		else if (e.Page == this.xtraTabPage3)
		{
		    lbHeader.Text	= "Edit working hours";
		    imgHeader.Image	= StaffEditorForm.Form.imagelist.Images[2];
		    HideEditScreen();
		    m_workingHours.HoursGrid.Focus();
		}
		else
		{
		    lbHeader.Text	= "Edit staff member";
		    imgHeader.Image	= null;
		    HideEditScreen();
		    btClose.TabIndex	= 0;
		}
	    }
	}
	/// <summary>
	/// When Per_AutoTrim is on, outer blanks are removed and the caret is placed at the end of the
	/// text.
	/// </summary>
	private void edName_Leave(object sender, EventArgs e)
	{
	    if (MainFrm.frm.MySettings.Per_AutoTrim)
	    {
		(sender as TextEdit).Text	= (sender as TextEdit).Text.Trim();
		(sender as TextEdit).SelectionStart	= (sender as TextEdit).Text.Length;
	    }
	}
	private void edAddress_Leave(object sender, EventArgs e)
	{
	}

	private void edUsername_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
	{
	}
	/// <summary>
	/// An archived staff member cannot be ticked; unticking the box raises this handler again with
	/// the box clear.
	/// </summary>
	private void cbIsPractitioner_CheckedChanged(object sender, EventArgs e)
	{
	    if (m_Staff.archive && cbIsPractitioner.Checked)
		cbIsPractitioner.Checked	= false;

	    bool		prac_on	= cbIsPractitioner.Checked;
	    m_staffAccess.Visible	= prac_on;
	    edPrefAppLength.Enabled	= prac_on && cbAllowOnlineBooking.Checked;

	    // The working-hours tab and the access control follow the box even before initialization;
	    // the interval default and the limit check run only once the form is initialized.
	    xtraTabPage3.PageVisible	= prac_on;
	    if (!IsInitialized)
		return;

	    if (prac_on)
	    {
		if (m_Per.diary_interval == null)
		{
		    if (PSUtil.VarIs(m_diaryIntervals) && m_diaryIntervals.Count > 0)
			m_Per.diary_interval	= m_diaryIntervals[0];
		    else
			m_Per.diary_interval	= 15;
		}

		// A failed limit check unticks the box, which re-enters this handler and hides the tab
		// again; otherwise the access control is pointed at this staff id.
		if (!CheckPractitionerLimit())
		    cbIsPractitioner.Checked	= false;
		else
		    m_staffAccess.RecordID	= m_Staff.staff_id;
	    }
	}
	private void bbiTeams_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
	}
	private void frm_OnLoadGroupMembership(object sender, long GroupID)
	{
	}
	private void frm_OnSaveGroupMembership(object sender, long GroupID, string GroupName)
	{
	}

	/// <summary>
	/// Disposes the designer container before the base class cleanup.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	    if (disposing && (components != null))
		components.Dispose();
	    base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the three tabs and the staff, address, contact, online booking and notes groups, and
	/// wires the name, address, postcode, mobile, email, portrait and practitioner handlers used
	/// above.
	/// </summary>
	private void InitializeComponent()
	{
	    this.components		= new System.ComponentModel.Container();
	    this.xtraTabControl1	= new DevExpress.XtraTab.XtraTabControl();
	    this.xtraTabPage1		= new DevExpress.XtraTab.XtraTabPage();
	    this.xtraTabPage2		= new DevExpress.XtraTab.XtraTabPage();
	    this.xtraTabPage3		= new DevExpress.XtraTab.XtraTabPage();
	    this.layoutControl1		= new DevExpress.XtraLayout.LayoutControl();
	    this.edSex			= new DevExpress.XtraEditors.ComboBoxEdit();
	    this.edTitle		= new DevExpress.XtraEditors.TextEdit();
	    this.edFirstname		= new DevExpress.XtraEditors.TextEdit();
	    this.edMiddlename		= new DevExpress.XtraEditors.TextEdit();
	    this.edLastname		= new DevExpress.XtraEditors.TextEdit();
	    this.edKnownAs		= new DevExpress.XtraEditors.TextEdit();
	    this.edCompany		= new DevExpress.XtraEditors.TextEdit();
	    this.edAddress1		= new DevExpress.XtraEditors.TextEdit();
	    this.edAddress2		= new DevExpress.XtraEditors.TextEdit();
	    this.edAddress3		= new DevExpress.XtraEditors.TextEdit();
	    this.edTownCity		= new DevExpress.XtraEditors.TextEdit();
	    this.edCounty		= new DevExpress.XtraEditors.TextEdit();
	    this.edCountry		= new DevExpress.XtraEditors.TextEdit();
	    this.edPostcode		= new DevExpress.XtraEditors.ButtonEdit();
	    this.edTelephone		= new DevExpress.XtraEditors.TextEdit();
	    this.edWorkTel		= new DevExpress.XtraEditors.TextEdit();
	    this.edMobile		= new DevExpress.XtraEditors.ButtonEdit();
	    this.edFax			= new DevExpress.XtraEditors.TextEdit();
	    this.edEmail		= new DevExpress.XtraEditors.ButtonEdit();
	    this.edWebpage		= new DevExpress.XtraEditors.HyperLinkEdit();
	    this.memoEdit1		= new DevExpress.XtraEditors.MemoEdit();
	    this.edPortrait		= new DevExpress.XtraEditors.PictureEdit();
	    this.edJobTitle		= new DevExpress.XtraEditors.TextEdit();
	    this.edColor		= new DevExpress.XtraEditors.ColorEdit();
	    this.cbIsPractitioner	= new DevExpress.XtraEditors.CheckEdit();
	    this.cbIsContact		= new DevExpress.XtraEditors.CheckEdit();
	    this.edStaffCat		= new MyGridLookupEdit();
	    this.edClinic		= new MyGridLookupEdit();
	    this.edUsername		= new DevExpress.XtraEditors.ButtonEdit();
	    this.edPrefAppLength	= new DevExpress.XtraEditors.ComboBoxEdit();
	    this.cbAllowOnlineBooking	= new DevExpress.XtraEditors.CheckEdit();

	    this.layoutControlGroup1	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutGroupStaff	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutGroupAddress	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutGroupAddressFields	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutGroupContactFields	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutGroupNotepad	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutControlGroup2	= new DevExpress.XtraLayout.LayoutControlGroup();
	    this.layoutControlItem1	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem2	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem3	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem4	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem5	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem6	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem7	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem8	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem9	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem10	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem11	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem12	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem13	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem14	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem15	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem16	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem17	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem18	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem19	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem20	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem21	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem22	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem23	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem24	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem26	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem27	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem29	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.layoutControlItem30	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.lciIsContact		= new DevExpress.XtraLayout.LayoutControlItem();
	    this.lciIsPractitioner	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.lciPrefAppLength	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.lciAcceptOnlineBooking	= new DevExpress.XtraLayout.LayoutControlItem();
	    this.emptySpaceItem1	= new DevExpress.XtraLayout.EmptySpaceItem();
	    this.emptySpaceItem2	= new DevExpress.XtraLayout.EmptySpaceItem();
	    this.emptySpaceItem3	= new DevExpress.XtraLayout.EmptySpaceItem();

	    this.SuspendLayout();
	    this.layoutControl1.SuspendLayout();

	    // xtraTabControl1
	    this.xtraTabControl1.Dock	= System.Windows.Forms.DockStyle.Fill;
	    this.xtraTabControl1.Name	= "xtraTabControl1";
	    this.xtraTabControl1.SelectedTabPage	= this.xtraTabPage1;
	    this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2, this.xtraTabPage3 });
	    this.xtraTabControl1.SelectedPageChanging	+= new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
	    this.xtraTabControl1.SelectedPageChanged	+= new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);

	    this.xtraTabPage1.Name	= "xtraTabPage1";
	    this.xtraTabPage1.Text	= "Details";
	    this.xtraTabPage1.Controls.Add(this.layoutControl1);
	    this.xtraTabPage2.Name	= "xtraTabPage2";
	    this.xtraTabPage2.Text	= "Access rights";
	    this.xtraTabPage3.Name	= "xtraTabPage3";
	    this.xtraTabPage3.Text	= "Working hours";

	    // layoutControl1
	    this.layoutControl1.Dock	= System.Windows.Forms.DockStyle.Fill;
	    this.layoutControl1.Name	= "layoutControl1";
	    this.layoutControl1.Root	= this.layoutControlGroup1;
	    this.layoutControl1.Controls.Add(this.edSex);
	    this.layoutControl1.Controls.Add(this.edTitle);
	    this.layoutControl1.Controls.Add(this.edFirstname);
	    this.layoutControl1.Controls.Add(this.edMiddlename);
	    this.layoutControl1.Controls.Add(this.edLastname);
	    this.layoutControl1.Controls.Add(this.edKnownAs);
	    this.layoutControl1.Controls.Add(this.edPortrait);
	    this.layoutControl1.Controls.Add(this.edJobTitle);
	    this.layoutControl1.Controls.Add(this.edColor);
	    this.layoutControl1.Controls.Add(this.edStaffCat);
	    this.layoutControl1.Controls.Add(this.edClinic);
	    this.layoutControl1.Controls.Add(this.edUsername);
	    this.layoutControl1.Controls.Add(this.cbIsContact);
	    this.layoutControl1.Controls.Add(this.cbIsPractitioner);
	    this.layoutControl1.Controls.Add(this.edCompany);
	    this.layoutControl1.Controls.Add(this.edAddress1);
	    this.layoutControl1.Controls.Add(this.edAddress2);
	    this.layoutControl1.Controls.Add(this.edAddress3);
	    this.layoutControl1.Controls.Add(this.edTownCity);
	    this.layoutControl1.Controls.Add(this.edCounty);
	    this.layoutControl1.Controls.Add(this.edCountry);
	    this.layoutControl1.Controls.Add(this.edPostcode);
	    this.layoutControl1.Controls.Add(this.edTelephone);
	    this.layoutControl1.Controls.Add(this.edWorkTel);
	    this.layoutControl1.Controls.Add(this.edMobile);
	    this.layoutControl1.Controls.Add(this.edFax);
	    this.layoutControl1.Controls.Add(this.edEmail);
	    this.layoutControl1.Controls.Add(this.edWebpage);
	    this.layoutControl1.Controls.Add(this.memoEdit1);
	    this.layoutControl1.Controls.Add(this.cbAllowOnlineBooking);
	    this.layoutControl1.Controls.Add(this.edPrefAppLength);

	    // editors
	    this.edSex.Name		= "edSex";
	    this.edTitle.Name		= "edTitle";
	    this.edFirstname.Name	= "edFirstname";
	    this.edFirstname.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.Name_KeyUp);
	    this.edFirstname.Leave	+= new System.EventHandler(this.edName_Leave);
	    this.edMiddlename.Name	= "edMiddlename";
	    this.edMiddlename.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.Name_KeyUp);
	    this.edMiddlename.Leave	+= new System.EventHandler(this.edName_Leave);
	    this.edLastname.Name	= "edLastname";
	    this.edLastname.KeyUp	+= new System.Windows.Forms.KeyEventHandler(this.Name_KeyUp);
	    this.edLastname.Leave	+= new System.EventHandler(this.edName_Leave);
	    this.edKnownAs.Name		= "edKnownAs";
	    this.edCompany.Name		= "edCompany";
	    this.edAddress1.Name	= "edAddress1";
	    this.edAddress1.Leave	+= new System.EventHandler(this.edAddress_Leave);
	    this.edAddress2.Name	= "edAddress2";
	    this.edAddress2.Leave	+= new System.EventHandler(this.edAddress_Leave);
	    this.edAddress3.Name	= "edAddress3";
	    this.edAddress3.Leave	+= new System.EventHandler(this.edAddress_Leave);
	    this.edTownCity.Name	= "edTownCity";
	    this.edTownCity.Leave	+= new System.EventHandler(this.edAddress_Leave);
	    this.edCounty.Name		= "edCounty";
	    this.edCounty.Leave		+= new System.EventHandler(this.edAddress_Leave);
	    this.edCountry.Name		= "edCountry";
	    this.edCountry.Leave	+= new System.EventHandler(this.edAddress_Leave);
	    this.edPostcode.Name	= "edPostcode";
	    this.edPostcode.ButtonClick	+= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edPostcode_ButtonClick);
	    this.edTelephone.Name	= "edTelephone";
	    this.edWorkTel.Name		= "edWorkTel";
	    this.edMobile.Name		= "edMobile";
	    this.edMobile.ButtonClick	+= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edMobile_ButtonClick);
	    this.edFax.Name		= "edFax";
	    this.edEmail.Name		= "edEmail";
	    this.edEmail.ButtonClick	+= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edEmail_ButtonClick);
	    this.edEmail.KeyPress	+= new System.Windows.Forms.KeyPressEventHandler(this.edEmail_KeyPress);
	    this.edEmail.DoubleClick	+= new System.EventHandler(this.edEmail_DoubleClick);
	    this.edWebpage.Name		= "edWebpage";
	    this.memoEdit1.Name		= "memoEdit1";
	    this.edPortrait.Name	= "edPortrait";
	    this.edPortrait.ImageChanged	+= new System.EventHandler(this.edPortrait_ImageChanged);
	    this.edJobTitle.Name	= "edJobTitle";
	    this.edColor.Name		= "edColor";
	    this.edStaffCat.Name	= "edStaffCat";
	    this.edClinic.Name		= "edClinic";
	    this.edUsername.Name	= "edUsername";
	    this.edUsername.Properties.ButtonClick	+= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edUsername_Properties_ButtonClick);
	    this.cbIsContact.Name	= "cbIsContact";
	    this.cbIsContact.Properties.Caption	= "Is contact";
	    this.cbIsPractitioner.Name	= "cbIsPractitioner";
	    this.cbIsPractitioner.Properties.Caption	= "Is practitioner";
	    this.cbIsPractitioner.CheckedChanged	+= new System.EventHandler(this.cbIsPractitioner_CheckedChanged);
	    this.cbAllowOnlineBooking.Name	= "cbAllowOnlineBooking";
	    this.cbAllowOnlineBooking.Properties.Caption	= "Accept online bookings";
	    this.edPrefAppLength.Name	= "edPrefAppLength";

	    // layout items
	    this.layoutControlItem23.Control	= this.edSex;
	    this.layoutControlItem23.Text	= "Sex";
	    this.layoutControlItem1.Control	= this.edTitle;
	    this.layoutControlItem1.Text	= "Title";
	    this.layoutControlItem2.Control	= this.edFirstname;
	    this.layoutControlItem2.Text	= "Firstname";
	    this.layoutControlItem3.Control	= this.edMiddlename;
	    this.layoutControlItem3.Text	= "Middle name";
	    this.layoutControlItem4.Control	= this.edLastname;
	    this.layoutControlItem4.Text	= "Surname";
	    this.layoutControlItem20.Control	= this.edKnownAs;
	    this.layoutControlItem20.Text	= "Known as";
	    this.layoutControlItem19.Control	= this.edPortrait;
	    this.layoutControlItem19.Text	= "Portrait";
	    this.layoutControlItem22.Control	= this.edJobTitle;
	    this.layoutControlItem22.Text	= "Job title";
	    this.layoutControlItem26.Control	= this.edColor;
	    this.layoutControlItem26.Text	= "Colour";
	    this.layoutControlItem27.Control	= this.edStaffCat;
	    this.layoutControlItem27.Text	= "Staff category";
	    this.layoutControlItem29.Control	= this.edClinic;
	    this.layoutControlItem29.Text	= "Clinic";
	    this.layoutControlItem18.Control	= this.edUsername;
	    this.layoutControlItem18.Text	= "Username";
	    this.lciIsContact.Control		= this.cbIsContact;
	    this.lciIsContact.TextVisible	= false;
	    this.lciIsPractitioner.Control	= this.cbIsPractitioner;
	    this.lciIsPractitioner.TextVisible	= false;
	    this.layoutControlItem5.Control	= this.edCompany;
	    this.layoutControlItem5.Text	= "Company";
	    this.layoutControlItem6.Control	= this.edAddress1;
	    this.layoutControlItem6.Text	= "Address";
	    this.layoutControlItem7.Control	= this.edAddress2;
	    this.layoutControlItem7.Text	= " ";
	    this.layoutControlItem8.Control	= this.edAddress3;
	    this.layoutControlItem8.Text	= " ";
	    this.layoutControlItem9.Control	= this.edTownCity;
	    this.layoutControlItem9.Text	= "Town/City";
	    this.layoutControlItem10.Control	= this.edCounty;
	    this.layoutControlItem10.Text	= "County";
	    this.layoutControlItem11.Control	= this.edCountry;
	    this.layoutControlItem11.Text	= "Country";
	    this.layoutControlItem24.Control	= this.edPostcode;
	    this.layoutControlItem24.Text	= "Postcode";
	    this.layoutControlItem12.Control	= this.edTelephone;
	    this.layoutControlItem12.Text	= "Telephone";
	    this.layoutControlItem13.Control	= this.edWorkTel;
	    this.layoutControlItem13.Text	= "Work tel.";
	    this.layoutControlItem14.Control	= this.edMobile;
	    this.layoutControlItem14.Text	= "Mobile";
	    this.layoutControlItem15.Control	= this.edFax;
	    this.layoutControlItem15.Text	= "Fax";
	    this.layoutControlItem16.Control	= this.edEmail;
	    this.layoutControlItem16.Text	= "Email";
	    this.layoutControlItem17.Control	= this.edWebpage;
	    this.layoutControlItem17.Text	= "Webpage";
	    this.layoutControlItem21.Control	= this.memoEdit1;
	    this.layoutControlItem21.TextVisible	= false;
	    this.lciAcceptOnlineBooking.Control	= this.cbAllowOnlineBooking;
	    this.lciAcceptOnlineBooking.TextVisible	= false;
	    this.lciPrefAppLength.Control	= this.edPrefAppLength;
	    this.lciPrefAppLength.Text		= "Preferred appointment length";

	    // layout groups
	    this.layoutGroupStaff.Text		= "Staff";
	    this.layoutGroupStaff.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.layoutControlItem23, this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3,
		this.layoutControlItem4, this.layoutControlItem20, this.layoutControlItem19, this.layoutControlItem22,
		this.layoutControlItem26, this.layoutControlItem27, this.layoutControlItem29, this.layoutControlItem18,
		this.lciIsContact, this.lciIsPractitioner, this.emptySpaceItem1 });

	    this.layoutGroupAddressFields.Text	= "Address";
	    this.layoutGroupAddressFields.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.layoutControlItem5, this.layoutControlItem6, this.layoutControlItem7, this.layoutControlItem8,
		this.layoutControlItem9, this.layoutControlItem10, this.layoutControlItem11, this.layoutControlItem24 });

	    this.layoutGroupContactFields.Text	= "Contact";
	    this.layoutGroupContactFields.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.layoutControlItem12, this.layoutControlItem13, this.layoutControlItem14, this.layoutControlItem15,
		this.layoutControlItem16, this.layoutControlItem17, this.emptySpaceItem2 });

	    this.layoutGroupAddress.TextVisible	= false;
	    this.layoutGroupAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.layoutGroupAddressFields, this.layoutGroupContactFields });

	    this.layoutGroupNotepad.Text	= "Notes";
	    this.layoutGroupNotepad.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem21 });

	    this.layoutControlGroup2.Text	= "Online booking";
	    this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.lciAcceptOnlineBooking, this.lciPrefAppLength, this.emptySpaceItem3 });

	    this.layoutControlGroup1.TextVisible	= false;
	    this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
		this.layoutGroupStaff, this.layoutGroupAddress, this.layoutControlGroup2, this.layoutGroupNotepad });

	    // frmEditorStaff
	    this.Controls.Add(this.xtraTabControl1);
	    this.Name	= "frmEditorStaff";
	    this.Text	= "Edit staff member";

	    this.layoutControl1.ResumeLayout(false);
	    this.ResumeLayout(false);
	}
    }
}

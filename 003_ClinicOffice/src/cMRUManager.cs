/*
 * Keeps the current user's list of recently used records and shows it in a nav bar. Creating the
 * manager subscribes it to login events. Log on builds an adapter that loads this user's and
 * company's mru rows into the shared dsMain table; log off or Dispose writes pending rows back and
 * releases everything. AddMRU adds a row with a temporary negative id, writes it through when an
 * adapter exists, and calls RefreshMRULists, which loads a reduced copy into m_tblMRU.
 * BuildMRUNavBar reads only m_tblMRU, so a refresh must have run before it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Windows;
using DraraTix;
using ZenleVo;
using PSConstant;
using DevExpress.XtraNavBar;
using PSExc;
using PSData;



namespace ClinicOffice
{
  public class cMRUManager : IDisposable
  {
    /// <summary>
    /// Null until log on and again after clean-up; AddMRU writes rows through only while it is set.
    /// </summary>
    private System.Data.Common.DbDataAdapter m_adapMRU;
    /// <summary>
    /// Private copy from RefreshMRULists with one row per record; each refresh disposes the old one
    /// and replaces it.
    /// </summary>
    private DataTable m_tblMRU;

    public cMRUManager()
    {
      // The events are static, so this instance stays reachable from them until CleanUp unhooks
      // it.
      cLoginDB.LogOn += OnLogOn;
      cLoginDB.LogOff += OnLogOff;
    }

    public void Dispose()
    {
      CleanUp();
    }

    private void CleanUp()
    {
      // Log off also runs this, so after the first log off the instance no longer hears LogOn.
      cLoginDB.LogOn -= OnLogOn;
      cLoginDB.LogOff -= OnLogOff;

      if (m_tblMRU != null)
      {
        m_tblMRU.Dispose();
        m_tblMRU = null;
      }

      if (m_adapMRU != null)
      {
        // Pending mru rows in dsMain are saved before the adapter is disposed; with no dsMain
        // nothing is written.
        if(cCommonDB.dsMain != null)
          m_adapMRU.Update(cCommonDB.dsMain, "mru");

        m_adapMRU.Dispose();
        m_adapMRU = null;
      }
    }

    public void OnLogOn()
    {
      if (cCommonDB.dsMain != null)
      {
        // Loads only the logged-on user's and company's rows, newest first, into the mru table of
        // dsMain. Any adapter already held is passed in.
        m_adapMRU = cCommonDB.CreateDataAdapter(m_adapMRU, 
          "SELECT * FROM mru WHERE ur_id=" + cLoginDB.m_currentuserid.ToString() + " AND co_id=" + cLoginDB.m_currentcompanyid.ToString() +
          " ORDER BY mru_real_date DESC", cCommonDB.dsMain, "mru");

        // The auto-increment mru_id column is what AddMRU draws its temporary ids from.
        cCommonDB.AddAutoIncrementColumn(cCommonDB.dsMain.Tables["mru"], "mru_id");
        cCommonDB.AppendSelectCommandToExistingCommand(m_adapMRU, ", mru_id", "");
      }
    }

    public void OnLogOff()
    {
      CleanUp();
    }

    public void AddMRU(eRecordType RecordType, long id, string Description)
    {
      // Single quotes are doubled before the text goes into the row, so St John's is stored as St
      // John''s. Description must not be null, and dsMain must hold an mru table.
      Description = Description.Replace("'", "''");

      DataRow drNew = cCommonDB.dsMain.Tables["mru"].NewRow();

      drNew["mru_left"] = "";
      drNew["mru_right"] = "";

      // Negates the table's auto-increment value, so a value of 7 gives the new row the id -7.
      long AutoMRUValue = -cCommonDB.AutoIncrementValue(cCommonDB.dsMain.Tables["mru"], "mru_id");

      // get all current MRUs in existence

      DataView dvDupes = new DataView(cCommonDB.dsMain.Tables["mru"]);
      // Holds the rows whose mru_real_date equals the fixed date in the filter.
      dvDupes.RowFilter = "mru_real_date=# 1/1/1990 #";
      // Sorting by mru_id lets Find look rows up by id. The loop below deletes a row when its
      // mru_id has more than nine characters, or when the id is negative and also appears in this
      // view; && binds tighter than ||. So id 1234567890 is always deleted, while -3 is deleted
      // only if a -3 row is in the view. Select() returns a snapshot, so deleting inside the loop
      // is allowed.
      dvDupes.Sort = "mru_id";

      // delete items which we've already used (a concurrent SSCE client will add items which match the local client's)

      foreach(DataRow dr in cCommonDB.dsMain.Tables["mru"].Select())
        if (dr["mru_id"].ToString().Length != 0 && 
          (dr["mru_id"].ToString().Length > 9 || (long)dr["mru_id"] < 0 && 
          dvDupes.Find((long)dr["mru_id"]) != -1))
            dr.Delete();

      // Only these six record types are recorded. Any other type returns before the row is added,
      // although the deletions above have already happened.
      switch (RecordType)
      {
        case eRecordType.Premises:
          drNew["mru_type"] = (int)eMRUType.CalendarPremise;
          break;

        case eRecordType.Room:
          drNew["mru_type"] = (int)eMRUType.CalendarRoom;
          break;

        case eRecordType.Staff:
          drNew["mru_type"] = (int)eMRUType.CalendarSchedule;
          break;

        case eRecordType.Account:
          drNew["mru_type"] = (int)eMRUType.Account;
          break;

        case eRecordType.Appointment:
          drNew["mru_type"] = (int)eMRUType.Appointment;
          break;

        case eRecordType.Patient:
          drNew["mru_type"] = (int)eMRUType.Records;
          break;

        default:
          return;
      }

      drNew["mru_unique_id"] = id;
      drNew["mru_description"] = Description;

      drNew["ur_id"] = cLoginDB.m_currentuserid;
      drNew["co_id"] = cLoginDB.m_currentcompanyid;
      drNew["mru_pc"] = cLoginDB.m_currentpc;
      drNew["mru_real_date"] = cLoginDB.RealDate;

      // give it a unique ID to test against for duplicates when written back
      
      drNew["mru_id"] = AutoMRUValue;

      // The row joins the shared table even without an adapter; it is written through only while
      // logged on.
      cCommonDB.dsMain.Tables["mru"].Rows.Add(drNew);

      if (m_adapMRU != null)
        cCommonDB.TryToWriteMRURow(m_adapMRU, drNew);

      // Reloads m_tblMRU only; nav bars show the new row after BuildMRUNavBar runs again.
      RefreshMRULists();
    }

    public void RefreshMRULists()
    {
      RefreshMRULists(eRecordType.NotSet);
    }

    public void RefreshMRULists(eRecordType FilterRecordType)
    {
      // The old table is released first, so m_tblMRU is null while the query runs.
      if (m_tblMRU != null)
      {
        m_tblMRU.Dispose();
        m_tblMRU = null;
      }

      // For each description, type and unique id, only the row with the smallest mru_inserted_line
      // is kept, so a record used many times appears once. The inner select is limited to the
      // same user and company.
      string strQuery = @"
 
  SELECT mru_id, mru_type, mru_unique_id, mru_description, mru_real_date, mru_inserted_line, co_id, ur_id
    FROM mru AS main
   WHERE ur_id=" + cLoginDB.m_currentuserid.ToString() + " AND co_id=" + cLoginDB.m_currentcompanyid.ToString()
+ @"
     AND main.mru_inserted_line=
         (SELECT Min(mru_inserted_line) FROM mru As first
           WHERE first.mru_description=main.mru_description"
+ @" 
             AND first.mru_type=main.mru_type"
+ @" 
            AND first.mru_unique_id=main.mru_unique_id
            AND first.ur_id=main.ur_id
            AND first.co_id=main.co_id"
+ @" )
ORDER BY mru_type ASC, mru_real_date DESC, mru_description ASC";

      using (cDBMan dbMan = new cDBMan())
      {
        m_tblMRU = dbMan.GetDataTable(strQuery, true, "tblMRU", true);
      }
    }

    public void BuildMRUNavBar(NavBarControl navBarMRU, NavBarLinkEventHandler OnLinkClickEvent)
    {
      BuildMRUNavBar(navBarMRU, OnLinkClickEvent, eRecordType.NotSet);
    }

    public void BuildMRUNavBar(NavBarControl navBarMRU, NavBarLinkEventHandler OnLinkClickEvent, eRecordType RecordTypeFilter)
    {
      // Handlers are removed from the old items before the bar is cleared, so rebuilding does not
      // leave them wired to OnLinkClickEvent.
      foreach (NavBarItem nbi in navBarMRU.Items)
        nbi.LinkClicked -= OnLinkClickEvent;

      navBarMRU.Items.Clear();
      navBarMRU.Groups.Clear();

      NavBarGroup nvGroup;
      NavBarItem navBarItem;
      int count;

      if (RecordTypeFilter == eRecordType.NotSet)
      {
        // create groups

        foreach (eMRUType mrutype in System.Enum.GetValues(typeof(eMRUType)))
        {
          // Builds one group per MRU type that has rows. For example, 2 appointment rows give a
          // pluralised caption and an expanded group, while 5 rows give a collapsed one, since
          // only counts 1 to 3 expand. The image index is offset past NotSet.
          count = m_tblMRU.Select("mru_type=" + ((int)mrutype).ToString()).Length;

          if (count > 0)
          {
            nvGroup = navBarMRU.Groups.Add();
            nvGroup.Name = mrutype.ToString();
            nvGroup.Caption = cCommon.CompletePluralisation(cGUIFunctions.GetMRUTypeDescription(mrutype), count);
            nvGroup.Expanded = count > 0 && count < 4;
            nvGroup.SmallImageIndex = (int)eMRUType.NotSet + 1 + (int)mrutype;
          }
        }
      }
      else
      {
        // aren't showing any groups in filtered view so just add a general group

        nvGroup = navBarMRU.Groups.Add();
        // Filtered mode has only this group, which items later reach as Groups[0].
        nvGroup.Name = "MRU";
        nvGroup.Caption = "Recently Used";
        nvGroup.Expanded = true;
      }

      // now fill them all in

      foreach (DataRow dr in m_tblMRU.Rows)
      {
        // The filter's numeric value is compared with the stored mru_type number.
        if (RecordTypeFilter != eRecordType.NotSet && (int)dr["mru_type"] != (int)RecordTypeFilter)
          continue;

        navBarItem = navBarMRU.Items.Add();
        navBarItem.Name = "I_ " + dr["mru_description"];
        navBarItem.Caption = dr["mru_description"].ToString();
        navBarItem.Tag = dr;

        navBarItem.SmallImageIndex = (int)eMRUType.NotSet + 1 + (int)dr["mru_type"];

        NavBarItemLink link = new NavBarItemLink(navBarItem);
        link.Caption = dr["mru_description"].ToString();
        link.Tag = dr;

        // render the tooltip

        long LineID = (long)dr["mru_inserted_line"];

        string thisLine = "";
        string S = "";

        using (cDBMan dbMan = new cDBMan())
        {
          foreach (DataRow drdiff in m_tblMRU.Select("mru_inserted_line=" + LineID.ToString()))
          {
            // thisLine starts empty, so the first row always opens a block.
            if (drdiff["ur_id"].ToString() != thisLine)
            {
              thisLine = drdiff["ur_id"].ToString();
              S += ((S.Length > 0 ? @"


" : "") + "===============================================\n" +
                 "Hospital: " + dbMan.GetCompanyName((long)drdiff["co_id"]) +
                 " (" + drdiff["co_id"].ToString().PadLeft(3, '0') +
                 ")\nUser: " + dbMan.GetUserName((long)drdiff["ur_id"]) +
                 " (" + drdiff["ur_id"].ToString().PadLeft(3, '0') +
                 ")\nLast accessed: " + drdiff["mru_real_date"].ToString()).TrimStart(Environment.NewLine.ToCharArray());
            }
          }
        }

        link.Item.SuperTip = cGUIFunctions.CreateSuperToolTip(link.Item.Caption, S);
        link.Item.SuperTip.MaxWidth = 300;

        // anyhoo, back to creating controls...

        navBarItem.LinkClicked += OnLinkClickEvent;

        // When unfiltered, the group is found by the type's enum name. That matches the Name given
        // when groups were built for every type that has rows.
        if (RecordTypeFilter == eRecordType.NotSet)
          navBarMRU.Groups[((eMRUType)(int)dr["mru_type"]).ToString()].ItemLinks.Add(link);
        else
          navBarMRU.Groups[0].ItemLinks.Add(link);
      }
    }
  }
}

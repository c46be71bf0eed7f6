/*
 * A staff picker control: a checked list of staff with None/All/Logged On links, an All Clinics
 * check box and a right-click popup menu. Callers read or set the selection either as item IDs or
 * as a semicolon-joined string of item values, and entries that match no list item are collected
 * in m_invalidNames. Programmatic changes are bracketed by BeginUpdate/EndUpdate, which sets a
 * flag bit in m_updateCount so the ItemCheck handler does not raise OnStaffSelChanged while an
 * update runs. Typing in the list does an incremental search, and Escape raises OnClosePopup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using ZenleVo;

namespace ClinicOffice
{
  public partial class ucStaffCheckedListBox : DevExpress.XtraEditors.XtraUserControl
  {
    public event EventHandler OnStaffSelChanged;
    public event EventHandler OnClosePopup;

    private cCachedItem m_staffCache;
    private bool m_initialized;
    private EventHandler en;
    private EventHandler eo;
    private eStaffMode m_staffMode;
    private bool m_showLoggedOnOption;
    private bool m_showAllClinicsOption;
    private long m_clinic_id;
    private bool m_onlyPractitioners;
    private PopupMenu m_popup;
    private List<long> m_loggedOnStaff;

    public enum eStaffMode
    {
      ShowAll,
      CurrentClinic
    }

    public ucStaffCheckedListBox()
    {
      InitializeComponent();

      // m_invalidNames is created here rather than at its declaration, and it must exist before
      // any selection setter or InvalidNames reader runs.
      m_invalidNames = new List<string>();
      m_loggedOnStaff = new List<long>();
      m_staffMode = eStaffMode.ShowAll;
      m_showLoggedOnOption = true;
      m_showAllClinicsOption = true;
      m_onlyPractitioners = true;
      InitPopup();
    }

    #region popup initialization and refreshing
    private void InitPopup()
    {
      m_popup = new PopupMenu();

      Utils.ApplyPopUpStyles(m_popup);
    }

    public void RefreshData()
    {
      // With an empty list in ShowAll mode, the All Clinics box is ticked before LoadStaff runs.
      // If that changes its state, its CheckedChanged handler sets StaffMode and calls RefreshData
      // again; that inner call finds the box already ticked, so the recursion stops there.
      if (m_staffMode == eStaffMode.ShowAll && clbStaff.ItemCount == 0)
        cbAllClinics.Checked = true;
      LoadStaff();
    }
    #endregion

    #region public properties
    #region public
    /// <summary>
    /// This setter, like the other option setters below, only stores the value and reloads nothing.
    /// </summary>
    public eStaffMode StaffMode
    {
      get
      {
        return m_staffMode;
      }
      set
      {
        m_staffMode = value;
      }
    }

    public bool ShowLoggedOnOption
    {
      get
      {
        return m_showLoggedOnOption;
      }
      set
      {
        m_showLoggedOnOption = value;
      }
    }

    public bool ShowAllClinicsOption
    {
      get
      {
        return m_showAllClinicsOption;
      }
      set
      {
        m_showAllClinicsOption = value;
      }
    }

    public long Clinic_ID
    {
      get
      {
        return m_clinic_id;
      }
      set
      {
        m_clinic_id = value;
      }
    }

    public bool OnlyPractitioners
    {
      get
      {
        return m_onlyPractitioners;
      }
      set
      {
        m_onlyPractitioners = value;
      }
    }

    public int SelectedCount
    {
      get
      {
        int i = 0;
        int j;
        int c = clbStaff.ItemCount;
        for (j = 0; j <= c - 1; j++)
        {
          if (clbStaff.GetItemChecked(j))
            i++;
        }

        return i;
      }
    }

    public List<long> SelectedIDs
    {
      get
      {
        ListBoxItem item;
        List<long> res;
        int j;

        res = new List<long>();
        int c = clbStaff.ItemCount;
        for (j = 0; j <= c - 1; j++)
        {
          item = (ListBoxItem)clbStaff.Items[j];
          if (item.Checked)
            res.Add(item.ItemID);
        }
        return res;
      }

      set
      {
        int c;
        // EndUpdate(true) in the finally block ends the update without raising OnStaffSelChanged,
        // even if matching throws.
        BeginUpdate();
        try
        {
          if (value != null)
          {
            m_invalidNames.Clear();
            clbStaff.UnCheckAll();
            c = value.Count;
            for (int j = 0; j <= c - 1; j++)
            {
              long id = value[j];
              // Matching is by ItemID. For example, value [5, 9] with only 5 in the list checks 5
              // and adds "9" to InvalidNames; repeated unmatched IDs are stored once.
              var item = clbStaff.Items.Cast<object>().FirstOrDefault(x => ((ListBoxItem)x).ItemID == id);
              if (item != null && item.GetType() == typeof(ListBoxItem))
                ((ListBoxItem)item).Checked = true;
              else
                if (!m_invalidNames.Contains(id.ToString())) m_invalidNames.Add(id.ToString());
            }
          }
          else
          {
            // Setting the box raises its CheckedChanged handler only when its state changes; that
            // handler switches to ShowAll and reloads before CheckAll ticks every item.
            cbAllClinics.Checked = true;
            clbStaff.CheckAll();
          }
        }
        finally
        {
          EndUpdate(true);
        }
      }
    }

    /// <summary>
    /// An empty list counts as all selected, because 0 checked equals 0 items.
    /// </summary>
    public bool AllSelected
    {
      get
      {
        return SelectedCount == clbStaff.ItemCount;
      }
    }

    /// <summary>
    /// Adds one staff member to the current selection without clearing the others. Items already
    /// checked end up checked again, and an unknown id changes nothing and is not recorded in
    /// InvalidNames.
    /// </summary>
    public void SelectStaff(long id)
    {
      BeginUpdate();
      try
      {
        //Temporarily "check" all checked items.
        for (int j = 0; j < clbStaff.ItemCount; j++)
          if (clbStaff.GetItemChecked(j))
            clbStaff.SetItemCheckState(j, CheckState.Indeterminate);
        
        //Now look for the id in the lsitbox.
        ListBoxItem item = (ListBoxItem)clbStaff.Items.Cast<object>().FirstOrDefault(x => ((ListBoxItem)x).ItemID == id);
        if (item != null)
          item.Checked = true;

        //And go back to checked/unchecked semantics for real checked items.
        for (int j = 0; j < clbStaff.ItemCount; j++)
          if (clbStaff.GetItemCheckState(j) == CheckState.Indeterminate)
            clbStaff.SetItemCheckState(j, CheckState.Checked);
          else if (clbStaff.GetItemCheckState(j) == CheckState.Unchecked)
            clbStaff.SetItemCheckState(j, CheckState.Unchecked);
      }
      finally
      {
        EndUpdate(true);
      }
    }

    public void SelectStaff(List<long> ids)
    {
      SelectedIDs = ids;
    }

    private List<string> m_invalidNames;
    public List<string> InvalidNames
    {
      get
      {
        return m_invalidNames;
      }
    }

    public void ClearInvalidNames()
    {
      m_invalidNames.Clear();
    }

    public string SelectedNames
    {
      get
      {
        List<String> res = new List<String>();

        int c = clbStaff.ItemCount;
        for (int j = 0; j <= c - 1; j++)
        {
          if (clbStaff.GetItemChecked(j))
          {
            ListBoxItem item = (ListBoxItem)clbStaff.Items[j];
            res.Add(item.Value.ToString());
          }
        }

        return cMisc.ListToString(res, ';');
      }

      set
      {
        BeginUpdate();
        try
        {
          // Returning here still runs the finally block, so the update count is restored and
          // InvalidNames keeps its previous contents.
          if (value == null) return;
          // Names are compared by exact, case-sensitive equality with each item's
          // Value.ToString(). For example, "A;B" with only A listed checks A and leaves
          // InvalidNames as ["B"].
          string[] names = value.Split(';');
          m_invalidNames.Clear();
          clbStaff.UnCheckAll();
          int c = names.Length - 1;
          for (int j = 0; j <= c; j++)
          {
            string name = names[j];
            var item = clbStaff.Items.Cast<object>().FirstOrDefault(x => ((ListBoxItem)x).Value.ToString() == name);
            if (item != null && item.GetType() == typeof(ListBoxItem))
              ((ListBoxItem)item).Checked = true;
            else
              if (!m_invalidNames.Exists(b => b == name)) m_invalidNames.Add(name);
          }
        }
        finally
        {
          // If any name was unmatched, All Clinics is ticked, and a state change reloads the list
          // in ShowAll mode.
          cbAllClinics.Checked = InvalidNames.Count > 0;
          EndUpdate(true);
        }
      }
    }

    #endregion public
    #region public Menu handlers
    private void miSelectAll_Click(object sender, EventArgs e)
    {
      SelectAll();
    }

    /// <summary>
    /// Unlike the selection setters, this is not wrapped in BeginUpdate, so the ItemCheck handler
    /// may raise OnStaffSelChanged as items change.
    /// </summary>
    public void SelectAll()
    {
      clbStaff.CheckAll();
    }

    private void miSelectNone_Click(object sender, EventArgs e)
    {
      SelectNone();
    }

    public void SelectNone()
    {
      clbStaff.UnCheckAll();
    }

    private void miInvertSelection_Click(object sender, EventArgs e)
    {
    }

    private void miSelectLoggedOn_Click(object sender, EventArgs e)
    {
      SelectLoggedOn();
    }

    /// <summary>
    /// Adds the staff whose IDs are in m_loggedOnStaff to the selection without unchecking anyone
    /// else.
    /// </summary>
    public void SelectLoggedOn()
    {
      var items = clbStaff.Items.Cast<object>().Where(x => m_loggedOnStaff.Contains(((ListBoxItem)x).ItemID));
      foreach (ListBoxItem item in items)
        item.Checked = true;
    }

    #endregion Menu handlers
    #endregion public properties

    #region private
    #region private Editing methodss
    private void BeginUpdate()
    {
      // Bit 1024 marks an update in progress, and the low bits count calls. Starting from 0, this
      // gives 1025.
      m_updateCount = (m_updateCount | 1024) + 1;
    }

    private void EndUpdate()
    {
      EndUpdate(false);
    }

    private void EndUpdate(bool SuppressOnChange)
    {
      // Clears the flag bit and undoes the increment. Continuing the example, 1025 becomes 1 and
      // then 0, and only a result of 0 can raise the event.
      m_updateCount &= ~1024;
      m_updateCount--;

      if (m_updateCount == 0 && !SuppressOnChange && OnStaffSelChanged != null)
        OnStaffSelChanged(this, new EventArgs());
    }

    private int m_updateCount;
    #endregion Editing methodss

    private void clbStaff_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
    {
      long id;

      // The flag bit silences the handler during BeginUpdate/EndUpdate, and it also returns early
      // while m_initialized is false.
      if ((m_updateCount & 1024) != 0) return;
      if (!m_initialized) return;

      //Note: for some reason the ItemCheck event is triggered for unchecked items but
      //      NOT for checked items when CheckAll or UnCheckAll is called.
      if (e.State == CheckState.Checked)
      {
        // Zeroing m_lastKeyPress makes the next typed character start a new search string instead
        // of appending to the old one.
        m_lastKeyPress = 0;
        id = 0;
        if (clbStaff.Items[e.Index].GetType() == typeof(ListBoxItem))
        {
          id = ((ListBoxItem)(clbStaff.Items[e.Index])).ItemID;
          if (id != 0)
          {
            if (!m_loggedOnStaff.Contains(id))
              Program.DebugMsg("Oops -- someone is not logged on!");
          }
        }
      }

      // Outside any update m_updateCount is 0, so every user check or uncheck raises
      // OnStaffSelChanged.
      if ((m_updateCount & 0xffff) == 0 && OnStaffSelChanged != null)
        OnStaffSelChanged(this, new EventArgs());
    }

    private void cbAllClinics_CheckedChanged(object sender, EventArgs e)
    {
      if (cbAllClinics.Checked)
        StaffMode = eStaffMode.ShowAll;
      else
        StaffMode = eStaffMode.CurrentClinic;
      RefreshData();
    }

    private int m_lastKeyPress;
    private string m_searchStr = "";

    private void clbStaff_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Escape)
      {
        if (OnClosePopup != null)
          OnClosePopup(this, new EventArgs());
      }
    }

    /// <summary>
    /// Backspace removes the last search character, and an empty string stays empty. Any other key
    /// either starts a new string or appends to the current one, depending on m_lastKeyPress.
    /// </summary>
    private void clbStaff_KeyPress(object sender, KeyPressEventArgs e)
    {
      int c = (int)e.KeyChar;

      if (c == (int)Keys.Back)
      {
        if (m_searchStr.Length >= 1)
        {
          m_searchStr = m_searchStr.Remove(m_searchStr.Length - 1, 1);
        }
      }
      else
      {
        //Reset the search string if it was reset by a non-printing character.
        if (m_lastKeyPress == 0)
        {
          //Reset search text to single first letter.
          m_searchStr = Convert.ToChar(c) + "";
        }
        else
        {
          //Incremental search request
          m_searchStr = m_searchStr + Convert.ToChar(c);
        }
      }

      DoIncrementalSearch();
      // Storing the key code here, including Backspace's 8, makes later keys append. For example,
      // typing j then o searches "j" and then "jo".
      m_lastKeyPress = (int)e.KeyChar;
    }

    /// <summary>
    /// Moves the list selection, not the check state, to the first item whose text starts with the
    /// search string, ignoring case. If nothing matches, the selection is left unchanged.
    /// </summary>
    private void DoIncrementalSearch()
    {
      if (m_searchStr.Equals(""))
        return;

      int count = clbStaff.ItemCount;
      for (int j = 0; j <= count - 1; j++)
      {
        string name = clbStaff.Items[j].ToString();
        if (name.StartsWith(m_searchStr, StringComparison.CurrentCultureIgnoreCase))
        {
          clbStaff.SelectedIndex = j;
          break;
        }
      }
    }

    #region Private event handlers
    private void clbStaff_DrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
      var item = (ListBoxItem)clbStaff.Items[e.Index];

      e.DrawFocusRectangle();
      // Only an item whose text is exactly " Team", with a leading space, gets the underlined navy
      // style. Every other item is drawn with " (L)" appended when its ID is in m_loggedOnStaff.
      if (item.Text != " Team")
      {
        e.Graphics.DrawString(item.Text + (m_loggedOnStaff.Contains(item.ItemID) ? " (L)" : ""), e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor), new PointF(e.Bounds.X, e.Bounds.Y));
      }
      else
      {
        e.Graphics.DrawString(item.Text, new Font(e.Appearance.Font, FontStyle.Underline), new SolidBrush(Color.Navy), new PointF(e.Bounds.X, e.Bounds.Y));
      }
    }

    void miSelectTeam_Click(object sender, ItemClickEventArgs e)
    {
    }

    private void clbStaff_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        m_popup.ShowPopup(clbStaff.PointToScreen(e.Location));
      }

      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        // The left-click test trims the text, so it matches the " Team" entry that DrawItem
        // styles.
        if (clbStaff.GetItemText(clbStaff.SelectedIndex).Trim() == "Team")
        {
          m_popup.ShowPopup(clbStaff.PointToScreen(e.Location));
        }

      }
    }

    private void miEditTeams_Click(object sender, ItemClickEventArgs e)
    {
      // Opens the staff groups form modally, so the code here waits until it is closed.
      frmStaffGroups frm = new frmStaffGroups();
      frm.ShowDialog();
    }
    #endregion Private event handlers
    #endregion private
  }
}

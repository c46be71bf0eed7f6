/*
 * Shows a list of groups and, for the selected group, two lists that the user moves items between:
 * members on the left and non-members on the right, by buttons, double-click or drag and drop.
 * Loading, saving, creating, deleting and renaming groups are left to the owner through events.
 * The form tracks which group's lists are on screen (m_prevIdx) so it can ask the owner to save
 * that group before another one is loaded or the form closes. A shared flag silences the selection
 * handlers while code changes a selection, and the BeginUpdate/EndUpdate counter holds back
 * UpdateControls while a group command runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;

namespace ClinicOffice
{
public class frmMembership : XtraForm
{
    // variable lists

    bool m_initialized = false;
    /// <summary>
    /// Set to true, and never reset, when the owner's save handler reports a change on a group
    /// switch or on OK; it is read through MembershipChanged.
    /// </summary>
    bool m_membershipChanged = false;
    /// <summary>
    /// Checked by the double-click and drag handlers, because those still work when the move
    /// buttons are disabled.
    /// </summary>
    bool m_readOnly = false;
    bool m_fullDisableWhenReadOnly = false;
    /// <summary>
    /// Index in lbxGroups of the group whose lists are on screen, used to save that group before a
    /// switch or on closing. -1 means there is nothing to save, as happens after ClearGroups,
    /// before the first selection and right after a delete.
    /// </summary>
    int m_prevIdx = -1;

    // delegates

    public delegate void del_LoadGroupMembership(long GroupID, out bool ReadOnly);
    /// <summary>
    /// A true return is taken as "membership changed" and recorded in MembershipChanged.
    /// </summary>
    public delegate bool del_SaveGroupMembership(long GroupID);
    /// <summary>
    /// Returns true when the owner created the group and puts its ID in GroupID; the form then adds
    /// the group and selects it.
    /// </summary>
    public delegate bool del_NewGroup(string Name, out long GroupID);
    /// <summary>
    /// A true return lets the form drop the row from its list.
    /// </summary>
    public delegate bool del_DeleteGroup(long GroupID);
    /// <summary>
    /// A false return makes the form ask for a name again until the owner accepts one.
    /// </summary>
    public delegate bool del_RenameGroup(long ID, string Name);
    /// <summary>
    /// Receives the new radio index. It is not raised for changes made through SelectedRadioOption.
    /// </summary>
    public delegate void del_RadioOptionChanged(int Idx);

    // events

    public event del_LoadGroupMembership OnLoadGroupMembership;
    /// <summary>
    /// OnSaveGroupMembership, OnLoadGroupMembership, OnNewGroup, OnDeleteGroup and OnRenameGroup
    /// are invoked without a null check, so the owner must handle each one used by the actions it
    /// leaves enabled; only OnRadioOptionChanged is checked.
    /// </summary>
    public event del_SaveGroupMembership OnSaveGroupMembership;
    public event del_NewGroup OnNewGroup;
    public event del_DeleteGroup OnDeleteGroup;
    public event del_RenameGroup OnRenameGroup;
    public event del_RadioOptionChanged OnRadioOptionChanged;

    // area for code

    public frmMembership()
    {
        // These captions replace the designer defaults. GroupName and MembersName are compared
        // with literal strings when a group is selected, so any other values must be set before
        // selection happens.
        InitializeComponent();

        // default labels and texts
        
        this.Title = "Select Membership";
	    this.GroupName = "Select Group";
	    this.MembersName = "Current Members";
	    this.NonMembersName = "Non Members";
    }

    #region Public Properties

    public string Title
    {
        get
        {
            return captionBar1.Text;
        }
        set
        {
            captionBar1.Text = value;
        }
    }
    /// <summary>
    /// Backed by the label above the group list. The selection handler compares it with "Email
    /// Groups:" and "SMS Groups:", and HideGroups empties it.
    /// </summary>
    public string GroupName
    {
        get
        {
            return lbGroups.Text;
        }
        set
        {
            lbGroups.Text = value;
        }
    }
    /// <summary>
    /// Backed by lbMembers.Text, which the selection handler and UpdateControls also rewrite, so
    /// reading it later can return a caption set by the form instead of the owner's value.
    /// </summary>
    public string MembersName
    {
        get
        {
            return lbMembers.Text;
        }
        set
        {
            lbMembers.Text = value;
        }
    }
    public string NonMembersName
    {
        get
        {
            return lbNonMembers.Text;
        }
        set
        {
            lbNonMembers.Text = value;
        }
    }

    public bool MembershipChanged
    {
        get
        {
            return m_membershipChanged;
        }
    }

    /// <summary>
    /// Turns off the move buttons and dropping on both lists. The lists themselves are disabled too
    /// only when FullDisableWhenReadOnly is set; otherwise they stay selectable.
    /// </summary>
    public bool ReadOnly
    {
        get
        {
            return m_readOnly;
        }
        set
        {
            m_readOnly = value;
            btAdd.Enabled = !value;
            btRemove.Enabled = !value;
            btAddAll.Enabled = !value;
            btRemoveAll.Enabled = !value;
            listView1.AllowDrop = !value;
            listView2.AllowDrop = !value;
            listView1.Enabled = !(value && m_fullDisableWhenReadOnly);
            listView2.Enabled = !(value && m_fullDisableWhenReadOnly);
        }
    }

    public string InfoText
    {
        get
        {
            return helpPanel1.TextMain;
        }
        set
        {
            helpPanel1.TextMain = value;
        }
    }

    public bool FullDisableWhenReadOnly
    {
        get
        {
            return m_fullDisableWhenReadOnly;
        }
        set
        {
            m_fullDisableWhenReadOnly = value;
            // Reapplies the current ReadOnly value so the new setting takes effect at once.
            ReadOnly = m_readOnly;
        }
    }

    #endregion
    #region Radio Buttons

    // Radio buttons

    public void SetupRadioOptions(string[] Options)
    {
        // Stretches the radio group to the panel's right edge, then replaces any existing items.
        // Each item's value is its index, so Options[n] maps to SelectedIndex n.
        radioGroup1.Width = pnlRadioButtons.Width - radioGroup1.Left;
        string[] tx = new string[Options.Length];
        for (int n = 0; n < Options.Length; ++n)
        {
            tx[n] = Options[n];
        }
        radioGroup1.Properties.Items.Clear();
        for (int i = 0; i < tx.Length; ++i)
        {
            radioGroup1.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(i, tx[i]));
        }
    }

    /// <summary>
    /// Shares m_ignore_lbxGroups_SelectedIndexChanged with the group list, so while either setter
    /// holds the flag, neither handler reacts.
    /// </summary>
    private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_ignore_lbxGroups_SelectedIndexChanged)
        {
            if (OnRadioOptionChanged != null)
            {
                OnRadioOptionChanged(radioGroup1.SelectedIndex);
            }
        }
    }

    public int SelectedRadioOption
    {
        get
        {
            return radioGroup1.SelectedIndex;
        }
        set
        {
            // Holding the flag keeps OnRadioOptionChanged from firing for a change made by code.
            m_ignore_lbxGroups_SelectedIndexChanged = true;
            radioGroup1.SelectedIndex = value;
            m_ignore_lbxGroups_SelectedIndexChanged = false;
        }
    }

    /// <summary>
    /// Idx must be a valid index into the items created by SetupRadioOptions.
    /// </summary>
    public void EnableRadioOption(int Idx, bool Enable)
    {
        radioGroup1.Properties.Items[Idx].Enabled = Enable;
    }

    #endregion
    #region Groups
    // Groups management

    public void DisableGroupEditing()
    {
        // disables adding, deleting and renaming of groups
        cmsGroups.Items[0].Enabled = false;
        cmsGroups.Items[1].Enabled = false;
        cmsGroups.Items[2].Enabled = false;        
        btNewGroup.Enabled = false;
        btDeleteGroup.Enabled = false;
        btRenameGroup.Enabled = false;
        // cmsGroups items 0, 1 and 2 are New, Delete and Rename, in the order InitializeComponent
        // added them. Detaching the menu as well means a right-click on the group list shows
        // nothing.
        lbxGroups.ContextMenuStrip = null;
    }

    /// <summary>
    /// Emptying lbGroups also empties GroupName, so neither "Email Groups:" nor "SMS Groups:"
    /// matches when an ID -1 row is selected.
    /// </summary>
    public void HideGroups()
    {
        // hide all group management
        lbxGroups.Visible = false;
        lbGroups.Text = "";
        btNewGroup.Text = "";
        btDeleteGroup.Text = "";
        btRenameGroup.Text = "";

        btNewGroup.Visible = false;
        btDeleteGroup.Visible = false;
        btRenameGroup.Visible = false;
    }

    /// <summary>
    /// Resetting m_prevIdx keeps the next selection from saving under an index that no longer
    /// exists.
    /// </summary>
    public void ClearGroups()
    {
        // clears all items from listbox
        m_prevIdx = -1;
        lbxGroups.Items.Clear();
    }

    /// <summary>
    /// Adds the group without selecting it, so no membership is loaded. The list shows the name
    /// through cListItem.ToString.
    /// </summary>
    public void AddGroup(long id, string GroupName)
    {
        // adds new group
        cListItem itm = new cListItem(id, GroupName);
        lbxGroups.Items.Add(itm);
    }

    public string SelectedGroupName
    {
        get
        {
            cListItem itm = ((cListItem)(lbxGroups.SelectedItem));
            if (itm != null)
            {
                return itm.Name;
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// The getter returns 0 when nothing is selected; -1 marks the fixed rows that are handled
    /// specially on selection.
    /// </summary>
    public long SelectedGroupID
    {
        get
        {
            cListItem itm = ((cListItem)(lbxGroups.SelectedItem));
            if (itm != null)
            {
                return itm.ID;
            }
            else
            {
                return 0;
            }
        }
        // Selects the row with this ID while the handler is suppressed, so nothing is saved or
        // loaded and the owner fills the lists itself. m_prevIdx now points at this row, so the
        // next switch saves it. With duplicate IDs the last match stays selected; an unknown ID
        // changes nothing.
        set
        {
            for (int n = 0; n < lbxGroups.Items.Count; ++n)
            {
                cListItem itm = (cListItem)lbxGroups.Items[n];
                if (itm.ID == value)
                {
                    m_ignore_lbxGroups_SelectedIndexChanged = true;
                    lbxGroups.SelectedIndex = n;
                    m_ignore_lbxGroups_SelectedIndexChanged = false;
                    m_prevIdx = n;
                }
            }
        }
    }

    // menu and commands

    private void btNewGroup_Click(object sender, EventArgs e)
    {
        // Also runs from the context menu's New Group item. Holding the counter keeps
        // UpdateControls from relabelling and sorting while the new group is selected below.
        BeginUpdate();
        try
        {
            string tx = "";
            // ValidateNewGroup is passed to ShowEditName to check the entered name. When the
            // prompt returns false, nothing is created.
            if (this.ShowEditName("Please enter a Group Name", "", ValidateNewGroup, ref tx))
            {
                // The new group is added with the ID the owner gives it, only when the owner
                // made it. Selecting it then loads its membership.
                long id;
                if (OnNewGroup(tx, out id))
                {
                    lbxGroups.Items.Add(new cListItem(id, tx));
                    // The selection handler this raises also saves the previously shown group
                    // before the new one is loaded.
                    lbxGroups.SelectedIndex = lbxGroups.Items.Count - 1;
                }
            }
        }
        finally
        {
            EndUpdate();
        }
    }
    /// <summary>
    /// Rejects an empty name and any name equal to an existing one after ToUpper, e.g. "staff" when
    /// "Staff" exists.
    /// </summary>
    private bool ValidateNewGroup(string value)
    {
        if (value != "")
        {
            foreach (cListItem itm in lbxGroups.Items)
            {
                if (itm.Name.ToUpper() == value.ToUpper())
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Set around selection changes made by code, so lbxGroups_SelectedIndexChanged and
    /// radioGroup1_SelectedIndexChanged skip their work.
    /// </summary>
    bool m_ignore_lbxGroups_SelectedIndexChanged = false;

    private void btDeleteGroup_Click(object sender, EventArgs e)
    {
        BeginUpdate();
        try
        {
            cListItem itm = ((cListItem)(lbxGroups.SelectedItem));
            // Needs a selected row whose lists were loaded through the selection handler or the
            // SelectedGroupID setter; otherwise the command does nothing.
            if (itm != null
                && lbxGroups.Items.Count > 0
                && m_prevIdx != -1)
            {
                PSTaskDialog.cTaskDialog dlgResult = new PSTaskDialog.cTaskDialog();
                dlgResult.AllowDialogDefaultButtonChange = false;
                dlgResult.ApplicationPath = null;
                dlgResult.CausesRestart = false;
                dlgResult.DefaultCommandResId = -1;
                dlgResult.DefaultControlResId = -1;
                dlgResult.DefaultLinkHRef = null;
                dlgResult.EnableCommandLink = false;
                dlgResult.EnableHyperlinks = false;
                dlgResult.EnableRadio = false;
                dlgResult.InformationalText = null;
                dlgResult.Instruction = null;
                dlgResult.MainIcon = ClinicOffice.Properties.Resources.nhs_small;
                dlgResult.SetMainIconFromSymbol(PSTaskDialog.CommonDialogIconShape.CommonDialogQuestion);
                dlgResult.SetMainInstructionTextFromSymbol(PSTaskDialog.CommonDialogMessageSymbol.CommonDialogMessageQuestionYesNo);
                dlgResult.PositionRelativeToMainApplication = true;
                dlgResult.PositionRelativeToMainWindow = false;
                dlgResult.ShowExpandedInformation = false;
                dlgResult.ShowRelatedLinks = false;
                dlgResult.Symbol = "";
                dlgResult.Title = "Clinic Office";
                dlgResult.UseApplicationIcon = false;
                dlgResult.UseCommandLinkChevrons = false;
                dlgResult.VerificationFlagChecked = false;

                string msgQ = "Delete " + itm.Name + "?";
                // Offers Yes, No and Cancel with No as the default; only Yes goes on to delete.
                PSTaskDialog.CommonDialogResultSymbol res = dlgResult.DisplayMessage(this
                    , msgQ
                    , PSTaskDialog.CommonDialogMessageSymbol.CommonDialogMessageNone
                    , PSTaskDialog.CommonDialogResultsButtonConfiguration.CommonDialogButtonYesNoCancel
                    , PSTaskDialog.CommonDialogResultSymbolAdvUse.CommonDialogResultUndefined
                    , (int)PSTaskDialog.CommonDialogResultButtonIds.CommonDialogResultNo
                    , true);

                if (res == PSTaskDialog.CommonDialogResultSymbol.CommonDialogResultYes)
                {
                    int ind = lbxGroups.SelectedIndex;
                    // The owner deletes first, and the row is removed here only when the owner
                    // reports success.
                    if (OnDeleteGroup(SelectedGroupID))
                    {
                        // the deleted group must not be saved back on the next selection
                        m_prevIdx = -1;
                        lbxGroups.Items.RemoveAt(ind);
                        if (lbxGroups.Items.Count > 0)
                        {
                            // Keeps the same position, or moves to the previous one when the last
                            // row was removed. E.g. with rows 0 to 2 and row 2 deleted, two rows
                            // remain and index 1 is selected; m_prevIdx is -1, so nothing is saved
                            // before it loads.
                            if (ind >= lbxGroups.Items.Count)
                                --ind;
                            lbxGroups.SelectedIndex = ind;
                        }
                    }
                }
            }
        }
        finally
        {
            EndUpdate();
        }
    }

    /// <summary>
    /// Uses the same rules as ValidateNewGroup except that the selected row is skipped, so changing
    /// only the letter case of the current name is accepted.
    /// </summary>
    private bool ValidateRenameGroup(string value)
    {
        if (value != "")
        {
            foreach (cListItem itm in lbxGroups.Items)
            {
                if (itm.Name.ToUpper() == value.ToUpper()
                    && itm != ((cListItem)(lbxGroups.SelectedItem)))
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    private void btRenameGroup_Click(object sender, EventArgs e)
    {
        BeginUpdate();
        try
        {
            cListItem itm = ((cListItem)(lbxGroups.SelectedItem));
            if (itm != null
                && lbxGroups.Items.Count > 0
                && m_prevIdx != -1)
            {
                string tx = SelectedGroupName;
                // A cancelled or rejected first prompt leaves the name unchanged.
                if (this.ShowEditName("Please enter a Group Name", tx, ValidateRenameGroup, ref tx))
                {
                    // The loop ends only when the owner accepts a name. Each retry starts from the
                    // stored name, and whatever tx holds after the prompt is offered to the owner
                    // again.
                    while (!OnRenameGroup(SelectedGroupID, tx))
                    {
                        // repeat until rename OK
                        tx = SelectedGroupName;
                        this.ShowEditName("Please enter a Group Name", tx, ValidateRenameGroup, ref tx);
                    }
                    // Refresh redraws the list so the row shows its new Name through ToString.
                    itm.Name = tx;
                    lbxGroups.Refresh();
                }
            }
        }
        finally
        {
            EndUpdate();
        }
    }

    private void lbxGroups_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_ignore_lbxGroups_SelectedIndexChanged)
        {
            // Saves the group that was on screen before the lists are cleared. Its ID comes from
            // m_prevIdx because the selection has already moved.
            if (m_prevIdx != -1)
            {
                // save the membership of the previously selected group

                if (OnSaveGroupMembership(((cListItem)lbxGroups.Items[m_prevIdx]).ID))
                {
                    m_membershipChanged = true;
                }
            }

            // empty checked list

            ClearItems();

            // get group

            bool readonly1;

            // ID -1 is used for the fixed rows the owner adds. These get
            // caption changes instead of a membership load, and the captions depend on the
            // group-list title and members caption the owner set.
            if (SelectedGroupID == -1)
            {
                // "All Patients" have been selected sort out "Text" and "Home Telephone Number" in "Member Display" also selected
                if (this.GroupName == "Email Groups:")
                {
                    // MembersName reads lbMembers.Text, which this branch and UpdateControls
                    // rewrite, so the branch taken can depend on captions left by earlier
                    // selections. Every row 0 case here hides the non-members list and its label.
                    if (this.MembersName == "Current Members")
                        if (lbxGroups.SelectedIndex == 0)
                        {
                            lbMembers.Text = "All Patients with 'Mobile, Email and TXT' Nos.";
                            lbNonMembers.Visible = false;
                            listView2.Visible = false;
                        }
                        else
                        {
                            lbMembers.Text = "Exclusion List";
                        }

                    else
                        if (lbxGroups.SelectedIndex == 0)
                        {
                            lbMembers.Text = "Patients with 'Mobile, Email and TXT' Nos.";
                            lbNonMembers.Visible = false;
                            listView2.Visible = false;
                        }
                        else
                        {
                            lbMembers.Text = "TXT/Email Recipients";
                        }
                }
                else
                    if (this.GroupName == "SMS Groups:")
                    {
                        if (this.MembersName == "Current Members")
                            if (lbxGroups.SelectedIndex == 0)
                            {
                                lbMembers.Text = "All Patients with a 'Mobile No.'";
                                lbNonMembers.Visible = false;
                                listView2.Visible = false;
                            }
                            else
                            {
                                lbMembers.Text = "Exclusion List";
                            }

                        else
                            if (lbxGroups.SelectedIndex == 0)
                            {
                                lbMembers.Text = "Patients with a 'Mobile No.'";
                                lbNonMembers.Visible = false;
                                listView2.Visible = false;
                            }
                            else
                            {
                                lbMembers.Text = "TXT Recipients";
                            }
                    }
            }
            else
            {
                // For other groups the owner loads the lists and reports whether editing is
                // allowed; ID -1 rows keep the previous ReadOnly state.
                OnLoadGroupMembership(SelectedGroupID, out readonly1);
                // do we want to enable this groups membership editting
                ReadOnly = readonly1;
            }

            // display

            UpdateControls();
            // Recorded last, so this group is the one saved on the next switch, OK or Cancel.
            m_prevIdx = lbxGroups.SelectedIndex;
        }
    }

    #endregion
    #region Members and Non Members
    // Members and Non Members management

    public bool IsUpdating
    {
        get
        {
            return (m_updateCount > 0);
        }
    }

    /// <summary>
    /// Nesting depth of BeginUpdate calls; EndUpdate stops at zero, so extra EndUpdate calls leave
    /// it at zero.
    /// </summary>
    private int m_updateCount = 0;

    public void BeginUpdate()
    {
        // update non member members
        ++m_updateCount;
    }

    public void EndUpdate()
    {
        if (m_updateCount > 0)
        {
            --m_updateCount;
        }
    }

    /// <summary>
    /// Does nothing while an update is held. Two empty lists with a selected group (ID not 0) get
    /// an empty-state caption: one starting "Patien" becomes "Exclusion List" and any other
    /// "TXT/Email Recipients". Otherwise both lists are shown and the caption becomes "Current
    /// Non-members" or "Current Members" by the same test. E.g. under "SMS Groups:", row 0 of an ID
    /// -1 row sets "Patients with a 'Mobile No.'", and this then turns it into "Exclusion List".
    /// </summary>
    private void UpdateControls()
    {
        if (m_updateCount <= 0)
        {

            if (listView1.Items.Count == 0 && listView2.Items.Count == 0
                && SelectedGroupID != 0)  // New selected
            {
                if (lbMembers.Text.StartsWith("Patien"))
                {
                    lbMembers.Text = "Exclusion List";
                }
                else
                {
                    lbMembers.Text = "TXT/Email Recipients";
                } 
            }
            else
            {
                lbNonMembers.Visible = true;
                listView2.Visible = true;
                if (lbMembers.Text.StartsWith("Patien"))
                {
                    lbMembers.Text = "Current Non-members";
                }
                else
                {
                    lbMembers.Text = "Current Members";
                }
            }

            listView1.Sort();
            listView2.Sort();
        }
    }

    public void ClearItems()
    {
        listView1.Items.Clear();
        listView2.Items.Clear();
    }

    /// <summary>
    /// The ID is stored boxed in Tag as a long, which MemberIDs and NonMemberIDs cast back; ImgIdx
    /// becomes the item's image index.
    /// </summary>
    public void AddItem(long ID, string Name, ZenleVo.cImageManager.ImageIndex ImgIdx, bool IsMember)
    {
        ListViewItem lvItem = new ListViewItem(Name, (int)ImgIdx);
        lvItem.Tag = ID;
        if (IsMember)
        {
            listView1.Items.Add(lvItem);
        }
        else
        {
            listView2.Items.Add(lvItem);
        }
    }

    public ListView MemberListView
    {
        get { return listView1; }
    }

    /// <summary>
    /// Built fresh on each read from the left list, in its current order.
    /// </summary>
    public List<long> MemberIDs
    {
        get
        {
            List<long> tx = new List<long>();
            foreach (ListViewItem item in listView1.Items)
            {
                tx.Add((long)item.Tag);
            }
            return tx;
        }
    }

    public ListView NonMemberListView
    {
        get { return listView2;}
    }

    public List<long> NonMemberIDs
    {
        get
        {
            List<long> tx = new List<long>();
            foreach (ListViewItem item in listView2.Items)
            {
                tx.Add((long)item.Tag);
            }
            return tx;
        }
    }

    private void btAddAll_Click(object sender, EventArgs e)
    {
        AddAll();
    }

    private void AddAll()
    {
        // if no items do nothing
        if (listView2.Items.Count > 0)
        {
            BeginUpdate();
            try
            {
                listView1.SuspendLayout();
                listView2.SuspendLayout();
                // Taking item 0 each time empties the list. An item has to be removed from one
                // ListView before it can be added to another.
                while (listView2.Items.Count > 0)
                {
                    ListViewItem item = listView2.Items[0];
                    item.Remove();
                    listView1.Items.Add(item);
                }
            }
            finally
            {

                listView2.ResumeLayout();
                listView1.ResumeLayout();
                EndUpdate();
            }
        }
    }

    private void btRemoveAll_Click(object sender, EventArgs e)
    {
        RemoveAll();
    }

    private void RemoveAll()
    {
        // if no items do nothing
        if (listView1.Items.Count > 0)
        {
            BeginUpdate();
            try
            {
                listView1.SuspendLayout();
                listView2.SuspendLayout();
                while (listView1.Items.Count > 0)
                {
                    ListViewItem item = listView1.Items[0];
                    item.Remove();
                    listView2.Items.Add(item);
                }
            }
            finally
            {
                listView2.ResumeLayout();
                listView1.ResumeLayout();
                EndUpdate();
            }
        }
    }

    /// <summary>
    /// Double-click on the members list removes the selection from membership, and on the
    /// non-members list adds it. Both handlers check m_readOnly themselves, since disabling the
    /// buttons does not stop double-clicks.
    /// </summary>
    private void listView1_DoubleClick(object sender, EventArgs e)
    {
        if (!m_readOnly)
        {
            RemoveSelected();
        }
    }

    private void btAdd_Click(object sender, EventArgs e)
    {
        AddSelected();
    }

    private void AddSelected()
    {
        BeginUpdate();
        try
        {
            listView1.SuspendLayout();
            listView2.SuspendLayout();
            // The selected items are copied into a table first, because removing them from
            // listView2 would change SelectedItems during enumeration. Hashtable key order is not
            // the selection order; with Ascending sorting the list places the items by text
            // anyway.
            System.Collections.Hashtable ht = new System.Collections.Hashtable(listView2.SelectedItems.Count);
            foreach (ListViewItem item in listView2.SelectedItems)
            {
                ht.Add(item, null);
            }
            foreach (ListViewItem item in ht.Keys)
            {
                item.Remove();
                listView1.Items.Add(item);
            }
        }
        finally
        {
            listView1.ResumeLayout();
            listView2.ResumeLayout();
            EndUpdate();
        }
    }

    private void listView2_DoubleClick(object sender, EventArgs e)
    {
        if (!m_readOnly)
        {
            AddSelected();
        }
    }

    private void btRemove_Click(object sender, EventArgs e)
    {
        RemoveSelected();
    }

    private void RemoveSelected()
    {
        BeginUpdate();
        try
        {
            listView1.SuspendLayout();
            listView2.SuspendLayout();
            System.Collections.Hashtable ht = new System.Collections.Hashtable(listView1.SelectedItems.Count);
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                ht.Add(item, null);
            }
            foreach (ListViewItem item in ht.Keys)
            {
                item.Remove();
                listView2.Items.Add(item);
            }
        }
        finally
        {
            listView2.ResumeLayout();
            listView1.ResumeLayout();
            EndUpdate();
        }
    }

    /// <summary>
    /// The dragged data is the list's SelectedItems collection, which CanDragDrop inspects to find
    /// the source list.
    /// </summary>
    private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
    {
        if (!m_readOnly)
        {
            listView1.DoDragDrop(listView1.SelectedItems, DragDropEffects.Move);
        }
    }

    private void listView2_ItemDrag(object sender, ItemDragEventArgs e)
    {
        if (!m_readOnly)
        {
            listView2.DoDragDrop(listView2.SelectedItems, DragDropEffects.Move);
        }
    }

    private void listView1_DragEnter(object sender, DragEventArgs e)
    {
        if (!m_readOnly)
        {
            if (CanDragDrop(listView1, e))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }

    private void listView2_DragEnter(object sender, DragEventArgs e)
    {
        if (!m_readOnly)
        {
            if (CanDragDrop(listView2, e))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }

    /// <summary>
    /// Accepts a drop only onto the other list: items whose ListView is listView2 may land on
    /// listView1, and the reverse. Dropping on the list the items came from, or data of any other
    /// type, gets no move effect.
    /// </summary>
    private bool CanDragDrop(ListView lvTarget, DragEventArgs e)
    {
        if (!m_readOnly)
        {
            // Moved From non-members to member
            if (lvTarget == listView1 && e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                ListView.SelectedListViewItemCollection sourceItems = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
                return sourceItems[0].ListView == listView2;
            }
            // Moved from members to non-members
            if (lvTarget == listView2 && e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                ListView.SelectedListViewItemCollection sourceItems = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
                return sourceItems[0].ListView == listView1;
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    private void listView1_DragDrop(object sender, DragEventArgs e)
    {
        if (!m_readOnly)
        {
            ProcessDragDrop(listView2, listView1);
        }
    }

    private void listView2_DragDrop(object sender, DragEventArgs e)
    {
        if (!m_readOnly)
        {
            ProcessDragDrop(listView1, listView2);
        }
    }

    /// <summary>
    /// Given a collection of ListView items, remove them from the source
    /// collection and add them to the target collection.
    /// </summary>
    /// <param name="items">The items to move.</param>
    private void MoveItems(System.Collections.IEnumerable items, ListView lvSource, ListView lvTarget)
    {
        foreach (ListViewItem item in items)
        {
            lvSource.Items.Remove(item);
            lvTarget.Items.Add(item);
        }
    }

    /// <summary>
    /// Moves whatever is selected in the source list at drop time, not the dragged data. The
    /// selection is copied to an array first so the removals do not disturb the enumeration.
    /// </summary>
    private void ProcessDragDrop(ListView lvSource, ListView lvTarget)
    {
        BeginUpdate();
        try
        {
            ListViewItem[] items = new ListViewItem[lvSource.SelectedItems.Count];
            lvSource.SelectedItems.CopyTo(items, 0);
            MoveItems(items, lvSource, lvTarget);
        }
        finally
        {
            EndUpdate();
        }
    }

    #endregion

    private void frmMembership_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    #region Control Events handling and resizing

    /// <summary>
    /// Splits the panel width into two equal lists with a 44-pixel strip between them for the
    /// buttons, each list at least 100 wide and 100 high. E.g. a 430-wide panel with listView1.Left
    /// at 6 gives (430 - 12 - 44) / 2 = 187, so listView2 starts at 6 + 187 + 44 = 237.
    /// </summary>
    private void splitContainerControl1_Panel2_Resize(object sender, EventArgs e)
    {
        // calculate the panel client sizes
        System.Drawing.Size client = splitContainerControl1.Panel2.ClientSize;
        int depth, width, buttonspacing;

        // leave 44 in the middle for the buttons, the lists share the rest
        width = (client.Width - listView1.Left * 2 - 44) / 2;
        if (width < 100)
        {
            width = 100;
        }
        listView1.Width = listView2.Width = width;
        listView2.Left = listView1.Right + 44;

        // the label
        lbNonMembers.Left = listView2.Left;

        // depth fits to the panel
        depth = client.Height - listView1.Top - 6;
        if (depth < 100)
        {
            depth = 100;
        }
        listView1.Height = listView2.Height = depth;
        // buttonspacing is half the list height. The four 24-high buttons, 8 apart, span 120
        // pixels starting 60 above the lists' midpoint; e.g. depth 284 with listView1.Top at 24
        // gives btAddAll.Top = 24 + 142 - 60 = 106.
        buttonspacing = depth / 2;

        // buttons, centred between the lists

        btAddAll.Top = listView1.Top + buttonspacing - 2 * 24 - 12;
        btAdd.Top = btAddAll.Top + 24 + 8;
        btRemove.Top = btAdd.Top + 24 + 8;
        btRemoveAll.Top = btRemove.Top + 24 + 8;

        // Each 36-wide button sits 4 pixels right of the members list, which leaves 4 pixels
        // before the non-members list.
        btAddAll.Left = listView1.Right + 4;
        btAdd.Left = listView1.Right + 4;
        btRemove.Left = listView1.Right + 4;
        btRemoveAll.Left = listView1.Right + 4;
    }

    /// <summary>
    /// Runs the same layout when the form itself resizes.
    /// </summary>
    private void frmMembership_Resize(object sender, EventArgs e)
    {
        splitContainerControl1_Panel2_Resize(sender, e);
    }

    /// <summary>
    /// Selecting row 0 raises the selection handler, which loads that group. m_prevIdx is still -1,
    /// so nothing is saved first.
    /// </summary>
    private void frmMembership_Shown(object sender, EventArgs e)
    {
        // The first group's lists are shown as the form opens.
        if (lbxGroups.SelectedIndex < 0 && lbxGroups.Items.Count > 0)
            lbxGroups.SelectedIndex = 0;
    }

    /// <summary>
    /// Cancel still asks the owner to save the group on screen, and earlier switches have already
    /// saved theirs. The result is discarded, so MembershipChanged reflects only changes reported
    /// before.
    /// </summary>
    private void btCancel_Click(object sender, EventArgs e)
    {
        // do we want to indicate a change happened .
        if (m_prevIdx != -1)
        {
            bool b = OnSaveGroupMembership(((cListItem)lbxGroups.Items[m_prevIdx]).ID);
        }

        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

        this.Close();
    }

    /// <summary>
    /// Saves the group on screen and records a reported change before closing with OK.
    /// </summary>
    private void btOK_Click(object sender, EventArgs e)
    {
        if (m_prevIdx != -1)
        {
            if (OnSaveGroupMembership(((cListItem)lbxGroups.Items[m_prevIdx]).ID))
            {
                m_membershipChanged = true;
            }
        }
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }

    private void listView2_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // only one side has a selection at a time
        if (e.IsSelected)
        {
            listView1.SelectedItems.Clear();
        }
    }

    private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // only one side has a selection at a time
        if (e.IsSelected)
        {
            listView2.SelectedItems.Clear();
        }
    }

    private void frmMembership_Load(object sender, EventArgs e)
    {
        m_initialized = true;
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private DevExpress.XtraEditors.SimpleButton btCancel;
    private DevExpress.XtraEditors.SimpleButton btOK;
    private DraraTix.CaptionBar captionBar1;
    private System.Windows.Forms.Label lbNonMembers;
    private System.Windows.Forms.Label lbMembers;
    private DevExpress.XtraEditors.SimpleButton btAdd;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraEditors.SimpleButton btRemoveAll;
    private DevExpress.XtraEditors.SimpleButton btAddAll;
    private DevExpress.XtraEditors.SimpleButton btRemove;
    private DevExpress.XtraEditors.ListBoxControl lbxGroups;
    private System.Windows.Forms.Label lbGroups;
    private System.Windows.Forms.ListView listView2;
    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private DevExpress.XtraEditors.SimpleButton btRenameGroup;
    private DevExpress.XtraEditors.SimpleButton btDeleteGroup;
    private DevExpress.XtraEditors.SimpleButton btNewGroup;
    private System.Windows.Forms.ContextMenuStrip cmsGroups;
    private System.Windows.Forms.ToolStripMenuItem miNewGroup;
    private System.Windows.Forms.ToolStripMenuItem miDeleteGroup;
    private System.Windows.Forms.ToolStripMenuItem miRenameGroup;
    private System.Windows.Forms.Panel pnlRadioButtons;
    private DevExpress.XtraEditors.RadioGroup radioGroup1;
    private DraraTix.HelpPanel helpPanel1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.captionBar1 = new DraraTix.CaptionBar();
        this.helpPanel1 = new DraraTix.HelpPanel();
        this.pnlRadioButtons = new System.Windows.Forms.Panel();
        this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
        this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
        this.lbGroups = new System.Windows.Forms.Label();
        this.lbxGroups = new DevExpress.XtraEditors.ListBoxControl();
        this.cmsGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miNewGroup = new System.Windows.Forms.ToolStripMenuItem();
        this.miDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
        this.miRenameGroup = new System.Windows.Forms.ToolStripMenuItem();
        this.btNewGroup = new DevExpress.XtraEditors.SimpleButton();
        this.btDeleteGroup = new DevExpress.XtraEditors.SimpleButton();
        this.btRenameGroup = new DevExpress.XtraEditors.SimpleButton();
        this.lbMembers = new System.Windows.Forms.Label();
        this.listView1 = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.btAddAll = new DevExpress.XtraEditors.SimpleButton();
        this.btAdd = new DevExpress.XtraEditors.SimpleButton();
        this.btRemove = new DevExpress.XtraEditors.SimpleButton();
        this.btRemoveAll = new DevExpress.XtraEditors.SimpleButton();
        this.lbNonMembers = new System.Windows.Forms.Label();
        this.listView2 = new System.Windows.Forms.ListView();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.panel1 = new System.Windows.Forms.Panel();
        this.btOK = new DevExpress.XtraEditors.SimpleButton();
        this.btCancel = new DevExpress.XtraEditors.SimpleButton();
        this.pnlRadioButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
        this.splitContainerControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lbxGroups)).BeginInit();
        this.cmsGroups.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // captionBar1
        // 
        this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
        this.captionBar1.Location = new System.Drawing.Point(0, 0);
        this.captionBar1.Name = "captionBar1";
        this.captionBar1.Size = new System.Drawing.Size(640, 30);
        this.captionBar1.TabIndex = 0;
        // 
        // helpPanel1
        // 
        this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.helpPanel1.Location = new System.Drawing.Point(0, 30);
        this.helpPanel1.Name = "helpPanel1";
        this.helpPanel1.Size = new System.Drawing.Size(640, 40);
        this.helpPanel1.TabIndex = 1;
        // 
        // pnlRadioButtons
        // 
        this.pnlRadioButtons.Controls.Add(this.radioGroup1);
        this.pnlRadioButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlRadioButtons.Location = new System.Drawing.Point(0, 70);
        this.pnlRadioButtons.Name = "pnlRadioButtons";
        this.pnlRadioButtons.Size = new System.Drawing.Size(640, 32);
        this.pnlRadioButtons.TabIndex = 2;
        // 
        // radioGroup1
        // 
        this.radioGroup1.Location = new System.Drawing.Point(6, 3);
        this.radioGroup1.Name = "radioGroup1";
        this.radioGroup1.Size = new System.Drawing.Size(628, 26);
        this.radioGroup1.TabIndex = 0;
        this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
        // 
        // splitContainerControl1
        // 
        this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainerControl1.Location = new System.Drawing.Point(0, 102);
        this.splitContainerControl1.Name = "splitContainerControl1";
        this.splitContainerControl1.Panel1.Controls.Add(this.lbGroups);
        this.splitContainerControl1.Panel1.Controls.Add(this.lbxGroups);
        this.splitContainerControl1.Panel1.Controls.Add(this.btNewGroup);
        this.splitContainerControl1.Panel1.Controls.Add(this.btDeleteGroup);
        this.splitContainerControl1.Panel1.Controls.Add(this.btRenameGroup);
        this.splitContainerControl1.Panel1.Text = "Panel1";
        this.splitContainerControl1.Panel2.Controls.Add(this.lbMembers);
        this.splitContainerControl1.Panel2.Controls.Add(this.listView1);
        this.splitContainerControl1.Panel2.Controls.Add(this.btAddAll);
        this.splitContainerControl1.Panel2.Controls.Add(this.btAdd);
        this.splitContainerControl1.Panel2.Controls.Add(this.btRemove);
        this.splitContainerControl1.Panel2.Controls.Add(this.btRemoveAll);
        this.splitContainerControl1.Panel2.Controls.Add(this.lbNonMembers);
        this.splitContainerControl1.Panel2.Controls.Add(this.listView2);
        this.splitContainerControl1.Panel2.Text = "Panel2";
        this.splitContainerControl1.Panel2.Resize += new System.EventHandler(this.splitContainerControl1_Panel2_Resize);
        this.splitContainerControl1.Size = new System.Drawing.Size(640, 338);
        this.splitContainerControl1.SplitterPosition = 200;
        this.splitContainerControl1.TabIndex = 3;
        // 
        // lbGroups
        // 
        this.lbGroups.AutoSize = true;
        this.lbGroups.Location = new System.Drawing.Point(6, 6);
        this.lbGroups.Name = "lbGroups";
        this.lbGroups.Size = new System.Drawing.Size(66, 13);
        this.lbGroups.TabIndex = 0;
        this.lbGroups.Text = "Select Group";
        // 
        // lbxGroups
        // 
        this.lbxGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.lbxGroups.ContextMenuStrip = this.cmsGroups;
        this.lbxGroups.Location = new System.Drawing.Point(6, 24);
        this.lbxGroups.Name = "lbxGroups";
        this.lbxGroups.Size = new System.Drawing.Size(186, 240);
        this.lbxGroups.TabIndex = 1;
        this.lbxGroups.SelectedIndexChanged += new System.EventHandler(this.lbxGroups_SelectedIndexChanged);
        // 
        // cmsGroups
        // 
        this.cmsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewGroup,
            this.miDeleteGroup,
            this.miRenameGroup});
        this.cmsGroups.Name = "cmsGroups";
        this.cmsGroups.Size = new System.Drawing.Size(150, 70);
        // 
        // miNewGroup
        // 
        this.miNewGroup.Name = "miNewGroup";
        this.miNewGroup.Size = new System.Drawing.Size(149, 22);
        this.miNewGroup.Text = "New Group";
        this.miNewGroup.Click += new System.EventHandler(this.btNewGroup_Click);
        // 
        // miDeleteGroup
        // 
        this.miDeleteGroup.Name = "miDeleteGroup";
        this.miDeleteGroup.Size = new System.Drawing.Size(149, 22);
        this.miDeleteGroup.Text = "Delete Group";
        this.miDeleteGroup.Click += new System.EventHandler(this.btDeleteGroup_Click);
        // 
        // miRenameGroup
        // 
        this.miRenameGroup.Name = "miRenameGroup";
        this.miRenameGroup.Size = new System.Drawing.Size(149, 22);
        this.miRenameGroup.Text = "Rename Group";
        this.miRenameGroup.Click += new System.EventHandler(this.btRenameGroup_Click);
        // 
        // btNewGroup
        // 
        this.btNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btNewGroup.Location = new System.Drawing.Point(6, 272);
        this.btNewGroup.Name = "btNewGroup";
        this.btNewGroup.Size = new System.Drawing.Size(60, 23);
        this.btNewGroup.TabIndex = 2;
        this.btNewGroup.Text = "New";
        this.btNewGroup.Click += new System.EventHandler(this.btNewGroup_Click);
        // 
        // btDeleteGroup
        // 
        this.btDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btDeleteGroup.Location = new System.Drawing.Point(70, 272);
        this.btDeleteGroup.Name = "btDeleteGroup";
        this.btDeleteGroup.Size = new System.Drawing.Size(60, 23);
        this.btDeleteGroup.TabIndex = 3;
        this.btDeleteGroup.Text = "Delete";
        this.btDeleteGroup.Click += new System.EventHandler(this.btDeleteGroup_Click);
        // 
        // btRenameGroup
        // 
        this.btRenameGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btRenameGroup.Location = new System.Drawing.Point(134, 272);
        this.btRenameGroup.Name = "btRenameGroup";
        this.btRenameGroup.Size = new System.Drawing.Size(60, 23);
        this.btRenameGroup.TabIndex = 4;
        this.btRenameGroup.Text = "Rename";
        this.btRenameGroup.Click += new System.EventHandler(this.btRenameGroup_Click);
        // 
        // lbMembers
        // 
        this.lbMembers.AutoSize = true;
        this.lbMembers.Location = new System.Drawing.Point(6, 6);
        this.lbMembers.Name = "lbMembers";
        this.lbMembers.Size = new System.Drawing.Size(86, 13);
        this.lbMembers.TabIndex = 0;
        this.lbMembers.Text = "Current Members";
        // 
        // listView1
        // 
        this.listView1.AllowDrop = true;
        this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
        this.listView1.FullRowSelect = true;
        this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.listView1.HideSelection = false;
        this.listView1.Location = new System.Drawing.Point(6, 24);
        this.listView1.Name = "listView1";
        this.listView1.Size = new System.Drawing.Size(180, 290);
        this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.listView1.TabIndex = 1;
        this.listView1.UseCompatibleStateImageBehavior = false;
        this.listView1.View = System.Windows.Forms.View.Details;
        this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
        this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
        this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
        this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
        this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Width = 160;
        // 
        // btAddAll
        // 
        this.btAddAll.Location = new System.Drawing.Point(190, 100);
        this.btAddAll.Name = "btAddAll";
        this.btAddAll.Size = new System.Drawing.Size(36, 24);
        this.btAddAll.TabIndex = 2;
        this.btAddAll.Text = "<<";
        this.btAddAll.Click += new System.EventHandler(this.btAddAll_Click);
        // 
        // btAdd
        // 
        this.btAdd.Location = new System.Drawing.Point(190, 132);
        this.btAdd.Name = "btAdd";
        this.btAdd.Size = new System.Drawing.Size(36, 24);
        this.btAdd.TabIndex = 3;
        this.btAdd.Text = "<";
        this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
        // 
        // btRemove
        // 
        this.btRemove.Location = new System.Drawing.Point(190, 164);
        this.btRemove.Name = "btRemove";
        this.btRemove.Size = new System.Drawing.Size(36, 24);
        this.btRemove.TabIndex = 4;
        this.btRemove.Text = ">";
        this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
        // 
        // btRemoveAll
        // 
        this.btRemoveAll.Location = new System.Drawing.Point(190, 196);
        this.btRemoveAll.Name = "btRemoveAll";
        this.btRemoveAll.Size = new System.Drawing.Size(36, 24);
        this.btRemoveAll.TabIndex = 5;
        this.btRemoveAll.Text = ">>";
        this.btRemoveAll.Click += new System.EventHandler(this.btRemoveAll_Click);
        // 
        // lbNonMembers
        // 
        this.lbNonMembers.AutoSize = true;
        this.lbNonMembers.Location = new System.Drawing.Point(230, 6);
        this.lbNonMembers.Name = "lbNonMembers";
        this.lbNonMembers.Size = new System.Drawing.Size(69, 13);
        this.lbNonMembers.TabIndex = 6;
        this.lbNonMembers.Text = "Non Members";
        // 
        // listView2
        // 
        this.listView2.AllowDrop = true;
        this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
        this.listView2.FullRowSelect = true;
        this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.listView2.HideSelection = false;
        this.listView2.Location = new System.Drawing.Point(230, 24);
        this.listView2.Name = "listView2";
        this.listView2.Size = new System.Drawing.Size(180, 290);
        this.listView2.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.listView2.TabIndex = 7;
        this.listView2.UseCompatibleStateImageBehavior = false;
        this.listView2.View = System.Windows.Forms.View.Details;
        this.listView2.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView2_ItemDrag);
        this.listView2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView2_ItemSelectionChanged);
        this.listView2.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView2_DragDrop);
        this.listView2.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView2_DragEnter);
        this.listView2.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
        // 
        // columnHeader2
        // 
        this.columnHeader2.Width = 160;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.btOK);
        this.panel1.Controls.Add(this.btCancel);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.Location = new System.Drawing.Point(0, 440);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(640, 40);
        this.panel1.TabIndex = 4;
        // 
        // btOK
        // 
        this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btOK.Location = new System.Drawing.Point(472, 9);
        this.btOK.Name = "btOK";
        this.btOK.Size = new System.Drawing.Size(75, 23);
        this.btOK.TabIndex = 0;
        this.btOK.Text = "OK";
        this.btOK.Click += new System.EventHandler(this.btOK_Click);
        // 
        // btCancel
        // 
        this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btCancel.Location = new System.Drawing.Point(553, 9);
        this.btCancel.Name = "btCancel";
        this.btCancel.Size = new System.Drawing.Size(75, 23);
        this.btCancel.TabIndex = 1;
        this.btCancel.Text = "Cancel";
        this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
        // 
        // frmMembership
        // 
        this.AcceptButton = this.btOK;
        this.CancelButton = this.btCancel;
        this.ClientSize = new System.Drawing.Size(640, 480);
        this.Controls.Add(this.splitContainerControl1);
        this.Controls.Add(this.pnlRadioButtons);
        this.Controls.Add(this.helpPanel1);
        this.Controls.Add(this.captionBar1);
        this.Controls.Add(this.panel1);
        this.Font = new System.Drawing.Font("Tahoma", 8.25F);
        this.MinimumSize = new System.Drawing.Size(560, 420);
        this.Name = "frmMembership";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Membership";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMembership_FormClosed);
        this.Load += new System.EventHandler(this.frmMembership_Load);
        this.Shown += new System.EventHandler(this.frmMembership_Shown);
        this.Resize += new System.EventHandler(this.frmMembership_Resize);
        this.pnlRadioButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
        this.splitContainerControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.lbxGroups)).EndInit();
        this.cmsGroups.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    // inner classes

    private class cListItem
    {
        /// <summary>
        /// Pairs a group ID with its display name. An ID of 0 reads the same as no selection
        /// through SelectedGroupID, and -1 marks a fixed row.
        /// </summary>
        public cListItem(long AID, string AName)
        {
            this.ID = AID;
            this.Name = AName;
        }

        public long ID
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The group list displays items through ToString, so Name is the text the user sees.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
}

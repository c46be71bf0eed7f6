using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting;
using System.ServiceModel;
using CO_DB.ClinicOfficeServiceReference;
using ZenleVo;
using DraraTix;
using PSMail;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ClinicOffice
{
	  public class frmEmailIMAPFolders : XtraForm
	  {
		    private System.ComponentModel.IContainer components = null;
		    private cIMAP m_imap;
		    private cEmailacc m_emailacc;
		    private bool m_accessChanged;
		    private bool m_treeList_Changed;
		    private bool m_shownError;
		    private bool m_isLoadingFolders;
		    private string m_subsAfterLastRefresh;
		    private Color? m_colorGrayText;
		    private bool m_in_AfterCheckNode;
		    private DevExpress.XtraEditors.SimpleButton btCancel;
		    private System.Windows.Forms.Panel panel3;
		    private System.Windows.Forms.Panel panel1;
		    private DraraTix.CaptionBar captionBar1;
		    private DevExpress.XtraTreeList.TreeList treeList1;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_shortname;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_fullname;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_flags;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_id;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_accessdesc;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_staff_ids;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_team_ids;
		    private DevExpress.XtraEditors.SimpleButton btOK;
		    private DraraTix.HelpPanel HelpPanel1;
		    private DevExpress.XtraEditors.SimpleButton btSubscribe;
		    private DevExpress.XtraEditors.SimpleButton btUnsubscribe;
		    private DevExpress.XtraEditors.SimpleButton btFolderAccess;
		    private DevExpress.XtraEditors.SimpleButton btRefresh;
		    private System.Windows.Forms.Panel panel2;
		    private DevExpress.XtraTreeList.Columns.TreeListColumn col_include_in_sendreceive;
		    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		    private DevExpress.XtraEditors.LabelControl label27;
		    private DevExpress.XtraEditors.ButtonEdit edIMAPManagers;
		    private DevExpress.XtraEditors.SimpleButton btCopyFolderAccessTo;
		    public frmEmailIMAPFolders()
		    {
			      InitializeComponent();
		    }
		    public void LoadEmailAcc(cEmailacc aEmailacc)
		    {
			      m_emailacc = aEmailacc;
			      edIMAPManagers.Text = m_emailacc.imap_managers;
		    }
		    private void frmEmailIMAPFolders_Shown(object sender, EventArgs e)
		    {
			      m_imap = AppGlobals.gEmailSystem.CreateIMAP1();
			      m_imap.OnError += Imap_OnError;
			      m_imap.OnLoggedIn += Imap_OnLoggedIn;
			      RefreshFolders();
			      UpdateButtonStates();
		    }
		    private void frmEmailIMAPFolders_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		    {
			      try
			      {
				        if (captionBar1 != null && captionBar1.Modified)
				        {
					          using (WaitCursor wc = new WaitCursor())
					          using (var pic = captionBar1.Image) m_emailacc.imap_pic = AppGlobals.gEmailSystem.SerializePic2(pic);
					          if (AppGlobals.GetEmailsyst() != null) AppGlobals.GetEmailsyst().WCFEmailsyst.UpdateEmailaccImap(m_emailacc.id, m_emailacc.imap_pic);
				        }
			      }
			      catch (Exception ex)
			      {
				        ErrorMsgLog.Add("1", ex);
			      }
			      try
			      {
				        if (m_accessChanged)
				        {
					          PSMail.cIMAP imap;
					          using (WaitCursor wc = new WaitCursor())
					          using (imap = AppGlobals.gEmailSystem.CreateIMAP1())
					          {
						            string ErrorMsg;
						            if (!imap.Login(m_emailacc, out ErrorMsg))
						            {
							              ZenleVo.ErrorMsgLog.Add("59", ErrorMsg);
							              AppGlobals.QuickError(ErrorMsg);
						            }
						            else
						            {
							              ShowError(imap.ErrorText, "");
							              int errCount = imap.SaveChanges();
							              if (errCount > 0)
							              {
								                if (AppGlobals.GetEmailsyst() != null) AppGlobals.GetEmailsyst().WCFEmailsyst.SetDirty_Folder_SubsSH(m_emailacc.id);
							              }
						            }
					          }
				        }
			      }
			      catch (Exception ex)
			      {
				        ErrorMsgLog.Add("1", ex);
			      }
		    }
		    private void RefreshFolders()
		    {
			      LoadIMAPFolders();
			      m_subsAfterLastRefresh = GetSubscribedAsString();
		    }
		    private void Imap_OnLoggedIn(object sender, EventArgs e)
		    {
		    }
		    private void Imap_OnError(object Sender, string ErrorMsg)
		    {
			      ShowError(ErrorMsg, "");
		    }
		    private void ShowError(string Msg, string Title)
		    {
			      if (Msg == "") return;
			      if (m_shownError) return;
			      AppGlobals.QuickError(Title, Msg, 3000);
			      m_shownError = true;
		    }
		    private string GetSubscribedAsString()
		    {
			      TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
			      while (I.MoveNext())
			      {
				        var o = I.CurrentNode;
				        cEmailimapfolder f = o.GetValue(col_flags) as cEmailimapfolder;
				        if (f != null && f.subscribed == 1) return f.name;
			      }
			      return "";
		    }
		    private void LoadIMAPFolders()
		    {
			      m_isLoadingFolders = true;
			      try
			      {
				        MailBee.ImapMail.Folder f;
				        cEmailimapfolder ef;
				        MailBee.ImapMail.FolderCollection colf;
				        MailBee.ImapMail.Folder fp;
				        TreeListNode n;
				        TreeListNode np;
				        TreeListNode nRoot;
				        string NAMESPACE;
				        int max_level;
				        using (WaitCursor wc = new WaitCursor())
				        {
					          treeList1.SuspendLayout();
					          try
					          {
						            treeList1.ClearNodes();
						            m_imap.Expanded.Clear();
						            m_shownError = false;
						            if (!m_imap.IsLoggedIn)
						            {
							              string ErrorMsg;
							              if (!m_imap.Login(m_emailacc, out ErrorMsg))
							              {
								                ZenleVo.ErrorMsgLog.Add("58", ErrorMsg);
								                AppGlobals.QuickError(ErrorMsg);
								                return;
							              }
						            }
						            if (m_imap.UserData.Folders == null || m_imap.UserData.Folders.Count == 0)
						            {
							              m_emailacc.LoadImapFolders();
						            }
						            if (m_imap.UserData.Folders == null || m_imap.UserData.Folders.Count == 0)
						            {
							              AppGlobals.QuickError("ERROR: No IMAP folders!");
							              return;
						            }
						            NAMESPACE = PSMail.cIMAP.GetIMAPFolderPrefix(m_imap.UserData.Namespaces);
						            if (NAMESPACE != "" && (m_imap.UserData.Folders[0].FullName == ""))
						            {
							              ZenleVo.ErrorMsgLog.Add("59");
							              AppGlobals.QuickError("ERROR LoadIMAPFolders");
							              return;
						            }
						            f = new MailBee.ImapMail.Folder();
						            f.FullName = "";
						            if (NAMESPACE.EndsWith(MailBee.ImapMail.ImapClient.Delimiter) && NAMESPACE != "")
						            {
							              f.ShortName = NAMESPACE.Substring(0, NAMESPACE.Length - MailBee.ImapMail.ImapClient.Delimiter.Length);
						            }
						            else
						            {
							              f.ShortName = NAMESPACE;
							              if (NAMESPACE == "") f.ShortName = m_emailacc.email_address;
						            }
						            ef = AppGlobals.gEmailSystem.m_EmailsystCache.PopulateEF(f, m_imap.Expanded[""]);
						            ef.level = 0;
						            ef.Tag = f;
						            nRoot = treeList1.AppendNode(null, -1, ef);
						            nRoot.SetValue(col_shortname, f.ShortName);
						            nRoot.SetValue(col_flags, ef);
						            nRoot.Tag = f;
						            nRoot.Expanded = true;
						            if (NAMESPACE.EndsWith(MailBee.ImapMail.ImapClient.Delimiter) && NAMESPACE != "")
						            {
							              f = new MailBee.ImapMail.Folder();
							              f.ShortName = NAMESPACE.Substring(0, NAMESPACE.Length - MailBee.ImapMail.ImapClient.Delimiter.Length);
							              f.FullName = "";
							              ef = AppGlobals.gEmailSystem.m_EmailsystCache.PopulateEF(f, m_imap.Expanded[NAMESPACE]);
							              ef.level = 0;
							              ef.Tag = f;
							              np = treeList1.AppendNode(new object[] {f.ShortName,
							null,
							ef,
							null}, nRoot);
							              np.Tag = f;
							              max_level = 1;
						            }
						            else
						            {
							              np = nRoot;
							              max_level = 0;
						            }
						            colf = m_imap.UserData.Folders;
						            for (int i = 0; i < colf.Count; i++)
						            {
							              f = colf[i];
							              if (f.Level > 0)
							              {
								                if (f.Level <= 10)
								                {
									                  fp = colf.FindParent(f);
									                  n = FindParentForFolder(treeList1, m_imap, fp.FullName);
									                  ef = AppGlobals.gEmailSystem.m_EmailsystCache.PopulateEF(f, m_imap.Expanded[f.FullName]);
									                  ef.level = f.Level - max_level;
									                  ef.Tag = f;
									                  bool bHasOneOrTwoChildren = f.Level < 10;
									                  TreeListNode newNode = treeList1.AppendNode(new object[] {f.ShortName,
							null,
							ef,
							null}, n, -1, -1, -1, false, bHasOneOrTwoChildren);
									                  newNode.SetValue(0, f.ShortName);
									                  newNode.SetValue(1, ef.flags);
									                  newNode.SetValue(3, ef.id);
									                  newNode.SetValue(4, "");
									                  newNode.SetValue(5, 0);
									                  newNode.Tag = f;
									                  if (ef.incl_in_sr == 1) newNode.SetValue(col_include_in_sendreceive, true);
								                }
								                else
								                {
									                  continue;
								                }
							              }
						            }
						            m_imap.Expanded.Clear();
					          }
					          finally
					          {
						            UpdateAllAccessDesc();
						            btSubscribe.Enabled = false;
						            btUnsubscribe.Enabled = false;
						            btFolderAccess.Enabled = false;
						            m_accessChanged = false;
						            treeList1.ResumeLayout();
					          }
				        }
			      }
			      catch (Exception ex)
			      {
			      }
			      finally
			      {
				        m_isLoadingFolders = false;
			      }
		    }
		    internal static int _sortByLevelThenName(MailBee.ImapMail.Folder f1, MailBee.ImapMail.Folder f2)
		    {
			      int result = f1.Level.CompareTo(f2.Level);
			      if (result != 0) return result;
			      return String.Compare(f1.FullName, f2.FullName, StringComparison.OrdinalIgnoreCase);
		    }
		    internal static TreeListNode FindParentForFolder(TreeList aTreeList, cIMAP aIMAP, string FolderName)
		    {
			      TreeListNodeIterator I = new TreeListNodeIterator(aTreeList.Nodes);
			      while (I.MoveNext())
			      {
				        TreeListNode o = I.CurrentNode;
				        MailBee.ImapMail.Folder f = o.Tag as MailBee.ImapMail.Folder;
				        if (f != null && f.FullName == FolderName) return o;
			      }
			      return null;
		    }
		    private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		    {
			      if (m_imap == null) return;
			      if (e.Column.AbsoluteIndex == 2 && m_colorGrayText != null)
			      {
				        cEmailimapfolder ef = (cEmailimapfolder)e.Node.GetValue(col_flags);
				        if (ef.subscribed != 1)
				        {
					          e.Appearance.ForeColor = m_colorGrayText.Value;
				        }
				        else
				        {
					          e.Appearance.FontStyleDelta = FontStyle.Bold;
				        }
			      }
		    }
		    private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
		    {
			      if (m_in_AfterCheckNode) return;
			      TreeListNode nFocused;
			      try
			      {
				        m_in_AfterCheckNode = true;
				        nFocused = e.Node;
				        if (e.Node.Checked)
				        {
					          while (nFocused != null)
					          {
						            nFocused.Checked = true;
						            nFocused = nFocused.ParentNode;
					          }
				        }
			      }
			      catch (Exception excpt)
			      {
			      }
			      finally
			      {
				        m_in_AfterCheckNode = false;
			      }
			      UpdateButtonStates();
		    }
		    private void SaveChanges()
		    {
			      int count_saved = 0;
			      int count_tosave = 0;
			      bool t;
			      if (!AppGlobals.gEmailSystem.CouldLog(true, out t)) return;
			      using (var pb = new ProgressBox("Saving changes", treeList1.Nodes.Count, "saving folder"))
			      {
				        cEmailimapfolder ef;
				        TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
				        while (I.MoveNext())
				        {
					          var o = I.CurrentNode;
					          MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
					          ef = (cEmailimapfolder) o.GetValue(col_flags);
					          if (ef.isdirty == 1)
					          {
						            count_tosave = count_tosave + 1;
						            pb.Step(percentDone => "Saving folder " + ef.name + "; " + String.Format("{0:0}%", percentDone));
						            if (ef.incl_in_sr == 1) f.IncludeToReceive = true; else f.IncludeToReceive = false;
						            if (ef.subscribed == 1 && !f.Subscribed)
						            {
							              if (m_imap.FolderSubscribe(f.FullName)) count_saved++; else Log.i("fail: m_imap.FolderSubscribe");
						            }
						            else if (ef.subscribed != 1 && f.Subscribed)
						            {
							              ef.subscribed = null;
							              if (m_imap.FolderUnsubscribe(f.FullName)) count_saved++; else Log.i("fail: m_imap.FolderUnsubscribe");
						            }
						            o.SetValue(col_flags, ef);
						            AppGlobals.gEmailSystem.m_EmailsystCache.SaveEF(ef);
					          }
				        }
			      }
		    }
		    private void btOK_Click(object sender, EventArgs e)
		    {
			      SaveChanges();
			      DialogResult = System.Windows.Forms.DialogResult.OK;
			      Close();
		    }
		    private void btRefresh_Click(object sender, EventArgs e)
		    {
			      if (m_imap != null && !m_imap.IsLoggedIn)
			      {
				        m_imap.Login(m_emailacc, out _);
			      }
			      RefreshFolders();
		    }
		    private void btSubscribe_Click(object sender, EventArgs e)
		    {
			      using (var pb = new ProgressBox("Subscribing Folder(s)", treeList1.Selection.Count, "subscribing folder"))
			      {
				        TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
				        while (I.MoveNext())
				        {
					          TreeListNode o = I.CurrentNode;
					          MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
					          if (o.Selected)
					          {
						            if (!f.Subscribed)
						            {
                          pb.Step(percentDone => "Subscribing folder " + f.FullName + "; " + String.Format("{0:0}%", percentDone));
							              if (!m_imap.FolderSubscribe(f.FullName)) break;
						            }
					          }
				        }
			      }
			      RefreshFolders();
		    }
		    private void btUnsubscribe_Click(object sender, EventArgs e)
		    {
			      using (var pb = new ProgressBox("Unsubscribing Folder(s)", treeList1.Selection.Count, "subscribing folder"))
			      {
				        TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
				        while (I.MoveNext())
				        {
					          TreeListNode o = I.CurrentNode;
					          MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
					          if (o.Selected)
					          {
						            if (f.Subscribed)
						            {
                          pb.Step(percentDone => "Unsubscribing folder " + f.FullName + "; " + String.Format("{0:0}%", percentDone));
							              if (!m_imap.FolderUnsubscribe(f.FullName)) break;
						            }
					          }
				        }
			      }
			      RefreshFolders();
		    }
		    private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		    {
			      UpdateButtonStates();
		    }
		    private void UpdateButtonStates()
		    {
			      TreeListNode o = treeList1.FocusedNode;
			      cEmailimapfolder ef;
			      if (o != null) ef = (cEmailimapfolder) o.GetValue(col_flags); else ef = null;
			      m_treeList_Changed = false;
			      TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
			      while (I.MoveNext())
			      {
				        TreeListNode o1 = I.CurrentNode;
				        cEmailimapfolder ef1 = (cEmailimapfolder) o1.GetValue(col_flags);
				        if (ef1.isdirty == 1)
				        {
					          m_treeList_Changed = true;
					          break;
				        }
			      }
			      btOK.Visible = m_treeList_Changed;
			      if (m_treeList_Changed)
			      {
				        btCancel.Text = "&Cancel";
				        btCancel.Left = btOK.Left + btOK.Width + CO_Plugin.DEV_GLOBALS.SEPARATOR;
			      }
			      else
			      {
				        btCancel.Text = "Close";
				        btCancel.Left = btOK.Left;
			      }
			      btSubscribe.Enabled = (treeList1.Selection.Count > 0);
			      btUnsubscribe.Enabled = (treeList1.Selection.Count > 0);
			      if (ef == null)
			      {
				        btFolderAccess.Enabled = false;
			      }
			      else
			      {
				        btFolderAccess.Enabled = true;
			      }
		    }
		    private void UpdateAllAccessDesc()
		    {
			      TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
			      while (I.MoveNext())
			      {
				        TreeListNode o1 = I.CurrentNode;
				        UpdateAccessDesc(o1);
			      }
		    }
		    private void UpdateAccessDesc(TreeListNode n)
		    {
			      MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) n.Tag;
			      cEmailimapfolder ef = (cEmailimapfolder) n.GetValue(col_flags);
			      string accessdesc = "";
			      ef.staffIDs = m_imap.UserData.GetFolderAccess(f.FullName, out ef.teamIDs, out accessdesc);
			      n.SetValue(col_accessdesc, accessdesc);
			      n.SetValue(col_staff_ids, ef.staffIDs);
			      n.SetValue(col_team_ids, ef.teamIDs);
		    }
		    private void btFolderAccess_Click(object sender, EventArgs e)
		    {
			      frmIMAPFolderAccess frm = null;
			      try
			      {
				        TreeListNode o;
				        cEmailimapfolder ef;
				        frm = new frmIMAPFolderAccess();
				        o = treeList1.FocusedNode;
				        ef = (cEmailimapfolder) o.GetValue(col_flags);
				        MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
				        string accessdesc = "";
				        ef.staffIDs = m_imap.UserData.GetFolderAccess(f.FullName, out ef.teamIDs, out accessdesc);
				        o.SetValue(col_staff_ids, ef.staffIDs);
				        o.SetValue(col_team_ids, ef.teamIDs);
				        frm.LoadGroupsForFolder(m_imap, f.FullName, ef.staffIDs, ef.teamIDs);
				        frm.OnLoadGroupMembership += frm_OnLoadGroupMembership;
				        frm.OnSaveGroupMembership += frm_OnSaveGroupMembership;
				        frm.OnRadioOptionChanged += frm_OnRadioOptionChanged;
				        System.Windows.Forms.DialogResult dlgres = frm.ShowDialog();
				        if (dlgres == System.Windows.Forms.DialogResult.OK)
				        {
					          m_accessChanged = true;
					          TreeListNodeIterator I = new TreeListNodeIterator(treeList1.Nodes);
					          while (I.MoveNext())
					          {
						            TreeListNode o1 = I.CurrentNode;
						            if (o1.Selected) UpdateAccessDesc(o1);
					          }
					          UpdateAccessDesc(o);
				        }
			      }
			      finally
			      {
				        frm.Release();
			      }
		    }
		    private void frm_OnLoadGroupMembership(object sender, long GroupID)
		    {
			      TreeListNode o;
			      cEmailimapfolder ef;
			      cEvent_Type evt;
			      o = treeList1.FocusedNode;
			      ef = (cEmailimapfolder) o.GetValue(col_flags);
			      MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
			      string accessdesc = "";
			      ef.staffIDs = m_imap.UserData.GetFolderAccess(f.FullName, out ef.teamIDs, out accessdesc);
			      o.SetValue(col_staff_ids, ef.staffIDs);
			      o.SetValue(col_team_ids, ef.teamIDs);
			      if (GroupID > 0)
			      {
				        using (WaitCursor wc = new WaitCursor())
				        {
					          evt = AppGlobals.GetEmailsyst().WCFEmailsyst.ReadEventTypesAlt(new cEvent_Type_Filter("event_group_id=" + GroupID + pSys.EVL, "ORDER BY lower(name)"));
				        }
			      }
			      else
			      {
				        evt = null;
			      }
		    }
		    private void frm_OnSaveGroupMembership(object sender, long GroupID, string GroupName)
		    {
			      TreeListNode o;
			      cEmailimapfolder ef;
			      o = treeList1.FocusedNode;
			      ef = (cEmailimapfolder) o.GetValue(col_flags);
			      MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
			      string accessdesc = "";
			      ef.staffIDs = m_imap.UserData.GetFolderAccess(f.FullName, out ef.teamIDs, out accessdesc);
			      o.SetValue(col_staff_ids, ef.staffIDs);
			      o.SetValue(col_team_ids, ef.teamIDs);
		    }
		    private void frm_OnRadioOptionChanged(object sender, int SelectedIndex)
		    {
		    }
		    private void btCopyFolderAccessTo_Click(object sender, EventArgs e)
		    {
			      frmEmailIMAPFolderCopyAccess frm = null;
			      try
			      {
				        TreeListNode n0, n1;
				        TreeListNodeIterator I;
				        cEmailimapfolder ef0;
				        frm = new frmEmailIMAPFolderCopyAccess();
				        n0 = treeList1.FocusedNode;
				        I = new TreeListNodeIterator(treeList1.Nodes);
				        while (I.MoveNext())
				        {
					          n1 = I.CurrentNode;
					          if (n1.Selected && n1 != n0)
					          {
						            frm.AddTargetFolder(n1);
					          }
				        }
				        ef0 = (cEmailimapfolder) n0.GetValue(col_flags);
				        frm.LoadGroupsForFolder(m_imap, ef0.name, ef0.staffIDs, ef0.teamIDs);
				        frm.OnLoadGroupMembership += frm_OnLoadGroupMembership2;
				        frm.OnSaveGroupMembership += frm_OnSaveGroupMembership2;
				        System.Windows.Forms.DialogResult dlgres = frm.ShowDialog();
				        if (dlgres == DialogResult.OK)
				        {
					          long[] group_ids;
					          long[] user_ids;
					          EmailSystem.GroupSecurity mode;
					          TreeListNode n;
					          cEmailimapfolder ef = null;
					          string accessdesc;
					          bool setstaffids, setteamids;
					          m_accessChanged = true;
					          System.Collections.Generic.List<long> lgroup_ids = new System.Collections.Generic.List<long>();
					          System.Collections.Generic.List<long> luser_ids = new System.Collections.Generic.List<long>();
					          frm.GetGroups(lgroup_ids, luser_ids, out mode);
					          group_ids = lgroup_ids.ToArray();
					          user_ids = luser_ids.ToArray();
					          if (mode == EmailSystem.GroupSecurity.GrantExplicitAccessTo || mode == EmailSystem.GroupSecurity.AddExplicitAccessTo || mode == EmailSystem.GroupSecurity.RevokeExplicitAccessFrom)
					          {
						            if (user_ids == null || user_ids.Length == 0)
						            {
							              return;
						            }
						            if (AppGlobals.GetEmailsyst() != null) AppGlobals.GetEmailsyst().WCFEmailsyst.SetDirty_RawFolder(m_emailacc.id);
				          }
					          accessdesc = "";
					          setstaffids = false;
					          setteamids = false;
					          I = new TreeListNodeIterator(treeList1.Nodes);
					          while (I.MoveNext())
					          {
						            n = I.CurrentNode;
						            if (n.Selected && n != n0)
						            {
							              MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder)n.Tag;
							              ef = (cEmailimapfolder)n.GetValue(col_flags);
							              if (mode == EmailSystem.GroupSecurity.GrantAccessToMembers || mode == EmailSystem.GroupSecurity.AddAccessToMembers || mode == EmailSystem.GroupSecurity.RevokeAccessFromMembers)
							              {
								                EmailSystem.FolderAccess w1 = m_imap.UserData.GetFolderAccess(f.FullName);
								                EmailSystem.FolderAccess w = AppGlobals.gEmailSystem.m_EmailsystCache.FolderAccessFromGroups(group_ids, user_ids, m_imap, mode);
								                ZenleVo.ErrorMsgLog.Add("61");
								                AppGlobals.QuickError("ERROR frmEmailIMAPFolders");
								                return;
							              }
							              else
							              {
								                EmailSystem.FolderAccess w;
								                w = AppGlobals.gEmailSystem.m_EmailsystCache.FolderAccessFromGroups(group_ids, user_ids, m_imap, mode);
								                ef.staffIDs = m_imap.UserData.SetFolderAccess(f.FullName, w, out ef.teamIDs, out accessdesc);
								                setstaffids = true;
								                n.SetValue(col_staff_ids, ef.staffIDs);
								                setteamids = true;
								                n.SetValue(col_team_ids, ef.teamIDs);
							              }
							              UpdateAccessDesc(n);
						            }
					          }
					          if (setstaffids) n0.SetValue(col_staff_ids, ef.staffIDs);
					          if (setteamids) n0.SetValue(col_team_ids, ef.teamIDs);
					          UpdateAccessDesc(n0);
				        }
			        }
			      finally
			      {
				        if (frm != null) frm.Release();
			      }
		    }
		    private void treeList1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		    {
			      if (treeList1.FocusedColumn == col_include_in_sendreceive)
			      {
			      }
			      else
			      {
				        e.Cancel = true;
			      }
		    }
		    private void treeList1_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		    {
			      TreeListNode o;
			      if (treeList1.FocusedColumn == col_include_in_sendreceive)
			      {
				        o = treeList1.FocusedNode;
				        cEmailimapfolder ef = (cEmailimapfolder) o.GetValue(col_flags);
				        MailBee.ImapMail.Folder f = (MailBee.ImapMail.Folder) o.Tag;
				        ef.incl_in_sr = System.Convert.ToInt64(o.GetValue(col_include_in_sendreceive));
				        o.SetValue(col_flags, ef);
				        f.IncludeToReceive = System.Convert.ToBoolean(o.GetValue(col_include_in_sendreceive));
			      }
		    }
		    private void Update_edIMAPManagers()
		    {
			      edIMAPManagers.Text = m_emailacc.imap_managers;
		    }
		    private void edIMAPManagers_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		    {
			      frmGroupMembers frm = null;
			      if (e.Button.Kind == ButtonPredefines.Plus)
			      {
				        m_emailacc.imap_managers = "";
				        Update_edIMAPManagers();
			      }
			      else if (e.Button.Kind == ButtonPredefines.Ellipsis)
			      {
				        try
				        {
					          frm = new frmGroupMembers();
					          frm.OnLoadGroupMembership += frm_OnLoadGroupMembership2;
					          frm.OnSaveGroupMembership += frm_OnSaveGroupMembership2;
					          System.Windows.Forms.DialogResult dlgres = frm.ShowDialog();
					          Update_edIMAPManagers();
				        }
				        finally
				        {
					          frm.Release();
				        }
			      }
		    }
		    private void frm_OnLoadGroupMembership2(object sender, long GroupID)
		    {
			      string s = m_emailacc.imap_managers;
			      cEvent_Type evt;
			      if (GroupID > 0)
			      {
				        using (WaitCursor wc = new WaitCursor())
				        {
					          evt = AppGlobals.GetEmailsyst().WCFEmailsyst.ReadEventTypesAlt(new cEvent_Type_Filter("event_group_id=" + GroupID + pSys.EVL, "ORDER BY lower(name)"));
				        }
			      }
			      else
			      {
				        evt = null;
			      }
		    }
		    private void frm_OnSaveGroupMembership2(object sender, long GroupID, string GroupName)
		    {
			      string s = m_emailacc.imap_managers;
			      string imap_managers;
			      imap_managers = m_emailacc.imap_managers;
		    }
		    public static void SyncIMAPFolders(cIMAP aIMAP, long emailacc_id)
		    {
		    }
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
			      this.panel1 = new System.Windows.Forms.Panel();
			      this.panel2 = new System.Windows.Forms.Panel();
			      this.panel3 = new System.Windows.Forms.Panel();
			      this.captionBar1 = new DraraTix.CaptionBar();
			      this.HelpPanel1 = new DraraTix.HelpPanel();
			      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			      this.col_shortname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_fullname = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_flags = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_id = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_accessdesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_staff_ids = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_team_ids = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.col_include_in_sendreceive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			      this.btOK = new DevExpress.XtraEditors.SimpleButton();
			      this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			      this.btSubscribe = new DevExpress.XtraEditors.SimpleButton();
			      this.btUnsubscribe = new DevExpress.XtraEditors.SimpleButton();
			      this.btFolderAccess = new DevExpress.XtraEditors.SimpleButton();
			      this.btCopyFolderAccessTo = new DevExpress.XtraEditors.SimpleButton();
			      this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
			      this.label27 = new DevExpress.XtraEditors.LabelControl();
			      this.edIMAPManagers = new DevExpress.XtraEditors.ButtonEdit();
			      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			      ((System.ComponentModel.ISupportInitialize)(this.edIMAPManagers.Properties)).BeginInit();
			      this.panel1.SuspendLayout();
			      this.panel2.SuspendLayout();
			      this.panel3.SuspendLayout();
			      this.SuspendLayout();
			      this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			      this.captionBar1.Name = "captionBar1";
			      this.label27.Location = new System.Drawing.Point(8, 11);
			      this.label27.Name = "label27";
			      this.label27.Text = "IMAP managers:";
			      this.edIMAPManagers.Location = new System.Drawing.Point(110, 8);
			      this.edIMAPManagers.Name = "edIMAPManagers";
			      this.edIMAPManagers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
			      this.edIMAPManagers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			      this.edIMAPManagers.Size = new System.Drawing.Size(400, 20);
			      this.edIMAPManagers.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edIMAPManagers_ButtonClick);
			      this.panel1.Controls.Add(this.label27);
			      this.panel1.Controls.Add(this.edIMAPManagers);
			      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			      this.panel1.Name = "panel1";
			      this.panel1.Size = new System.Drawing.Size(700, 36);
			      this.col_shortname.Caption = "Folder";
			      this.col_shortname.Name = "col_shortname";
			      this.col_shortname.Visible = true;
			      this.col_shortname.VisibleIndex = 0;
			      this.col_fullname.Caption = "Full Name";
			      this.col_fullname.Name = "col_fullname";
			      this.col_fullname.Visible = false;
			      this.col_flags.Caption = "Flags";
			      this.col_flags.Name = "col_flags";
			      this.col_flags.Visible = false;
			      this.col_id.Caption = "ID";
			      this.col_id.Name = "col_id";
			      this.col_id.Visible = false;
			      this.col_accessdesc.Caption = "Access";
			      this.col_accessdesc.Name = "col_accessdesc";
			      this.col_accessdesc.Visible = true;
			      this.col_accessdesc.VisibleIndex = 1;
			      this.col_staff_ids.Caption = "Staff";
			      this.col_staff_ids.Name = "col_staff_ids";
			      this.col_staff_ids.Visible = false;
			      this.col_team_ids.Caption = "Teams";
			      this.col_team_ids.Name = "col_team_ids";
			      this.col_team_ids.Visible = false;
			      this.col_include_in_sendreceive.Caption = "Send/Receive";
			      this.col_include_in_sendreceive.ColumnEdit = this.repositoryItemCheckEdit1;
			      this.col_include_in_sendreceive.Name = "col_include_in_sendreceive";
			      this.col_include_in_sendreceive.Visible = true;
			      this.col_include_in_sendreceive.VisibleIndex = 2;
			      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			      this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.col_shortname,
			this.col_fullname,
			this.col_flags,
			this.col_id,
			this.col_accessdesc,
			this.col_staff_ids,
			this.col_team_ids,
			this.col_include_in_sendreceive});
			      this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			      this.treeList1.Name = "treeList1";
			      this.treeList1.OptionsSelection.MultiSelect = true;
			      this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1});
			      this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
			      this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
			      this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
			      this.treeList1.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList1_CellValueChanged);
			      this.treeList1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList1_ShowingEditor);
			      this.panel2.Controls.Add(this.treeList1);
			      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			      this.panel2.Name = "panel2";
			      this.btOK.Location = new System.Drawing.Point(8, 8);
			      this.btOK.Name = "btOK";
			      this.btOK.Size = new System.Drawing.Size(80, 24);
			      this.btOK.Text = "&OK";
			      this.btOK.Click += new System.EventHandler(this.btOK_Click);
			      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			      this.btCancel.Location = new System.Drawing.Point(94, 8);
			      this.btCancel.Name = "btCancel";
			      this.btCancel.Size = new System.Drawing.Size(80, 24);
			      this.btCancel.Text = "Close";
			      this.btRefresh.Location = new System.Drawing.Point(190, 8);
			      this.btRefresh.Name = "btRefresh";
			      this.btRefresh.Size = new System.Drawing.Size(80, 24);
			      this.btRefresh.Text = "&Refresh";
			      this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
			      this.btSubscribe.Location = new System.Drawing.Point(276, 8);
			      this.btSubscribe.Name = "btSubscribe";
			      this.btSubscribe.Size = new System.Drawing.Size(80, 24);
			      this.btSubscribe.Text = "&Subscribe";
			      this.btSubscribe.Click += new System.EventHandler(this.btSubscribe_Click);
			      this.btUnsubscribe.Location = new System.Drawing.Point(362, 8);
			      this.btUnsubscribe.Name = "btUnsubscribe";
			      this.btUnsubscribe.Size = new System.Drawing.Size(80, 24);
			      this.btUnsubscribe.Text = "&Unsubscribe";
			      this.btUnsubscribe.Click += new System.EventHandler(this.btUnsubscribe_Click);
			      this.btFolderAccess.Location = new System.Drawing.Point(448, 8);
			      this.btFolderAccess.Name = "btFolderAccess";
			      this.btFolderAccess.Size = new System.Drawing.Size(110, 24);
			      this.btFolderAccess.Text = "Folder &Access...";
			      this.btFolderAccess.Click += new System.EventHandler(this.btFolderAccess_Click);
			      this.btCopyFolderAccessTo.Location = new System.Drawing.Point(564, 8);
			      this.btCopyFolderAccessTo.Name = "btCopyFolderAccessTo";
			      this.btCopyFolderAccessTo.Size = new System.Drawing.Size(120, 24);
			      this.btCopyFolderAccessTo.Text = "&Copy Access To...";
			      this.btCopyFolderAccessTo.Click += new System.EventHandler(this.btCopyFolderAccessTo_Click);
			      this.panel3.Controls.Add(this.btOK);
			      this.panel3.Controls.Add(this.btCancel);
			      this.panel3.Controls.Add(this.btRefresh);
			      this.panel3.Controls.Add(this.btSubscribe);
			      this.panel3.Controls.Add(this.btUnsubscribe);
			      this.panel3.Controls.Add(this.btFolderAccess);
			      this.panel3.Controls.Add(this.btCopyFolderAccessTo);
			      this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			      this.panel3.Name = "panel3";
			      this.panel3.Size = new System.Drawing.Size(700, 40);
			      this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			      this.HelpPanel1.Name = "HelpPanel1";
			      this.CancelButton = this.btCancel;
			      this.ClientSize = new System.Drawing.Size(700, 520);
			      this.Controls.Add(this.panel2);
			      this.Controls.Add(this.panel1);
			      this.Controls.Add(this.captionBar1);
			      this.Controls.Add(this.HelpPanel1);
			      this.Controls.Add(this.panel3);
			      this.Name = "frmEmailIMAPFolders";
			      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			      this.Text = "IMAP Folders";
			      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmailIMAPFolders_FormClosing);
			      this.Shown += new System.EventHandler(this.frmEmailIMAPFolders_Shown);
			      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			      ((System.ComponentModel.ISupportInitialize)(this.edIMAPManagers.Properties)).EndInit();
			      this.panel1.ResumeLayout(false);
			      this.panel1.PerformLayout();
			      this.panel2.ResumeLayout(false);
			      this.panel3.ResumeLayout(false);
			      this.ResumeLayout(false);
		    }
	  }
}

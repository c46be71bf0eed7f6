/*
 * Edits named groups and their member lists. The left list holds the groups, and each item's Tag
 * is the group's Int64 ID. The grid edits a DataTable of members that the caller supplies, keyed
 * by CoPatID. Group changes and saves go through single-handler events that the host attaches;
 * most of them return 0 for success and an error code otherwise. BeginUpdate and EndUpdate nest
 * through a shared counter: while it is nonzero, the selection handlers return early and
 * UpdateControls does nothing, and the outermost EndUpdate refreshes enabled states and releases
 * the grid. Closing the form tries to save the selected group's membership unless the user
 * declined at the Close prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;

using CO_DB;

using DraraTix;
using MiteNor;

using PSImages;

using DevExpress.Utils;

using ZenleVo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using cImageManager = PSImages.cImageManager;

namespace ClinicOffice
{
	/// <summary>
	/// Summary description for frmPerMembership.
	/// </summary>
	public partial class frmPerMembership : DevExpress.XtraEditors.XtraForm, IFixWaitCursor
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btCloseCancel;
		private DraraTix.CaptionBar captionBar1;
		private DevExpress.XtraEditors.LabelControl lbItems;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.ImageListBoxControl lbxGroups;
		private DevExpress.XtraEditors.LabelControl lbGroups;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevExpress.XtraEditors.SimpleButton btRenameGroup;
		private DevExpress.XtraEditors.SimpleButton btDeleteGroup;
		private DevExpress.XtraEditors.SimpleButton btNewGroup;
		private System.Windows.Forms.ContextMenuStrip cmsGroups;
		private System.Windows.Forms.ToolStripMenuItem miNewGroup;
		private System.Windows.Forms.ToolStripMenuItem miDeleteGroup;
		private System.Windows.Forms.ToolStripMenuItem miRenameGroup;
		/// <summary>
		/// Set the first time UpdateControls adds its blank radio item, so that item is added at
		/// most once.
		/// </summary>
		private bool m_initialized;
		/// <summary>
		/// Image index given to every group item. Load replaces it with the last index in
		/// imageCollection1, for example 2 when the collection holds three images.
		/// </summary>
		PSImages.cImageManager.ImageIndex m_groupImageIdx;
		private DraraTix.HelpPanel helpPanel1;
		public DevExpress.XtraEditors.RadioGroup radioGroup1;
		public DevExpress.XtraEditors.SimpleButton btOK;
		/// <summary>
		/// Cleared by a successful CheckSave or by Undo. Close, OK and the members menu read it to
		/// decide whether to prompt, whether to save and whether to enable Undo.
		/// </summary>
		private bool m_isModified;
		/// <summary>
		/// Set when a radio change is accepted, either by the handler or with no handler attached.
		/// </summary>
		private bool m_radioOptionChanged;
		private eReadOnlyMode m_readOnlyMode;
		private string m_registryName;
		private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.ContextMenuStrip cmsMembers;
        private System.Windows.Forms.ToolStripMenuItem miAddMembers;
        private System.Windows.Forms.ToolStripMenuItem miRemoveAll;
        private System.Windows.Forms.ToolStripMenuItem miUndoChanges;
		/// <summary>
		/// Member rows bound to the grid. Each row needs CoPatID (Int64), IsPatient, LastName and
		/// FirstName, which the grid columns and AddMembers use.
		/// </summary>
		private DataTable m_tblMembers;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colPerID;
		private DevExpress.XtraGrid.Columns.GridColumn colIsPatient;
		/// <summary>
		/// CoPatIDs copied from the table when tblMembers was last assigned; later edits to the
		/// table do not change this list.
		/// </summary>
		private List<Int64> m_membershipOnLoad;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem miRemoveSelected;
		private DevExpress.XtraEditors.SimpleButton btRemove;
		private DevExpress.XtraEditors.SimpleButton btAdd;
		private System.Windows.Forms.ToolStripMenuItem miCopyGroup;
		private DevExpress.XtraEditors.SimpleButton btUndoChanges;
		private DevExpress.XtraEditors.SimpleButton btSave;

		/// <summary>
		/// Levels of read-only. On Load, every level except NotReadOnly disables adding and
		/// removing members, and FullDisable also disables group editing. UpdateControls enables
		/// the members menu only for NotReadOnly.
		/// </summary>
		public enum eReadOnlyMode : int
		{
			NotReadOnly = 0,
			DisableMembership = 1,
			DisableMembershipAndRadioGroup = 2,
			FullDisable = 3,
		}

		/// <summary>
		/// InitializeComponent must run before UpdateControls, which reads the controls. No
		/// OnInitData handler can be attached yet at this point, so this first UpdateControls adds
		/// the blank radio item.
		/// </summary>
		public frmPerMembership()
		{
			m_readOnlyMode = eReadOnlyMode.NotReadOnly;
			
			m_isModified = false;
			m_radioOptionChanged = false;
			
			m_initialized = false;
			m_prevIdx = -1;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			UpdateControls();
		}

		/// <summary>
		/// Runs after the host has configured the form. The image index is reset first, so groups
		/// that the OnInitData handler adds through AddGroup get it; then the read-only mode chosen
		/// before showing disables controls.
		/// </summary>
		private void frmPerMembership_Load(object sender, System.EventArgs e)
		{
			m_groupImageIdx = (PSImages.cImageManager.ImageIndex) (imageCollection1.Images.Count-1);

			// The InitData handler's return code is ignored.
			if (m_onInitData != null) m_onInitData();
			
			if (m_readOnlyMode == eReadOnlyMode.DisableMembership || m_readOnlyMode == eReadOnlyMode.FullDisable || m_readOnlyMode == eReadOnlyMode.DisableMembershipAndRadioGroup)
			{
                // UpdateControls never sets btAdd or btRemove, so these stay disabled; it
                // recomputes cmsMembers from the same mode.
                cmsMembers.Enabled = false;
                btAdd.Enabled = false;
                btRemove.Enabled = false;

				// In read-only modes the first group is selected so its members show. This
				// selection is not inside BeginUpdate, so the group list's change handler can run
				// for it.
				if (lbxGroups.Items.Count > 0)
				{
					lbxGroups.SelectedIndex = 0;					
				}

				if (m_readOnlyMode == eReadOnlyMode.FullDisable)
				{
					miNewGroup.Enabled = miCopyGroup.Enabled = miDeleteGroup.Enabled = miRenameGroup.Enabled = false;
					btNewGroup.Enabled = btDeleteGroup.Enabled = btRenameGroup.Enabled = false;
				}
			}						
		}

		
		/// <summary>
		/// Called through IFixWaitCursor; any exception from setting the cursor is swallowed.
		/// </summary>
		public void FixWaitCursor()
		{
			try
			{
				this.Cursor = Cursors.Default;
			}
			catch
			{
			}
		}
		
		public string Title
		{
			set
			{
				captionBar1.Caption = value;
			}
			get
			{
				return captionBar1.Caption;
			}
		}
		
		public Image CaptionImage
		{
			set
			{
				captionBar1.Image = value;
			}
			get
			{
				return captionBar1.Image;
			}
		}
		
		/// <summary>
		/// A value set before the form loads is replaced in Load by the last image index of
		/// imageCollection1, so set it after Load for it to take effect.
		/// </summary>
		public cImageManager.ImageIndex GroupImageIdx
		{
			set
			{
				m_groupImageIdx = value;
			}
			get
			{
				return m_groupImageIdx;
			}
		}
		
		public string GroupName
		{
			set
			{
				lbGroups.Text = value;
			}
			get
			{
				return lbGroups.Text;
			}
		}
		
		public string ItemsName
		{
			set
			{
				lbItems.Text = value;
			}
			get
			{
				return lbItems.Text;
			}
		}
		
		public bool MembershipChanged
		{
			get
			{
				return m_isModified;
			}
		}
		
		/// <summary>
		/// Setting the index raises the radio group's change handler, which may consult
		/// OnRadioOptionChanged. UpdateControls then recomputes btOK, which needs a selection.
		/// </summary>
		public int SelectedRadioOption
		{
			set
			{
				radioGroup1.SelectedIndex = value;
				
				UpdateControls();
			}
			get
			{
				return radioGroup1.SelectedIndex;
			}
		}

		public bool RadioOptionChanged
		{
			get
			{
				return m_radioOptionChanged;
			}
		}

		/// <summary>
		/// Load applies this mode only once, so set it before the form is shown; UpdateControls
		/// reads it every time it runs.
		/// </summary>
		public eReadOnlyMode ReadOnlyMode
		{
			set
			{
				m_readOnlyMode = value;
			}
			get
			{
				return m_readOnlyMode;
			}
		}
		
		/// <summary>
		/// The help panel appears only in a read-only mode with non-empty text, and only when
		/// UpdateControls next runs.
		/// </summary>
		public string InfoText
		{
			set
			{
				helpPanel1.TextMain = value;
			}
			get
			{
				return helpPanel1.TextMain;
			}
		}
		
		public string RegistryName
		{
			set
			{
				m_registryName = value;
			}
			get
			{
				return m_registryName;
			}
		}
        
        /// <summary>
        /// Assigning first copies every row's CoPatID into MembershipOnLoad and then binds the
        /// grid. Each CoPatID must be a boxed Int64, or the cast throws.
        /// </summary>
        public DataTable tblMembers
        {
			set
            {
				m_tblMembers = value;

				m_membershipOnLoad = new List<Int64>();

				for (int i = 0; i < m_tblMembers.Rows.Count; i++)
				{
					m_membershipOnLoad.Add((Int64)m_tblMembers.Rows[i]["CoPatID"]);
				}

				gridControl1.DataSource = m_tblMembers;
			}

			get
			{
				return m_tblMembers;
			}
		}

		public DevExpress.XtraGrid.Views.Grid.GridView GridView
		{
			get
			{
				return gridView1;
			}
		}

		public DevExpress.XtraGrid.GridControl GridControl
		{
			get
			{
				return gridControl1;
			}
		}

		public List<Int64> MembershipOnLoad
		{
			get
			{
				return m_membershipOnLoad;
			}
		}

		/// <summary>
		/// Handlers return 0 for success; any other value is an error code shown through cErrorRes.
		/// In del_RadioOptionChanged, nonzero accepts the change and 0 reverts it. The return
		/// values of del_InitData and del_CopyGroup are ignored.
		/// </summary>
		public delegate int del_InitData();
		
		public delegate int del_LoadGroupMembership(string GroupName, long GroupID);
		
		public delegate int del_SaveGroupMembership(string GroupName, long GroupID);
		
		public delegate int del_NewGroup(string GroupName, out long GroupID);
		
		public delegate int del_DeleteGroup(string DeletingGroup);
		
		/// <summary>
		/// The first argument receives the group's current display name, not its ID.
		/// </summary>
		public delegate int del_RenameGroup(string Gid, string NewName);
		public delegate int del_CopyGroup(string fromGroup, string toGroup);

		public delegate int del_RadioOptionChanged(int newIdx);
		
		del_InitData m_onInitData;
		
		/// <summary>
		/// Each event here keeps one handler in a field: add replaces whatever was there, and
		/// remove clears it whatever delegate is passed.
		/// </summary>
		public event del_InitData OnInitData
		{
			add
			{
				m_onInitData = value;
			}
			remove
			{
				m_onInitData = null;
			}
		}
		
		del_LoadGroupMembership m_onLoadGroupMembership;
		
		public event del_LoadGroupMembership OnLoadGroupMembership
		{
			add
			{
				m_onLoadGroupMembership = value;
			}
			remove
			{
				m_onLoadGroupMembership = null;
			}
		}
		
		del_SaveGroupMembership m_onSaveGroupMembership;
		
		public event del_SaveGroupMembership OnSaveGroupMembership
		{
			add
			{
				m_onSaveGroupMembership = value;
			}
			remove
			{
				m_onSaveGroupMembership = null;
			}
		}
		
		del_NewGroup m_onNewGroup;
		
		public event del_NewGroup OnNewGroup
		{
			add
			{
				m_onNewGroup = value;
			}
			remove
			{
				m_onNewGroup = null;
			}
		}
		
		del_DeleteGroup m_onDeleteGroup;
		
		public event del_DeleteGroup OnDeleteGroup
		{
			add
			{
				m_onDeleteGroup = value;
			}
			remove
			{
				m_onDeleteGroup = null;
			}
		}
		
		del_RenameGroup m_onRenameGroup;
		
		public event del_RenameGroup OnRenameGroup
		{
			add
			{
				m_onRenameGroup = value;
			}
			remove
			{
				m_onRenameGroup = null;
			}
		}
		
		del_CopyGroup m_onCopyGroup;
		
		public event del_CopyGroup OnCopyGroup
		{
			add
			{
				m_onCopyGroup = value;
			}
			remove
			{
				m_onCopyGroup = null;
			}
		}
		
		del_RadioOptionChanged m_onRadioOptionChanged;
		
		public event del_RadioOptionChanged OnRadioOptionChanged
		{
			add
			{
				m_onRadioOptionChanged = value;
			}
			remove
			{
				m_onRadioOptionChanged = null;
			}
		}
		
		EventHandler m_onOKClicked;
		
		public event EventHandler OnOKClicked
		{
			add
			{
				m_onOKClicked = value;
			}
			remove
			{
				m_onOKClicked = null;
			}
		}
		
		/// <summary>
		/// Replaces all options, and each string serves as both value and caption. Item 0 gates
		/// group editing in UpdateControls; for example, with {"Groups", "None"} the group buttons
		/// depend on "Groups" being enabled.
		/// </summary>
		public void SetupRadioOptions(string[] Options)
		{
			radioGroup1.Properties.Items.Clear();
			
			RadioGroupItem itm;
			System.Collections.Generic.List<RadioGroupItem> itms;
			
			itms = new System.Collections.Generic.List<RadioGroupItem>();
			
			for (int n=0; n<Options.Length; n++)
			{
				itm = new RadioGroupItem();
				itm.Value = Options[n];
				itm.Description = Options[n];
				
				itms.Add(itm);
			}
			
			radioGroup1.Properties.Items.Capacity = Options.Length;
			radioGroup1.Properties.Items.AddRange(itms.ToArray());
			
			UpdateControls();
		}

		/// <summary>
		/// The first change after construction only records the index. Later changes go to
		/// OnRadioOptionChanged. For example, with m_prevIdx 0, clicking option 2 and getting 0
		/// back sets the selection to 0 again inside BeginUpdate, so the revert returns at the
		/// IsUpdating check instead of re-entering.
		/// </summary>
		private void radioGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (IsUpdating == true)
			{
				return;
			}

			if (m_prevIdx == -1)
				m_prevIdx = radioGroup1.SelectedIndex;
			else if (m_prevIdx != radioGroup1.SelectedIndex)
			{
				if (m_prevIdx != -1)
				{
					if (m_onRadioOptionChanged != null)
					{
						if (m_onRadioOptionChanged(radioGroup1.SelectedIndex) != 0)
						{
							m_radioOptionChanged = true;
							m_prevIdx = radioGroup1.SelectedIndex;
							
							UpdateControls();
						}
						else
						{
							BeginUpdate();
							
							radioGroup1.SelectedIndex = m_prevIdx;
							
							EndUpdate();
						}
					}
					else
					{
						m_radioOptionChanged = true;
						m_prevIdx = radioGroup1.SelectedIndex;
						
						UpdateControls();
					}
				}
			}
		}
		
		/// <summary>
		/// Disabling option 0 also disables group editing and, in NotReadOnly mode, makes
		/// PerformSave return without saving.
		/// </summary>
		public void EnableRadioOption(int Idx, bool Enable)
		{
			if (Enable == true)
				radioGroup1.Properties.Items[Idx].Enabled = true;
			else
				radioGroup1.Properties.Items[Idx].Enabled = false;
				
			UpdateControls();
		}

		/// <summary>
		/// These settings last only until the next UpdateControls, such as on resize or at the
		/// outermost EndUpdate, which recomputes them from the mode and option 0.
		/// </summary>
		public void DisableGroupEditing()
		{
			btDeleteGroup.Enabled = false;
			miDeleteGroup.Enabled = false;
			btNewGroup.Enabled = false;
			miNewGroup.Enabled = false;
			btRenameGroup.Enabled = false;
			miRenameGroup.Enabled = false;
		}
		
		/// <summary>
		/// With the designer's sizes, radioGroup1.Bottom 482 and btCloseCancel.Bottom 86 give
		/// groupheight 396. The radio group then moves to Top 96 with Height 376, which ends 10
		/// pixels above its old bottom edge.
		/// </summary>
		public void HideGroups()
		{
			splitContainerControl1.Panel1.Visible = false;
			splitContainerControl1.Panel2.Visible = false;
			
			panel1.Visible = false;
			
			int groupheight = radioGroup1.Bottom-btCloseCancel.Bottom;
			radioGroup1.Top = btCloseCancel.Bottom+10;
			radioGroup1.Height = groupheight-20;
		}
		
		/// <summary>
		/// Setting the radio selection to -1 goes through its change handler, which can consult
		/// OnRadioOptionChanged; the member table is left as it is.
		/// </summary>
		public void ClearGroups()
		{
			radioGroup1.SelectedIndex =-1;
			lbxGroups.Items.Clear();
		}
		
		/// <summary>
		/// The add runs inside BeginUpdate, so any selection change it causes does not load a
		/// group. The ID is stored as a boxed Int64, which the cast in SelectedGroupID requires.
		/// </summary>
		public void AddGroup(Int64 id, string GroupName)
		{
			ImageListBoxItem itm = new ImageListBoxItem();

            itm.Tag = id;
            itm.Description = GroupName;
			itm.ImageIndex = (Int32) GroupImageIdx;
			
			BeginUpdate();
			
			lbxGroups.Items.Add(itm);
			
			EndUpdate();
		}
		
		/// <summary>
		/// Returns an empty string when nothing is selected.
		/// </summary>
		public string SelectedGroupName
		{
			get
			{
				if (lbxGroups.SelectedIndex == -1)
				{
					return "";
				}
				else
				{
					return lbxGroups.Text;
				}
			}
		}
		
		/// <summary>
		/// Setting selects the first item whose Tag equals the ID, inside BeginUpdate, so no
		/// membership is loaded; an unknown ID leaves the selection unchanged. Reading gives -1
		/// when nothing is selected.
		/// </summary>
		public long SelectedGroupID
		{
			set
			{
				for (int n=0; n<lbxGroups.Items.Count; n++)
				{
					if (((Int64)lbxGroups.Items[n].Tag) == value)
					{
						BeginUpdate();
						
						lbxGroups.SelectedIndex = n;
						
						EndUpdate();
						
						break;
					}
				}
			}
			get
			{
				if (lbxGroups.SelectedIndex == -1)
				{
					return -1;
				}
				else
				{
					return ((Int64)lbxGroups.Items[lbxGroups.SelectedIndex].Tag);
				}
			}
		}
		
		/// <summary>
		/// Shared by the New button and its menu item. If no OnNewGroup handler is attached,
		/// nothing happens after OK; if the handler returns a nonzero code, the list is left
		/// unchanged.
		/// </summary>
		private void btNewGroup_Click(object sender, System.EventArgs e)
		{
			ReInputString form;
			long gid;
			int ret;

			form = new ReInputString();
			
			form.GroupDesc = "";
			form.TextLabel = PSRes.MakeString(PSRes.SYS_ENTERGROUPNAME);
			form.Title = PSRes.MakeString(PSRes.GUI_ADDGROUP) ;
			form.GroupHelpText = null;
			
			form.OnValidate+=new ReInputString.del_Validate(ValidateNewGroup);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				if (m_onNewGroup != null)
				{
					// The handler creates the group and returns its ID through gid, which becomes
					// the item's Tag.
					ret = m_onNewGroup(form.ResultString, out gid);
						
					if (ret != 0)
					{						
						MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
						return;
					}
					
					ImageListBoxItem itm = new ImageListBoxItem();

                    itm.Tag = gid;
                    itm.Description = form.ResultString;
					itm.ImageIndex = (Int32) GroupImageIdx;
							
					BeginUpdate();
					
					lbxGroups.Items.Add(itm);
					// This selection happens while IsUpdating is true, so the list handler does
					// not run and the membership is loaded explicitly on the next line.
					lbxGroups.SelectedItem = itm;

					ReloadSelectedGroup();

					MarkAsModified();
						
					EndUpdate();
				}
			}
		}
		
		/// <summary>
		/// The copy target is the selected group. The work runs in OnCopyCompleted while the copy
		/// dialog is still open, and the dialog closes only after the copy handler has been called.
		/// </summary>
		private void miCopyGroup_Click(object sender, System.EventArgs e)
		{
			frmPerMembershipCopyGroup CopyGroupDlg;
			int ret;
			
			CopyGroupDlg = new frmPerMembershipCopyGroup();
			CopyGroupDlg.CopyToGroup = SelectedGroupName;
			CopyGroupDlg.OnCopyCompleted += new EventHandler((object s, EventArgs z)=>
			{
				//get the description and group name

				CopyGroupDlg.GetCopyGroupID(out string sCopyFrom, out long copyFromID);
				// No source was chosen, so return and leave the dialog open.
				if (sCopyFrom == null)
					return;

				string CopyToGroup = SelectedGroupName;

				// When nothing is selected, the first group becomes the target.
				if (lbxGroups.SelectedItem == null)
				{
					if ((SelectedGroupID == -1) && (lbxGroups.Items.Count > 0))
					{
						SelectedGroupID = (Int64)lbxGroups.Items[0].Tag;
					}
				}

				if (lbxGroups.SelectedItem == null)
				{
					//can't do it
					return;
				}

				// Read again after the fallback selection, so the target is the group selected
				// now.
				CopyToGroup = SelectedGroupName;

				if (m_onCopyGroup == null)
					return;

				m_onCopyGroup(sCopyFrom, CopyToGroup);

				//ready to accept new membership
				CopyGroupDlg.Close();

				string GroupName;
				long GroupID;

				GroupName = ((ImageListBoxItem)lbxGroups.SelectedItem).Description;
				GroupID = (Int64)((ImageListBoxItem)lbxGroups.SelectedItem).Tag;

				// This path calls the load handler without a null check, so OnLoadGroupMembership
				// must be attached before copying. Only a 0 result marks the form modified.
				ret = m_onLoadGroupMembership(GroupName, GroupID);

				if (ret == 0)
				{
					MarkAsModified();
				}
			});

			CopyGroupDlg.ShowDialog(this);
		}

		/// <summary>
		/// The comparison ignores case and surrounding spaces; for example, " staff " is rejected
		/// when "Staff" exists. With no groups, every name passes.
		/// </summary>
		private bool ValidateNewGroup(string value)
		{
			ImageListBoxItem itm;
						
			for (int n=0; n<lbxGroups.Items.Count; n++)
			{
				itm = lbxGroups.Items[n];
				
				if (((string)itm.Description).ToUpper().Trim() == value.ToUpper().Trim())
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Shared by the Delete button and its menu item. With no OnDeleteGroup handler, the item
		/// is still removed from the list; a nonzero handler code stops before any change.
		/// </summary>
		private void btDeleteGroup_Click(object sender, System.EventArgs e)
		{
			string GroupName;
			long GroupID;
			int ret;
			string str;
			
			
			// Nothing is done when no group is selected.
			if (lbxGroups.SelectedItem == null)
				return;

			GroupName = ((ImageListBoxItem)lbxGroups.SelectedItem).Description;
			GroupID = (Int64) ((ImageListBoxItem)lbxGroups.SelectedItem).Tag;
			
			str = MsgRes.MakeString(MsgRes.MSG_DELETINGGROUPFROMMEMBERSHIP, GroupName);
			
			if (MessageBox.Show(this, str, PSRes.MakeString(PSRes.HDR_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				if (m_onDeleteGroup != null)
				{
					ret = m_onDeleteGroup(GroupName);
						
					if (ret != 0)
					{						
						MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
						
						return;
					}
				}
				
				BeginUpdate();
				
				lbxGroups.Items.RemoveAt(lbxGroups.SelectedIndex);
				
				// After removal, the first remaining group is selected and loaded, or the member
				// rows are cleared when no group remains.
				if (lbxGroups.Items.Count > 0)
				{
					lbxGroups.SelectedIndex = 0;

					ReloadSelectedGroup();
				}
				else
				{
					ClearItems();
				}

				MarkAsModified();
				
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Keeping the selected group's own name passes, for example renaming "Staff" to "STAFF";
		/// any other name already in the list fails. A group must be selected, because the first
		/// check reads SelectedItem.
		/// </summary>
		private bool ValidateRenameGroup(string value)
		{
			ImageListBoxItem itm;
			
			if (((string)((ImageListBoxItem)lbxGroups.SelectedItem).Description).ToUpper().Trim() == value.ToUpper().Trim())
			{
				return true;
			}
			
			for (int n=0; n<lbxGroups.Items.Count; n++)
			{
				itm = lbxGroups.Items[n];
				
				if (((string)itm.Description).ToUpper().Trim() == value.ToUpper().Trim())
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// The handler receives the old display name, held in Gid, and the new name. On success the
		/// item is removed and a new one with the same Tag is appended, so the renamed group moves
		/// to the end of the list.
		/// </summary>
		private void btRenameGroup_Click(object sender, System.EventArgs e)
		{
			if (m_onRenameGroup != null)
			{
				string Gid;
				ReInputString form;
				
				
				form = new ReInputString();
				
				if (lbxGroups.SelectedItem == null)
					return;

				Gid = ((ImageListBoxItem)lbxGroups.SelectedItem).Description;
				form.GroupDesc = Gid;
				form.TextLabel = "Enter Group Name:";
				form.Title = PSRes.MakeString(PSRes.GUI_RENAMEGROUP) ;
				form.GroupHelpText = null;
				
				form.OnValidate+=new ReInputString.del_Validate(ValidateRenameGroup);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					string newname = form.ResultString;
						
					int ret = m_onRenameGroup(Gid, newname);
						
					if (ret != 0)
					{
						MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
						return;
					}

					ImageListBoxItem itm = new ImageListBoxItem();
							
					itm.Tag = ((ImageListBoxItem)lbxGroups.SelectedItem).Tag;
                    itm.Description = newname;
					itm.ImageIndex = (Int32) GroupImageIdx;
							
					BeginUpdate();
					
					lbxGroups.Items.RemoveAt(lbxGroups.SelectedIndex);
					lbxGroups.Items.Add(itm);
							
					MarkAsModified();
							
					EndUpdate();
				}
			}
		}
		
		/// <summary>
		/// Skips changes made during updates, an empty selection, and changes raised while the
		/// ignore flag is held. The flag is set around ChooseNewGroup so that selection changes it
		/// makes do not recurse.
		/// </summary>
		private void lbxGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (IsUpdating)
				return;
			
			if (lbxGroups.SelectedIndex == -1)
				return;
			
			if (m_ignore_lbxGroups_SelectedIndexChanged)
				return;

            m_ignore_lbxGroups_SelectedIndexChanged = true;
			ChooseNewGroup();
            m_ignore_lbxGroups_SelectedIndexChanged = false;
        }

        public bool IsUpdating
		{
			get
			{
				return m_updateCount != 0;
			}
		}
		
		/// <summary>
		/// Only the outermost call locks the grid. For example, btSave in testing mode raises the
		/// count to 1, miRemoveAll takes it to 2 and back to 1, and btSave's own EndUpdate brings
		/// it to 0, which refreshes controls once.
		/// </summary>
		public void BeginUpdate()
		{
			m_updateCount ++;
			
			if (m_updateCount == 1)
			{
				gridView1.BeginUpdate();
			}
		}
		
		/// <summary>
		/// Every call must pair with a BeginUpdate, and callers that can throw use finally.
		/// UpdateControls runs only once the count reaches 0, because it returns early while
		/// IsUpdating is true, and it runs before the grid is released.
		/// </summary>
		public void EndUpdate()
		{
			m_updateCount --;
						
			if (m_updateCount == 0)
			{
				UpdateControls();

				gridView1.EndUpdate();
			}
		}
		
		/// <summary>
		/// Recomputes enabled states from the read-only mode, option 0 and the radio selection. It
		/// is skipped during updates and runs again at the outermost EndUpdate, on resize, on show
		/// and from several setters.
		/// </summary>
		private void UpdateControls()
		{
			if (IsUpdating)
				return;
			
			// Group editing needs NotReadOnly. The group list stays usable in
			// DisableMembershipAndRadioGroup too, but not in DisableMembership or FullDisable.
			bool CanEditRadioGroup = (m_readOnlyMode == eReadOnlyMode.NotReadOnly);
			bool CanEditGroupMembership = ((m_readOnlyMode == eReadOnlyMode.NotReadOnly) || (m_readOnlyMode == eReadOnlyMode.DisableMembershipAndRadioGroup));
			// Option 0 must exist and be enabled for any group control to be enabled.
			bool GroupsOptionEnabled = (radioGroup1.Properties.Items.Count > 0) && radioGroup1.Properties.Items[0].Enabled;

			miNewGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			miCopyGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			miDeleteGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			miRenameGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;

			cmsMembers.Enabled = (m_readOnlyMode == eReadOnlyMode.NotReadOnly);
			btNewGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			btDeleteGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			btRenameGroup.Enabled = GroupsOptionEnabled && CanEditRadioGroup;
			lbxGroups.Enabled = GroupsOptionEnabled && CanEditGroupMembership;
			// OK needs a radio selection.
			btOK.Enabled = radioGroup1.SelectedIndex != -1;
			cmsMembers.Enabled = (m_readOnlyMode == eReadOnlyMode.NotReadOnly);

			helpPanel1.Visible = (m_readOnlyMode != eReadOnlyMode.NotReadOnly) && (!string.IsNullOrEmpty(helpPanel1.TextMain));

			// Adds one blank option when the form has no options and no init handler. From the
			// constructor this always happens, and GroupsOptionEnabled was already computed as
			// false for that pass.
			if ((radioGroup1.Properties.Items.Count == 0) && (!m_initialized) && (m_onInitData == null))
			{
				m_initialized = true;
				
				radioGroup1.Properties.Items.Add(new RadioGroupItem("", ""));
				radioGroup1.Properties.Items[0].Value = "";
			}
			
			// When m_updating is set, these lines switch every control above off again, after the
			// rules above have been applied.
			miNewGroup.Enabled = miNewGroup.Enabled && (!m_updating);
			miCopyGroup.Enabled = miCopyGroup.Enabled && (!m_updating);
			miDeleteGroup.Enabled = miDeleteGroup.Enabled && (!m_updating);
			miRenameGroup.Enabled = miRenameGroup.Enabled && (!m_updating);

			cmsMembers.Enabled = cmsMembers.Enabled && (!m_updating);
			btNewGroup.Enabled = btNewGroup.Enabled && (!m_updating);
			btDeleteGroup.Enabled = btDeleteGroup.Enabled && (!m_updating);
			btRenameGroup.Enabled = btRenameGroup.Enabled && (!m_updating);
			lbxGroups.Enabled = lbxGroups.Enabled && (!m_updating);
			btOK.Enabled = btOK.Enabled && (!m_updating);
			cmsMembers.Enabled = cmsMembers.Enabled && (!m_updating);

		}
		
		/// <summary>
		/// Removes rows outright rather than rejecting changes; does nothing when no table is
		/// bound.
		/// </summary>
		public void ClearItems()
		{
			if (m_tblMembers != null)
				m_tblMembers.Rows.Clear();
		}

		/// <summary>
		/// Does nothing with no handler or no selection. The loaded group is recorded even when the
		/// handler returns an error.
		/// </summary>
		private void ReloadSelectedGroup()
		{
			ImageListBoxItem itm = (ImageListBoxItem)lbxGroups.SelectedItem;
			if ((m_onLoadGroupMembership == null) || (itm == null))
				return;

			int ret = m_onLoadGroupMembership(itm.Description, (Int64)itm.Tag);
			// The group shown is the one a later change of group saves.
			m_loadedGroupName = itm.Description;
			m_loadedGroupID = (Int64)itm.Tag;

			if (ret != 0)
				MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
		}
		
		/// <summary>
		/// Looks up names for the given CoPatIDs and appends one row per person found; an ID with
		/// no Persons row adds nothing. The caller's list is emptied.
		/// </summary>
		public void AddMembers(List<long> PerIDs)
		{
			DataRow row;
			string sql;
			List<string> lstrCoPatIDs;

			if ((PerIDs == null) || (PerIDs.Count == 0))
				return;

			using (CO_DB.cDBMisc misc = new CO_DB.cDBMisc(App.DB.GetConnectString()))
			{
                lstrCoPatIDs = new List<string>();

				for (int n=0; n<PerIDs.Count; n++)
				{
					lstrCoPatIDs.Add(PerIDs[n].ToString());
				}

				// The IN list holds only long.ToString values; for example, {12, 40} gives "IN
				// (12,40)".
				sql = 
					"SELECT\r\n" +
                    "	Persons.CoPatID,\r\n" +
                    "	Persons.IsPatient,\r\n" +
                    "	ClinicalPatients.LastName,\r\n" +
                    "	ClinicalPatients.FirstName,\r\n" +
                    "	Persons.LastName AS LastName2,\r\n" +
                    "	Persons.FirstName AS FirstName2\r\n" +
					"FROM\r\n" +
					"	Persons\r\n" +
					"	LEFT JOIN ClinicalPatients ON (Persons.CoPatID=ClinicalPatients.CoPatID)\r\n" +
					"WHERE Persons.CoPatID IN (" + string.Join(",", lstrCoPatIDs.ToArray()) + ")\r\n";

				misc.Execute(sql);

				PerIDs.Clear();

				for (int n=0; n<misc.RowCount; n++)
				{
					row = m_tblMembers.NewRow();
					
					row["CoPatID"] = misc.Reader2IntChk(0);
					row["IsPatient"] = misc.ReaderBoolChk(1);

                    // Patients take their names from ClinicalPatients, and everyone else from
                    // Persons.
                    if (misc.ReaderBoolChk(1))
                    {
                        row["LastName"] = misc.ReaderStrChk(2);
                        row["FirstName"] = misc.ReaderStrChk(3);
                    }
                    else
                    {
                        row["LastName"] = misc.ReaderStrChk(4);
                        row["FirstName"] = misc.ReaderStrChk(5);
                    }
										
					// Each row is added inside its own update block, so when the caller holds no
					// update, the grid refreshes once per row.
					BeginUpdate();
					
					try
					{
							m_tblMembers.Rows.Add(row);							
					}
					finally
					{
						EndUpdate();
					}

					misc.ReaderNext();
				}

				// The added rows become Unchanged, so a later RejectChanges keeps them; Undo
				// restores the group by reloading it instead.
				m_tblMembers.AcceptChanges();
			}
		}
		
		/// <summary>
		/// Builds a new list on each read; the list is empty when no table is bound.
		/// </summary>
		public List<Int64> MemberIDs
		{
			get
			{
				List<Int64> lstPerIDs = new List<Int64>();

				if (m_tblMembers == null)
					return lstPerIDs;

				for (int n=0; n<m_tblMembers.Rows.Count; n++)
				{
					lstPerIDs.Add((Int64) m_tblMembers.Rows[n]["CoPatID"]);
				}

				return lstPerIDs;
			}
		}

		/// <summary>
		/// Maps the selected row handles to data rows and reads their CoPatIDs, in the order the
		/// grid returns the handles.
		/// </summary>
		public Int64[] SelectedPerIDs
		{
			get
            {
                int[] rows = gridView1.GetSelectedRows();

				Int64[] perids = new Int64[rows.Length];

                for (int n = 0; n < rows.Length; n++)
                {
				    perids[n] = (Int64) gridView1.GetDataRow(rows[n])["CoPatID"];
				}

				return perids;
			}
		}
		
		/// <summary>
		/// Saves under the selected group's name and ID, and does nothing without a handler or a
		/// selection. m_isModified is cleared only on success, so after a failed save, Close and OK
		/// still treat the form as modified.
		/// </summary>
		private void CheckSave()
		{
			if (m_onSaveGroupMembership == null)
				return;

			string GroupName;
            long GroupID;
			int ret;
			
			
			if (lbxGroups.SelectedItem == null)
				return;
			
			GroupName = ((ImageListBoxItem)lbxGroups.SelectedItem).Description;
			GroupID = (Int64) ((ImageListBoxItem)lbxGroups.SelectedItem).Tag;
			
			ret = m_onSaveGroupMembership(GroupName, GroupID);
				
			if (ret != 0)
			{
				MessageBox.Show(this, cErrorRes.ErrorCodeString(ret));
				return;
			}
			
			m_isModified = false;
		}
		
		/// <summary>
		/// Only in NotReadOnly mode does option 0 gate the save. With no groups nothing is saved.
		/// With no selection the first group is selected, which raises the list handler unless the
		/// ignore flag is set, as FormClosing does.
		/// </summary>
		private void PerformSave()
		{
			if (m_readOnlyMode == eReadOnlyMode.NotReadOnly)
			{
				if ((radioGroup1.Properties.Items.Count == 0) || (radioGroup1.Properties.Items[0].Enabled == false))
					return;
			}
			
			if (lbxGroups.Items.Count == 0)
				return;
				
			if (lbxGroups.SelectedItem == null)
				lbxGroups.SelectedIndex = 0;
			
			CheckSave();
		}
		
		
		private void frmPerMembership_Resize(object sender, System.EventArgs e)
        {
            UpdateControls();
        }

		/// <summary>
		/// With the designer's 596-pixel panel, the splitter goes to 596 / 2 - 25 = 273.
		/// </summary>
		private void frmPerMembership_Shown(object sender, System.EventArgs e)
		{
			splitContainerControl1.SplitterPosition = (panel1.Width / 2) - 25;
			cmsMembers.ResumeLayout();

			UpdateControls();
			return;
		}

		/// <summary>
		/// Set while ChooseNewGroup runs and during FormClosing, so that group-list selection
		/// changes are ignored then.
		/// </summary>
		private bool m_ignore_lbxGroups_SelectedIndexChanged;
		/// <summary>
		/// Last accepted radio index; -1 until the first change is recorded.
		/// </summary>
		private int m_prevIdx;
		/// <summary>
		/// BeginUpdate nesting depth; IsUpdating is true while this is nonzero.
		/// </summary>
		private int m_updateCount;
		/// <summary>
		/// Set when the user answers No at the Close prompt; FormClosing uses it once and resets
		/// it.
		/// </summary>
		private bool m_discardOnClose;

		/// <summary>
		/// Every close passes here, including one from the window's close button. The ignore flag
		/// keeps PerformSave's fallback selection from loading another group, and the draw handler
		/// is detached last.
		/// </summary>
		private void frmPerMembership_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Saving happens on every close, unless the user chose not to save.
			m_ignore_lbxGroups_SelectedIndexChanged = true;
			if (!m_discardOnClose)
				PerformSave();
			m_discardOnClose = false;
			m_ignore_lbxGroups_SelectedIndexChanged = false;

			gridView1.CustomDrawCell -= gridView1_CustomDrawCell;

		}

		private void frmPerMembership_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Cancel keeps the form open because no DialogResult is set. Yes saves now, and No
		/// arranges for the save on close to be skipped. Setting DialogResult then closes a modal
		/// form through FormClosing.
		/// </summary>
		private void btCloseCancel_Click(object sender, System.EventArgs e)
		{
			if (m_isModified)
			{
				DialogResult res = MessageBox.Show(this, MsgRes.MakeString(MsgRes.MSG_SAVEMODIFICATIONS), PSRes.MakeString(PSRes.HDR_CONFIRM), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (res == DialogResult.Cancel)
				{
					return;
				}
				else if (res == DialogResult.Yes)
				{
					PerformSave();
				}
				else
				{
					m_discardOnClose = true;
				}
			}
						
			this.DialogResult = DialogResult.Cancel;
		}

		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if ((e.Column != null) && (e.Column.FieldName == "IsPatient"))
			{
				// True draws "(P)" and false draws "(N)"; Handled stops the grid from drawing the
				// raw value.
				e.Appearance.DrawString(e.Cache, e.CellValue.ToBool() ? "(P)" : "(N)", e.Bounds);
				
				e.Handled = true;
			}
		}

		/// <summary>
		/// Saves first only when the form is modified, then raises OnOKClicked, then closes, which
		/// goes through FormClosing.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			if (m_isModified)
			{
				PerformSave();
			}
			
			if (m_onOKClicked != null)
				m_onOKClicked(this, new EventArgs());
			
			this.Close();
		}

		/// <summary>
		/// The picker shows the current member IDs. After OK the form is marked modified even if
		/// nothing was picked.
		/// </summary>
		private void miAddMembers_Click(object sender, System.EventArgs e)
		{
			if (m_tblMembers == null)
				return;

			frmPerSel PerSelForm;
			PerSelForm = new frmPerSel();

			PerSelForm.ShowSelectedItems((Int64[])MemberIDs.ToArray());
			PerSelForm.AddSelectedPatients_Enabled = true;
			PerSelForm.AddSelectedNonPatients_Enabled = true;
			PerSelForm.Size = new Size(300, 500);
			
			if (PerSelForm.ShowDialog(this) == DialogResult.OK)
			{
				this.AddMembers(PerSelForm.GetSelectedPerIDs());
				MarkAsModified();
			}
		}

		private void miRemoveSelected_Click(object sender, System.EventArgs e)
		{
			// Remove Selected shares the Remove All handler, which removes only the selected rows
			// when called from here.
			miRemoveAll_Click(this, new EventArgs());
		}
		

		private void miRemoveAll_Click(object sender, System.EventArgs e)
		{
			if (m_tblMembers == null)
				return;


			// Remove All first selects every row. Row handles are resolved to data rows before any
			// row is removed, and the grid stays locked for the whole loop.
			if (sender == miRemoveAll)
				gridView1.SelectAll();

			int[] sel = gridView1.GetSelectedRows();
			DataRow[] rows = new DataRow[sel.Length];
			// Handles are view positions that shift when a row is removed, so they are all mapped
			// to DataRows first.
			for (int n=0; n<sel.Length; n++)
				rows[n] = gridView1.GetDataRow(sel[n]);

			BeginUpdate();

			try
			{
				for (int n=0; n<sel.Length; n++)
				{
					m_tblMembers.Rows.Remove(rows[n]);
				}
			}
			finally
			{
				EndUpdate();
			}

			// The form is marked modified even when no rows were selected.
			MarkAsModified();
		}



		/// <summary>
		/// Shared by the Undo button. RejectChanges undoes edits made since the last AcceptChanges;
		/// then the rows are cleared and the group is reloaded through OnLoadGroupMembership inside
		/// an update block.
		/// </summary>
		private void miUndoChanges_Click(object sender, System.EventArgs e)
		{
			m_tblMembers.RejectChanges();

			m_isModified = false;

            ClearItems();

			BeginUpdate();
			
			try
			{
				ReloadSelectedGroup();
			}
			finally
			{
				EndUpdate();
			}

		}

		/// <summary>
		/// Undo is offered only when there are unsaved changes, and Remove Selected only when rows
		/// are selected.
		/// </summary>
		private void cmsMembers_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			miUndoChanges.Enabled = m_isModified;


			int[] sel = gridView1.GetSelectedRows();


			miRemoveSelected.Enabled = sel.Length > 0;
		}

		/// <summary>
		/// In testing mode the table is reverted, the selected rows are removed (the null sender
		/// skips Select All), and the group is reloaded, all under one update.
		/// </summary>
		private void btSave_Click(object sender, System.EventArgs e)
		{
			PerformSave();

			if (App.IsTestingMode)
			{
				BeginUpdate();

				try
				{
					m_tblMembers.RejectChanges();

					miRemoveAll_Click(null, null);

					ReloadSelectedGroup();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Several controls share handlers: the New, Rename and Delete buttons share with their
		/// menu items, Add with Add Members, Remove with Remove Selected, and Undo with Undo
		/// Changes. The Name column is unbound and built from LastName and FirstName.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.btOK = new DevExpress.XtraEditors.SimpleButton();
			this.btCloseCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.lbGroups = new DevExpress.XtraEditors.LabelControl();
			this.lbxGroups = new DevExpress.XtraEditors.ImageListBoxControl();
			this.cmsGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miNewGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.miDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.miRenameGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.btNewGroup = new DevExpress.XtraEditors.SimpleButton();
			this.btRenameGroup = new DevExpress.XtraEditors.SimpleButton();
			this.btDeleteGroup = new DevExpress.XtraEditors.SimpleButton();
			this.lbItems = new DevExpress.XtraEditors.LabelControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.cmsMembers = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miAddMembers = new System.Windows.Forms.ToolStripMenuItem();
			this.miRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.miRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miUndoChanges = new System.Windows.Forms.ToolStripMenuItem();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colPerID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsPatient = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.btAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btRemove = new DevExpress.XtraEditors.SimpleButton();
			this.btUndoChanges = new DevExpress.XtraEditors.SimpleButton();
			this.btSave = new DevExpress.XtraEditors.SimpleButton();
			this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
			this.helpPanel1 = new DraraTix.HelpPanel();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.panel1.SuspendLayout();
			this.cmsGroups.SuspendLayout();
			this.cmsMembers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbxGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// captionBar1
			// 
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Location = new System.Drawing.Point(0, 0);
			this.captionBar1.Name = "captionBar1";
			this.captionBar1.Size = new System.Drawing.Size(620, 50);
			this.captionBar1.TabIndex = 0;
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.Location = new System.Drawing.Point(422, 60);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(90, 26);
			this.btOK.TabIndex = 1;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCloseCancel
			// 
			this.btCloseCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btCloseCancel.Location = new System.Drawing.Point(518, 60);
			this.btCloseCancel.Name = "btCloseCancel";
			this.btCloseCancel.Size = new System.Drawing.Size(90, 26);
			this.btCloseCancel.TabIndex = 2;
			this.btCloseCancel.Text = "Close";
			this.btCloseCancel.Click += new System.EventHandler(this.btCloseCancel_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.splitContainerControl1);
			this.panel1.Location = new System.Drawing.Point(12, 96);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(596, 300);
			this.panel1.TabIndex = 3;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.lbGroups);
			this.splitContainerControl1.Panel1.Controls.Add(this.lbxGroups);
			this.splitContainerControl1.Panel1.Controls.Add(this.btNewGroup);
			this.splitContainerControl1.Panel1.Controls.Add(this.btRenameGroup);
			this.splitContainerControl1.Panel1.Controls.Add(this.btDeleteGroup);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.lbItems);
			this.splitContainerControl1.Panel2.Controls.Add(this.gridControl1);
			this.splitContainerControl1.Panel2.Controls.Add(this.btAdd);
			this.splitContainerControl1.Panel2.Controls.Add(this.btRemove);
			this.splitContainerControl1.Panel2.Controls.Add(this.btUndoChanges);
			this.splitContainerControl1.Panel2.Controls.Add(this.btSave);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(596, 300);
			this.splitContainerControl1.SplitterPosition = 273;
			this.splitContainerControl1.TabIndex = 0;
			// 
			// lbGroups
			// 
			this.lbGroups.Location = new System.Drawing.Point(5, 5);
			this.lbGroups.Name = "lbGroups";
			this.lbGroups.Size = new System.Drawing.Size(40, 13);
			this.lbGroups.TabIndex = 0;
			this.lbGroups.Text = "Groups:";
			// 
			// lbxGroups
			// 
			this.lbxGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbxGroups.ContextMenuStrip = this.cmsGroups;
			this.lbxGroups.ImageList = this.imageCollection1;
			this.lbxGroups.Location = new System.Drawing.Point(5, 24);
			this.lbxGroups.Name = "lbxGroups";
			this.lbxGroups.Size = new System.Drawing.Size(263, 236);
			this.lbxGroups.TabIndex = 1;
			this.lbxGroups.SelectedIndexChanged += new System.EventHandler(this.lbxGroups_SelectedIndexChanged);
			// 
			// cmsGroups
			// 
			this.cmsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miNewGroup,
			this.miCopyGroup,
			this.miDeleteGroup,
			this.miRenameGroup});
			this.cmsGroups.Name = "cmsGroups";
			this.cmsGroups.Size = new System.Drawing.Size(160, 92);
			// 
			// miNewGroup
			// 
			this.miNewGroup.Name = "miNewGroup";
			this.miNewGroup.Size = new System.Drawing.Size(159, 22);
			this.miNewGroup.Text = "New Group...";
			this.miNewGroup.Click += new System.EventHandler(this.btNewGroup_Click);
			// 
			// miCopyGroup
			// 
			this.miCopyGroup.Name = "miCopyGroup";
			this.miCopyGroup.Size = new System.Drawing.Size(159, 22);
			this.miCopyGroup.Text = "Copy Group...";
			this.miCopyGroup.Click += new System.EventHandler(this.miCopyGroup_Click);
			// 
			// miDeleteGroup
			// 
			this.miDeleteGroup.Name = "miDeleteGroup";
			this.miDeleteGroup.Size = new System.Drawing.Size(159, 22);
			this.miDeleteGroup.Text = "Delete Group";
			this.miDeleteGroup.Click += new System.EventHandler(this.btDeleteGroup_Click);
			// 
			// miRenameGroup
			// 
			this.miRenameGroup.Name = "miRenameGroup";
			this.miRenameGroup.Size = new System.Drawing.Size(159, 22);
			this.miRenameGroup.Text = "Rename Group...";
			this.miRenameGroup.Click += new System.EventHandler(this.btRenameGroup_Click);
			// 
			// btNewGroup
			// 
			this.btNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btNewGroup.Location = new System.Drawing.Point(5, 266);
			this.btNewGroup.Name = "btNewGroup";
			this.btNewGroup.Size = new System.Drawing.Size(80, 24);
			this.btNewGroup.TabIndex = 2;
			this.btNewGroup.Text = "New...";
			this.btNewGroup.Click += new System.EventHandler(this.btNewGroup_Click);
			// 
			// btRenameGroup
			// 
			this.btRenameGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btRenameGroup.Location = new System.Drawing.Point(90, 266);
			this.btRenameGroup.Name = "btRenameGroup";
			this.btRenameGroup.Size = new System.Drawing.Size(80, 24);
			this.btRenameGroup.TabIndex = 3;
			this.btRenameGroup.Text = "Rename...";
			this.btRenameGroup.Click += new System.EventHandler(this.btRenameGroup_Click);
			// 
			// btDeleteGroup
			// 
			this.btDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btDeleteGroup.Location = new System.Drawing.Point(175, 266);
			this.btDeleteGroup.Name = "btDeleteGroup";
			this.btDeleteGroup.Size = new System.Drawing.Size(80, 24);
			this.btDeleteGroup.TabIndex = 4;
			this.btDeleteGroup.Text = "Delete";
			this.btDeleteGroup.Click += new System.EventHandler(this.btDeleteGroup_Click);
			// 
			// lbItems
			// 
			this.lbItems.Location = new System.Drawing.Point(5, 5);
			this.lbItems.Name = "lbItems";
			this.lbItems.Size = new System.Drawing.Size(48, 13);
			this.lbItems.TabIndex = 0;
			this.lbItems.Text = "Members:";
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.ContextMenuStrip = this.cmsMembers;
			this.gridControl1.Location = new System.Drawing.Point(5, 24);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(303, 236);
			this.gridControl1.TabIndex = 1;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// cmsMembers
			// 
			this.cmsMembers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miAddMembers,
			this.miRemoveSelected,
			this.toolStripMenuItem1,
			this.miRemoveAll,
			this.miUndoChanges});
			this.cmsMembers.Name = "cmsMembers";
			this.cmsMembers.Size = new System.Drawing.Size(170, 98);
			this.cmsMembers.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMembers_Opening);
			// 
			// miAddMembers
			// 
			this.miAddMembers.Name = "miAddMembers";
			this.miAddMembers.Size = new System.Drawing.Size(169, 22);
			this.miAddMembers.Text = "Add Members...";
			this.miAddMembers.Click += new System.EventHandler(this.miAddMembers_Click);
			// 
			// miRemoveSelected
			// 
			this.miRemoveSelected.Name = "miRemoveSelected";
			this.miRemoveSelected.Size = new System.Drawing.Size(169, 22);
			this.miRemoveSelected.Text = "Remove Selected";
			this.miRemoveSelected.Click += new System.EventHandler(this.miRemoveSelected_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 6);
			// 
			// miRemoveAll
			// 
			this.miRemoveAll.Name = "miRemoveAll";
			this.miRemoveAll.Size = new System.Drawing.Size(169, 22);
			this.miRemoveAll.Text = "Remove All";
			this.miRemoveAll.Click += new System.EventHandler(this.miRemoveAll_Click);
			// 
			// miUndoChanges
			// 
			this.miUndoChanges.Name = "miUndoChanges";
			this.miUndoChanges.Size = new System.Drawing.Size(169, 22);
			this.miUndoChanges.Text = "Undo Changes";
			this.miUndoChanges.Click += new System.EventHandler(this.miUndoChanges_Click);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colPerID,
			this.colIsPatient,
			this.colName});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			// 
			// colPerID
			// 
			this.colPerID.Caption = "ID";
			this.colPerID.FieldName = "CoPatID";
			this.colPerID.Name = "colPerID";
			// 
			// colIsPatient
			// 
			this.colIsPatient.Caption = " ";
			this.colIsPatient.FieldName = "IsPatient";
			this.colIsPatient.Name = "colIsPatient";
			this.colIsPatient.Visible = true;
			this.colIsPatient.VisibleIndex = 0;
			this.colIsPatient.Width = 35;
			// 
			// colName
			// 
			this.colName.Caption = "Name";
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.UnboundExpression = "[LastName] + ', ' + [FirstName]";
			this.colName.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 250;
			// 
			// btAdd
			// 
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btAdd.Location = new System.Drawing.Point(5, 266);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(70, 24);
			this.btAdd.TabIndex = 2;
			this.btAdd.Text = "Add...";
			this.btAdd.Click += new System.EventHandler(this.miAddMembers_Click);
			// 
			// btRemove
			// 
			this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btRemove.Location = new System.Drawing.Point(80, 266);
			this.btRemove.Name = "btRemove";
			this.btRemove.Size = new System.Drawing.Size(70, 24);
			this.btRemove.TabIndex = 3;
			this.btRemove.Text = "Remove";
			this.btRemove.Click += new System.EventHandler(this.miRemoveSelected_Click);
			// 
			// btUndoChanges
			// 
			this.btUndoChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btUndoChanges.Location = new System.Drawing.Point(155, 266);
			this.btUndoChanges.Name = "btUndoChanges";
			this.btUndoChanges.Size = new System.Drawing.Size(70, 24);
			this.btUndoChanges.TabIndex = 4;
			this.btUndoChanges.Text = "Undo";
			this.btUndoChanges.Click += new System.EventHandler(this.miUndoChanges_Click);
			// 
			// btSave
			// 
			this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btSave.Location = new System.Drawing.Point(230, 266);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(70, 24);
			this.btSave.TabIndex = 5;
			this.btSave.Text = "Save";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// radioGroup1
			// 
			this.radioGroup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.radioGroup1.Location = new System.Drawing.Point(12, 402);
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Size = new System.Drawing.Size(596, 80);
			this.radioGroup1.TabIndex = 4;
			this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
			// 
			// helpPanel1
			// 
			this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.helpPanel1.Location = new System.Drawing.Point(0, 490);
			this.helpPanel1.Name = "helpPanel1";
			this.helpPanel1.Size = new System.Drawing.Size(620, 40);
			this.helpPanel1.TabIndex = 5;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "ID";
			// 
			// frmPerMembership
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCloseCancel;
			this.ClientSize = new System.Drawing.Size(620, 530);
			this.Controls.Add(this.radioGroup1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btCloseCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.helpPanel1);
			this.Controls.Add(this.captionBar1);
			this.MinimizeBox = false;
			this.Name = "frmPerMembership";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Membership";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPerMembership_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPerMembership_FormClosed);
			this.Load += new System.EventHandler(this.frmPerMembership_Load);
			this.Shown += new System.EventHandler(this.frmPerMembership_Shown);
			this.Resize += new System.EventHandler(this.frmPerMembership_Resize);
			this.panel1.ResumeLayout(false);
			this.cmsGroups.ResumeLayout(false);
			this.cmsMembers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lbxGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Declares a DevExpress dialog whose public surface offers title and caption settings, labels for
 * groups, members and non-members, a radio option group, a group list with new, delete and rename
 * commands, member lists keyed by long IDs, and seven events typed by the del_ delegates plus
 * EventHandler. Its controls live in fields: three image list boxes, a radio group, buttons,
 * labels, a context menu and a split container. The constructor attaches the form's Load,
 * FormClosed, Resize and Shown handlers and seeds its flags and sentinel values before it calls
 * InitializeComponent. Dispose releases the components container before the base form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PSImages;

namespace ClinicOffice
{
	public partial class frmMembership_OLD : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Read-only levels in declared order, so their values run from 0 to 3. The constructor
		/// never sets m_readOnlyMode, so it starts as NotReadOnly, the 0 member.
		/// </summary>
		public enum eReadOnlyMode
		{
			NotReadOnly,
			DisableMembership,
			DisableMembershipAndRadioGroup,
			FullDisable
		}

		/// <summary>
		/// Cleared explicitly in the constructor along with the two change flags below, which
		/// matches the bool default of false.
		/// </summary>
		private bool m_initialized;
		private bool m_membershipChanged;
		private bool m_radioOptionChanged;
		/// <summary>
		/// Backs the ReadOnlyMode getter and is left at its default, NotReadOnly, when the form is
		/// built.
		/// </summary>
		private frmMembership_OLD.eReadOnlyMode m_readOnlyMode;
		/// <summary>
		/// Handler fields typed by the del_ delegates; each matches, by type and name, one of the
		/// public events declared further down with explicit accessors.
		/// </summary>
		private frmMembership_OLD.del_LoadGroupMembership m_onLoadGroupMembership;
		private frmMembership_OLD.del_SaveGroupMembership m_onSaveGroupMembership;
		private frmMembership_OLD.del_NewGroup m_onNewGroup;
		private frmMembership_OLD.del_DeleteGroup m_onDeleteGroup;
		private frmMembership_OLD.del_RenameGroup m_onRenameGroup;
		private frmMembership_OLD.del_RadioOptionChanged m_onRadioOptionChanged;
		/// <summary>
		/// A plain EventHandler field that pairs by name with the OnOKClicked event.
		/// </summary>
		private EventHandler m_onOKClicked;
		/// <summary>
		/// Seeded in the constructor with int.MinValue, a value no list box index can equal, so it
		/// cannot be mistaken for a real previous selection.
		/// </summary>
		private int m_prevIdx;
		private bool m_ignore_lbxGroups_SelectedIndexChanged;
		/// <summary>
		/// Reset to 0 in the constructor, the same value an int field already starts with.
		/// </summary>
		private int m_updateCount;
		/// <summary>
		/// The constructor seeds pt1 with int.MinValue on both axes, a value far outside any
		/// control's coordinates. It does not touch pt2, which keeps Point's default of (0, 0).
		/// </summary>
		private System.Drawing.Point pt1;
		private System.Drawing.Point pt2;
		/// <summary>
		/// Designer-style container. Dispose releases it and everything registered in it, but only
		/// when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Control fields. All are private except radioGroup1 and btOK, which are public so that
		/// code outside the form can reach them directly.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DraraTix.CaptionBar captionBar1;
		private DevExpress.XtraEditors.LabelControl lbNonMembers;
		private DevExpress.XtraEditors.LabelControl lbMembers;
		private DevExpress.XtraEditors.SimpleButton btAdd;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.SimpleButton btRemoveAll;
		private DevExpress.XtraEditors.SimpleButton btAddAll;
		private DevExpress.XtraEditors.SimpleButton btRemove;
		private DevExpress.XtraEditors.ImageListBoxControl lbxGroups;
		private DevExpress.XtraEditors.LabelControl lbGroups;
		private DevExpress.XtraEditors.ImageListBoxControl lbx2;
		private DevExpress.XtraEditors.ImageListBoxControl lbx1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevExpress.XtraEditors.SimpleButton btRenameGroup;
		private DevExpress.XtraEditors.SimpleButton btDeleteGroup;
		private DevExpress.XtraEditors.SimpleButton btNewGroup;
		private System.Windows.Forms.ContextMenuStrip cmsGroups;
		private System.Windows.Forms.ToolStripMenuItem miNewGroup;
		private System.Windows.Forms.ToolStripMenuItem miDeleteGroup;
		private System.Windows.Forms.ToolStripMenuItem miRenameGroup;
		private DraraTix.DXHelpPanel helpPanel1;
		private System.Windows.Forms.ImageList imageList1;
		public DevExpress.XtraEditors.RadioGroup radioGroup1;
		public DevExpress.XtraEditors.SimpleButton btOK;
		private DraraTix.HyperlinkLabel lbSwitch;

		/// <summary>
		/// Handlers are attached and every flag, counter and sentinel is seeded before
		/// InitializeComponent runs. Anything raised during control setup, such as a Resize,
		/// therefore finds them already in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmMembership_OLD()
		{
			base.Load += this.frmMembership_Load;
			base.FormClosed += this.frmMembership_FormClosed;
			base.Resize += this.frmMembership_Resize;
			base.Shown += this.frmMembership_Shown;
			this.m_initialized = false;
			this.m_radioOptionChanged = false;
			this.m_membershipChanged = false;
			this.m_updateCount = 0;
			// -2147483648 is int.MinValue.
			this.m_prevIdx = -2147483648;
			this.m_ignore_lbxGroups_SelectedIndexChanged = false;
			this.pt1 = new Point(-2147483648, -2147483648);
			this.InitializeComponent();
		}

		/// <summary>
		/// Attached to Load in the constructor, as are the FormClosed, Resize and Shown handlers
		/// further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMembership_Load(object sender, EventArgs e)
		{
		}

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public Image CaptionImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string MembersName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string NonMembersName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Read-only from outside; the matching m_membershipChanged flag starts false in the
		/// constructor.
		/// </summary>
		public bool MembershipChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public int SelectedRadioOption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool RadioOptionChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The getter hands back m_readOnlyMode unchanged, which is NotReadOnly until the field is
		/// assigned.
		/// </summary>
		public frmMembership_OLD.eReadOnlyMode ReadOnlyMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_readOnlyMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string InfoText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string SwitchLink
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Declared with explicit add and remove accessors, so the compiler makes no hidden
		/// delegate field, and adding or removing a handler runs exactly these accessor bodies. The
		/// same holds for the six events below.
		/// </summary>
		public event frmMembership_OLD.del_LoadGroupMembership OnLoadGroupMembership
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event frmMembership_OLD.del_SaveGroupMembership OnSaveGroupMembership
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event frmMembership_OLD.del_NewGroup OnNewGroup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event frmMembership_OLD.del_DeleteGroup OnDeleteGroup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event frmMembership_OLD.del_RenameGroup OnRenameGroup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public event frmMembership_OLD.del_RadioOptionChanged OnRadioOptionChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		/// <summary>
		/// Uses the plain EventHandler signature rather than a del_ delegate, to match
		/// m_onOKClicked.
		/// </summary>
		public event EventHandler OnOKClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		/// <summary>
		/// Takes the option captions as a string array, while EnableRadioOption and
		/// SelectedRadioOption refer to options by int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupRadioOptions(string[] Options)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnableRadioOption(int Idx, bool Enable)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DisableGroupEditing()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideGroups()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearGroups()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddGroup(long id, string GroupName, cImageManager.ImageIndex ImgIdx)
		{
		}

		public string SelectedGroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// IDs are long here, as they are in AddGroup, AddItem, MemberIDs and NonMemberIDs, so
		/// group and item IDs share one type across the form's API.
		/// </summary>
		public long SelectedGroupID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0L;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btNewGroup_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidateNewGroup(string value)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btDeleteGroup_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidateRenameGroup(string value)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btRenameGroup_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbxGroups_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		public bool IsUpdating
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginUpdate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndUpdate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControls()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearItems()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddItem(long ID, string Name, cImageManager.ImageIndex ImgIdx, bool IsMember)
		{
		}

		public ImageListBoxControl MemberListBox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public List<long> MemberIDs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public ImageListBoxControl NonMemberListBox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public List<long> NonMemberIDs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btAddAll_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddAll()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btRemoveAll_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveAll()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx1_DoubleClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btAdd_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddSelected()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx2_DoubleClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btRemove_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveSelected()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx1_MouseDown(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx1_MouseMove(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx1_DragOver(object sender, DragEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx1_DragDrop(object sender, DragEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx2_MouseDown(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx2_MouseMove(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx2_DragOver(object sender, DragEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbx2_DragDrop(object sender, DragEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CanDragDrop(ImageListBoxControl lbxTarget, DragEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// Takes the items as a non-generic IEnumerable, so any collection can be passed, including
		/// a list box's selected items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveItems(IEnumerable ItemsToMove, ImageListBoxControl lbxSource, ImageListBoxControl lbxTarget)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessDragDrop(ImageListBoxControl lbxSource, ImageListBoxControl lbxTarget)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMembership_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void splitContainerControl1_Panel2_Resize(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMembership_Resize(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMembership_Shown(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btCancel_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btOK_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView2_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbSwitch_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Standard dispose pattern. With disposing true, from an explicit Dispose, it disposes the
		/// components container and what it holds; from a finalizer, disposing is false and managed
		/// objects are left alone. base.Dispose sits in finally so the form's own cleanup still
		/// runs if disposing the container throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			try
			{
				// components can be null when the form has no component that needs the container,
				// hence the check before disposing it.
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Runs once, last in the constructor, after the handlers are attached and the state fields
		/// are seeded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}

/*
 * Keeps the Zoom accounts stored in the database in step with Zoom and shows them in a tree, with
 * accounts as top-level nodes and their users as children. Each node's Tag holds its cZoomAccount
 * or cZoomUser, and the drawing code, the button states and the handlers cast on that. On Shown
 * the tree is loaded, every account's users are reconciled from Zoom into the database, and the
 * tree is rebuilt with each account's message restored. Messages live in m_accountMsgs, shown in
 * col_msg and in tool tips. The buttons add, remove or refresh accounts, and the lookup edit
 * assigns and saves a staff member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenleVo;
using ZenleVo.Zoom;
using PSZoom;
using DevExpress.XtraEditors;
namespace ClinicOffice
{
	public partial class frmZoomAccounts : DevExpress.XtraEditors.XtraForm
	{
		#region ======= Internal Data =======
		/// <summary>
		/// Keys are node ids, which belong to one build of the tree. Shown carries messages across
		/// a rebuild by mapping them to account ids first.
		/// </summary>
		private Dictionary<long, string> m_accountMsgs;
		/// <summary>
		/// Staff value captured before an edit, so that it can be restored.
		/// </summary>
		private object m_oldStaffID;
		/// <summary>
		/// Re-entry flag checked by treeList1_CellValueChanged.
		/// </summary>
		private bool m_in_treeList1_CellValueChanged;
		#endregion ======= Internal Data =======

		#region ======= Constructors =======
		public frmZoomAccounts()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The state is reset here, before any load, so each showing starts with no messages.
		/// </summary>
		private void frmZoomAccounts_Shown(object sender, EventArgs e)
		{
			m_accountMsgs = new Dictionary<long, string>();
			m_oldStaffID = null;
			m_in_treeList1_CellValueChanged = false;

			LoadUIFromDB();
			SyncDBAccountsFromZoom();
			// The tree is rebuilt so the synced users show, and each account's message is put back.
			Dictionary<long?, string> Msgs = treeList1.Nodes.Where(n => m_accountMsgs.ContainsKey(n.Id)).ToDictionary(n => ((cZoomAccount)n.Tag).ZOOMACC_ID, n => m_accountMsgs[n.Id]);
			m_accountMsgs.Clear();
			LoadUIFromDB();
			foreach (TreeListNode node in treeList1.Nodes)
				if (Msgs.TryGetValue(((cZoomAccount)node.Tag).ZOOMACC_ID, out string Msg)) SetMsg((cZoomAccount)node.Tag, Msg);
		}
		private void frmZoomAccounts_FormClosing(object sender, FormClosingEventArgs e)
		{

		}
		#endregion ======= Constructors =======

		#region ======= Dialog UI <--> DB Layer =======
		/// <summary>
		/// Rebuilds the whole tree from the database: it clears the nodes, refreshes the staff
		/// lookup source and the hyperlink links, and appends accounts ordered by acctName, each
		/// followed by its users.
		/// </summary>
		private void LoadUIFromDB()
		{
			treeList1.ClearNodes();
			// The SQL text returned through the out parameter is not used.
			repositoryItemLookUpEdit1.DataSource = cZoomUser.CreateZoomUserDataTable(out string SQL, true);

			repositoryItemHypertextLabel1.Links.Clear();
			ICollection<cZoomAccount> Accs = cZoomAccount.cZoomAccount_StaticMethods.ReadMany(cDBConn.DB(), BO.BOP(BOPList.eOP.eOrderBy, BO.colOrderBy_Ascend("acctName")));
			foreach (cZoomAccount Acc in Accs)
			{
				TreeListNode node = treeList1.AppendNode(new object[] { Acc.ZOOMACC_ID });
				node.Tag = Acc;

				Acc.CopyToUI(node);

				// The loop runs once: it breaks after adding the users, or it throws.
				for (; ; )
				{
					// The Zoom task returned through the out parameter is ignored here, and only
					// the database users are shown.
					ICollection<cZoomUser> Zoomusers = cZoomAccount.cZoomAccount_StaticMethods.ReadZoomusersForAcc(cDBConn.DB(), Acc.ZOOMACC_ID.Value, out Task<PSZoom.cZoomAPI.GetUsersResponse> ZoomTask);
					if (Zoomusers != null)
					{
						foreach (cZoomUser zoomuser in Zoomusers)
						{
							TreeListNode ChildNode = node.AppendNode(new object[] { zoomuser.ZOOMUSER_ID });
							ChildNode.Tag = zoomuser;
							zoomuser.CopyToUI(ChildNode);
							// An ImageIndex of -1 shows no image on user nodes.
							ChildNode.ImageIndex = -1;
						}

						break;
					}
					else
					{
						// A null user list aborts the whole load, leaving the tree partly filled.
						throw new Exception("How do we handle request error?");
					}
				}
			}
		}
		/// <summary>
		/// Walks the top-level nodes only. A null result from GetUsers means success, with res
		/// filled; any other result puts "Bad Zoom connection" on that account.
		/// </summary>
		private void SyncDBAccountsFromZoom()
		{
			// For each account
			foreach (TreeListNode AccNode in treeList1.Nodes)
			{
				cZoomAccount Acc = (cZoomAccount)AccNode.Tag;

				// Get zoom users for this account
				PSZoom.cZoomAPI.GetUsersResponse res;
				// 2022_07_28 v5.234 Use ZenleVo Zoom cZoomAccount
				if (Acc.GetUsers(out string unused_ResponseJSON, out res) == null)
				{
					// Sync all users for this account, adding and removing users as needed to accommodate changes
					if (!SyncAccountUsersFromZoom(Acc.ZOOMACC_ID.Value, res))
					{
						// Account authentication has expired
						Acc.METADATA = null;
						Acc.Save();
						continue;
					}
				}
				else SetMsg(Acc, "Bad Zoom connection");
			}
		}
		/// <summary>
		/// Reconciles one account by ZOOMUSER_ID. With database users {a, b} and Zoom users {b, c},
		/// b is updated, c is created and a is deleted. The method returns true whenever it
		/// completes.
		/// </summary>
		private bool SyncAccountUsersFromZoom(long zoomacc_id, PSZoom.cZoomAPI.GetUsersResponse res)
		{
			// Load all zoom users from DB attached to zoomacc_id
			ICollection<cZoomUser> DBUsers = cZoomAccount.cZoomAccount_StaticMethods.ReadZoomusersForAcc(cDBConn.DB(), zoomacc_id, out _);

			// For each user from zoom that exists on DB
			foreach (cZoomAPI.User users in res.users)
			{
				cZoomUser User = DBUsers.FirstOrDefault(x => x.ZOOMUSER_ID == users.id);
				if (User != null)
				{
					// Update user from Zoom
					User.CopyFromZoomUsers(users, null);
					User.Save();
					// Removing matched users leaves only those missing from Zoom for the delete
					// loop below.
					DBUsers.Remove(User);		// So we don't delete this one later
				}
				else
				{
					// Create DB user from Zoom
					User = new cZoomUser(zoomacc_id);
					// A new user's id comes from the return value of CopyFromZoomUsers.
					User.ZOOMUSER_ID = User.CopyFromZoomUsers(users, null);
					User.Save();
				}
			}
			// Delete users from DB that aren't in Zoom
			foreach (cZoomUser ZoomUser in DBUsers)
			{
				ZoomUser.Delete(Guid.Empty);
			}

			return true;
		}

		/// <summary>
		/// Finds or creates one account per Zoom user by zoomuserid and saves it. Added is reset on
		/// each iteration, so it reflects only the last user: [existing, new] gives true, and [new,
		/// existing] gives false.
		/// </summary>
		private void AddOrUpdateAccountFromZoomResponse(PSZoom.cZoomAPI.GetUsersResponse res, string AccessToken, out bool Added)
		{
			Added = false;
			foreach (cZoomAPI.User u in res.users)
			{
				Added = false;

				cZoomAccount Acc = cZoomAccount.ReadOneOrNull(cDBConn.DB(), BO.BO(BO.eBOP.AndUpdateWhere, BO.colUpdateWhereEq("zoomuserid", u.id)));
				if (Acc == null)
				{
					Added = true;

					Acc = new cZoomAccount()
					{
					};
					Acc.RandomizePublic();
				}
				u.CopyToZoomAccount(Acc);

				Acc.Save();
			}
		}
		/// <summary>Shows the message on the account's node and in its tool tip.</summary>
		private void SetMsg(cZoomAccount Acc, string Msg)
		{
			// Matches by reference against Tag, so Acc must be the same instance that was placed
			// in the tree; an account read again from the database finds no node and is ignored.
			TreeListNode node = treeList1.Nodes.FirstOrDefault(n => n.Tag == Acc);
			if (node == null) return;
			m_accountMsgs[node.Id] = Msg;
			node.SetValue(col_msg, Msg);
		}
		#endregion ======= Dialog UI <--> DB Layer =======

		#region ======= UI Event Handling =======
		/// <summary>
		/// Saved before the node is added, so ZOOMACC_ID exists as the node's value. With Staff_id
		/// null, a refresh reports "Setup not complete".
		/// </summary>
		private void btAddAccount_Click(object sender, EventArgs e)
		{
			cZoomAccount Acc = new cZoomAccount()
			{
				Staff_id = null
			};
			Acc.RandomizePublic();
			Acc.Save();
			TreeListNode node = treeList1.AppendNode(new object[] { Acc.ZOOMACC_ID });
			Acc.CopyToUI(node);
			node.Tag = Acc;
		}
		/// <summary>
		/// Expects the focused node to be an account; UpdateButtonStates disables this button for
		/// user nodes and when no node is focused. The database record is deleted before the node.
		/// </summary>
		private void btRemoveAccount_Click(object sender, EventArgs e)
		{
			TreeListNode node = treeList1.FocusedNode;
			cZoomAccount Acc = (cZoomAccount)node.Tag;
			Acc.Delete(Guid.Empty);
			treeList1.DeleteNode(node);
		}
		/// <summary>
		/// Needs a staff member on the account. On success the users are reconciled and the tree is
		/// rebuilt.
		/// </summary>
		private void btRefreshAccount_Click(object sender, EventArgs e)
		{
			TreeListNode node = treeList1.FocusedNode;
			cZoomAccount Acc = (cZoomAccount)node.Tag;
			if (Acc.Staff_id != null)
			{
				// 2022_07_28 v5.234 Use ZenleVo Zoom cZoomAccount
				if (Acc.GetUsers(out _, out PSZoom.cZoomAPI.GetUsersResponse res) == null)
				{
					SyncAccountUsersFromZoom(Acc.ZOOMACC_ID.Value, res);
					this.LoadUIFromDB();
				}
				else SetMsg(Acc, "Bad account credentials");
			}
			else SetMsg(Acc, "Setup not complete");
		}
		private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			UpdateButtonStates();
		}
		/// <summary>
		/// Both buttons need a focused account node, and any other kind of Tag throws.
		/// </summary>
		private void UpdateButtonStates()
		{
			TreeListNode node = treeList1.FocusedNode;
			btRemoveAccount.Enabled = (node != null);
			btRefreshAccount.Enabled = (node != null);
			if (node != null)
			{
				object o = node.Tag;
				if (o is cZoomAccount Acc)
				{
					// Zoom Account
					btRemoveAccount.Enabled = true;
					btRefreshAccount.Enabled = true;
				}
				else if (o is cZoomUser ZoomUser)
				{
					// Zoom User
					btRemoveAccount.Enabled = false;
					btRefreshAccount.Enabled = false;
				}
				else throw new Exception("Unexpected Tag");
			}
		}
		/// <summary>
		/// In the status column, user statuses draw in italic, with "inactive" in red and "pending"
		/// in magenta, compared case-insensitively; other nodes with ImageIndex 2 draw in bold. In
		/// the name column, accounts draw in bold, and users typed "admin" or "owner" (exact match)
		/// draw in red bold, while other users get image 1. Any other Tag throws.
		/// </summary>
		private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			if (e.Column == col_status)
			{
				e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;

				cZoomUser ZoomUser = e.Node.Tag as cZoomUser;

				if (ZoomUser != null)
				{
					string status = (string)e.CellValue;
					e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Italic);
					if (status.csEqualsI("inactive")) e.Appearance.ForeColor = System.Drawing.Color.Red;
					else if (status.csEqualsI("pending")) e.Appearance.ForeColor = System.Drawing.Color.Magenta;
				}
				else if (e.Node.ImageIndex == 2) e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
			}
			if (e.Column == col_name)
			{
				cZoomAccount Acc = e.Node.Tag as cZoomAccount;
				if (Acc != null)
				{
					// cZoomAccount
					e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
				}
				else
				{
					cZoomUser ZoomUser = e.Node.Tag as cZoomUser;
					if (ZoomUser != null)
					{
						// cZoomUser
						string LicenseType = (string)e.Node.GetValue(col_type);
						switch (LicenseType)
						{
							case "admin":
							case "owner":
								e.Appearance.ForeColor = System.Drawing.Color.Red;
								e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
								break;
							default:
								e.Appearance.ImageIndex = 1;
								break;
						}
					}
					else throw new Exception("Unexpected node.Tag");
				}
			}
		}
		/// <summary>
		/// Ignored while the popup is open, so only a committed pick saves. Assumes the focused
		/// node is an account, since the cast throws on a user node, and rebuilds the tree after
		/// saving.
		/// </summary>
		private void repositoryItemLookUpEdit1_EditValueChanged(object sender, EventArgs e)
		{
			TreeListNode node = treeList1.FocusedNode;
			cZoomAccount Acc = (cZoomAccount)node.Tag;

			LookUpEdit luedit = (LookUpEdit)sender;
			if (!luedit.IsPopupOpen)
			{
				m_oldStaffID = node.GetValue(col_staff_id);
				object newValue = luedit.EditValue;
				node.SetValue(col_staff_id, newValue);
				Acc.Staff_id = (long?)newValue;
				Acc.Save();

				this.LoadUIFromDB();
			}
		}
		/// <summary>
		/// Captures the staff value before the change is applied.
		/// </summary>
		private void treeList1_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column == col_staff_id)
			{
				// Save in case we need to revert
				m_oldStaffID = e.Node.GetValue(col_staff_id);
			}
		}
		private void treeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (m_in_treeList1_CellValueChanged) return;

			using (cRecursionGuard Recursion = new cRecursionGuard(ref m_in_treeList1_CellValueChanged))
			{

			}
		}
		/// <summary>
		/// Shows a tip only over a cell whose node has a stored message, keyed by an anonymous
		/// object of node Id and Tag. Setting e.Info to null shows no tip.
		/// </summary>
		private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			Control control = (Control)e.SelectedControl;
			if (control is TreeList tl)
			{
				ToolTipControlInfo info = null;

				TreeListHitInfo hitInfo = tl.CalcHitInfo(control.PointToClient(System.Windows.Forms.Cursor.Position));
				if ((hitInfo.HitInfoType == HitInfoType.Cell) && m_accountMsgs.TryGetValue(hitInfo.Node.Id, out string msg))
				{
					info = new ToolTipControlInfo(new { hitInfo.Node.Id, hitInfo.Node.Tag }, msg, IZalvaDor.It.ShowToolTipTitles);
					info.ToolTipType = ToolTipType.SuperTip;
				}
				e.Info = info;
			}
		}
		#endregion ======= UI Event Handling =======

		#region ======= Cleanup =======
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion ======= Cleanup =======

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btClose;
		private DraraTix.CaptionBar captionBar1;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_name;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_zoomacc_id;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_email;
		private DraraTix.HelpPanel HelpPanel1;
		private DevExpress.XtraEditors.SimpleButton btRemoveAccount;
		private DevExpress.XtraEditors.SimpleButton btRefreshAccount;
		private DevExpress.XtraEditors.SimpleButton btAddAccount;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_staff_id;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_zoomuser_id;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_status;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel repositoryItemHypertextLabel1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_msg;
		private DevExpress.Utils.ToolTipController toolTipController1;
	}
}

/*
 * Provides a popup lookup of abbreviations or contraindications that inserts the chosen entry's
 * expanded text into a target memo edit. RefreshData loads the list for the current AbbrType from
 * a web service into m_tbl. ApplySearchFilter rebuilds the tree from that table whenever the
 * search text changes, driven by m_searchTimer so filtering waits for a pause in typing. OK,
 * Ctrl+Enter or a double-click runs InsertTextIntoTarget, which adjusts contraindication text and
 * closes the hosting popup. The caller sets TargetMemoEdit and InitialSearch before loading,
 * because RefreshData reads InitialSearch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ServiceModel;

using MsgBox = DevExpress.XtraEditors.XtraMessageBox;
using MsgBoxIcon = System.Windows.Forms.MessageBoxIcon;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using PSPopupControl;
using PSCommon;

using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
	/// <summary>
	/// Chooses which list RefreshData fetches. The preference UI.ShortCutLastAct is read as this
	/// enum's integer value.
	/// </summary>
	public enum eAbbrType 
	{
		Abbr,
		Contraindications
	}

	public partial class ucAbbrLookup : DevExpress.XtraEditors.XtraUserControl, IPopupContent
	{
        /// <summary>
        /// Full unfiltered result of the last load. ApplySearchFilter always rebuilds the tree from
        /// this table, not from the nodes shown, so clearing the search brings every row back.
        /// </summary>
        private DataTable m_tbl;
        /// <summary>
        /// Restarted on each typed key so the filter runs once typing pauses. RefreshData and
        /// ApplySearchFilter switch it off so that a pending tick does not filter again.
        /// </summary>
        private Timer m_searchTimer;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private TreeListColumn col_name;
        private TreeListColumn col_expanded;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ButtonEdit edSearch;
        private DevExpress.XtraEditors.SimpleButton btExpand;
        private DevExpress.XtraEditors.SimpleButton btCollapse;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.PanelControl pnlBackground;
        private DraraTix.HyperlinkLabel lbEditAbbreviations;

#region Properties
        private DevExpress.XtraEditors.MemoEdit m_targetMemoEdit;
        private string m_initialSearch;

        /// <summary>
		/// Represents the data shown in the Controls Quick Find textbox, inserted into a target
		/// memo edit control by calling OK.
		/// </summary>
		public string SelExpandedText 
		{ 
			get 
			{
                // Reads the Expanded column of the first selected node. InsertTextIntoTarget
                // checks for exactly one selection before calling this.
                TreeListNode node = treeList1.Selection[0];

                return node != null ? (string) node.GetValue(col_expanded) : null;
			}
		}

		/// <summary>
		/// Represents the memo edit control that is the target for text insertion. Populated to
		/// memo edit control selected when the lookup control is called.
		/// </summary>
		public DevExpress.XtraEditors.MemoEdit TargetMemoEdit 
		{
			get { return m_targetMemoEdit; }
			set { m_targetMemoEdit = value; }
		}

		/// <summary>
		/// Represents the initial search for the Controls Quick Find control. This is set
		/// by the calling program to reflect what the user may have already typed in the
		/// target edit control when the user pressed Ctrl+Q.
		/// </summary>
        public string InitialSearch
        {
            get { return m_initialSearch; }
            set { m_initialSearch = value; }
        }

        /// <summary>
        /// Starts from the stored preference and falls back to Abbr when it is missing. Assigning
        /// the property reloads the data straight away.
        /// </summary>
        eAbbrType m_abbrType = (eAbbrType)DOC.pref.Default.Int("UI.ShortCutLastAct", (int)eAbbrType.Abbr);
        /// <summary>
		/// Abbr or contraindications
		/// </summary>
		public eAbbrType AbbrType
		{
			get { return m_abbrType; }
			set { m_abbrType = value; RefreshData(); }
		}
		#endregion

		#region Initialisation
		public ucAbbrLookup()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Required by IPopupContent and do nothing here. Loading happens through RefreshData
        /// instead.
        /// </summary>
        public void OnPopupShown() { }
        public void OnPopupClosed() { }

		 protected override void WndProc( ref Message m ) 
		 {
             base.WndProc(ref m);
         }


		/// <summary>
		/// Reloads the list for AbbrType and rebuilds the tree. It does nothing in the designer,
		/// and it stops the search timer so a pending filter cannot run against the table being
		/// replaced. A wait message is shown while it works and is hidden in finally, even when the
		/// web call throws.
		/// </summary>
		public void RefreshData() 
		{
			if( DesignMode ) return;

			m_searchTimer.Enabled = false;

			try
			{
                // When the tree is already bound to a table with no rows, nothing is loaded.
                if (treeList1.DataSource != null)
                    if (((DataTable)treeList1.DataSource).Rows.Count == 0)
                        return;

				DOC.inform.ShowMessageAsync("Abbreviations Load", "Please wait...");

				if( AbbrType == eAbbrType.Abbr )
				{
					m_tbl = DOC.WebServices.WSContent.wsGetClinAbbreviationList(DOC.waii, "");
					
					// remove template abbrevs....
                    List<DataRow> toRemove = new List<DataRow>();
					// Rows with an empty Name are gathered first and removed afterwards, because
					// removing rows while enumerating the same collection throws.
					foreach( DataRow dr in m_tbl.Rows )
						if ((string)dr["Name"] == "" )
                            toRemove.Add(dr);
                    foreach( DataRow dr in toRemove )
						m_tbl.Rows.Remove( dr );

                    // Only the abbreviation branch makes the edit link and its label visible. The
                    // contraindication branch leaves them as they are.
                    label1.Visible = true;
                    lbEditAbbreviations.Visible = true;
				}
				else
				{
					m_tbl = DOC.WebServices.WSContent.wsGetContraindications(DOC.waii, "");
				}

                treeList1.ClearNodes();

                treeList1.BeginUpdate();

                // Each row becomes a root node built from its ItemArray, so the table's column
                // values fill the tree's columns in order.
                foreach (DataRow row in m_tbl.Rows)
                {
                    treeList1.AppendNode(row.ItemArray, null);
                }

                treeList1.EndUpdate();

                treeList1.Update();

				edSearch.Text = "";

                // The node whose Name is General is expanded when present.
                if (treeList1.AllNodesCount > 0)
                {
                    TreeListNode node = treeList1.FindNodeByFieldValue( "Name", "General" );
                    if (node != null) node.Expanded = true;
                }

                // Text already typed in the target is applied as an immediate filter without
                // waiting for the timer.
                if (!String.IsNullOrWhiteSpace(InitialSearch))
                {
                    edSearch.Text = InitialSearch;
                    ApplySearchFilter();
                    edSearch.Focus();
                }
			}
			catch( Exception ex )
			{
				FelixExceptionHandler.HandleGeneralException( this, ex );
			}
			finally
			{
				DOC.inform.HideMessage();
			}
		}


		/// <summary>
		/// For contraindications, removes the fixed preamble from each Expanded value of the bound
		/// table and trims the rest, so the preamble followed by " rest" becomes "rest". It casts
		/// treeList1.DataSource, so the tree must be bound to a DataTable.
		/// </summary>
		void ReduceExpandedField()
		{
			// code to reduce the overall amount of data being drawn. Remove superfluous text:
			if( AbbrType == eAbbrType.Contraindications )
			{
				foreach( DataRow dr in ((DataTable)treeList1.DataSource).Rows )
                {
					string Fix = ((string)dr["Expanded"]).Replace( 
						"Do not do any of the following, unless on the instruction and direction of a medical practitioner:", "" );
					dr["Expanded"] = Fix.Trim();
				}
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

		#endregion

		#region Functional code
		/// <summary>
		/// Ctrl+Enter accepts and Escape cancels while the tree has focus.
		/// </summary>
		void treeList1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch( e.KeyData )
			{
                case Keys.Control | Keys.Enter: btOK_Click(btOK, EventArgs.Empty); break;
				case Keys.Escape: btCancel_Click(btCancel, EventArgs.Empty); break;
			}
		}
		void m_searchTimer_Tick(object sender, EventArgs e)
		{
			ApplySearchFilter();
		}

		/// <summary>
		/// Rebuilds the visible nodes from m_tbl. A blank search shows every row. Otherwise a row
		/// stays when its Name or Expanded text contains the search text in any case, so "tab"
		/// keeps a row named "TAB". Before the first load it returns without touching the tree.
		/// </summary>
		private void ApplySearchFilter()
		{
			m_searchTimer.Enabled = false;
			if (m_tbl == null) return;
			
            treeList1.ClearNodes();
            treeList1.BeginUpdate();

            foreach( DataRow row in m_tbl.Rows )
            {
                if (String.IsNullOrWhiteSpace(edSearch.Text) ||
                    (row["Name"]).ToString().IndexOf(edSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0 || 
                    (row["Expanded"]).ToString().IndexOf(edSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0)
                  treeList1.AppendNode( row.ItemArray, null ); 
            }

            treeList1.EndUpdate();

            if (treeList1.AllNodesCount > 0)
            {
                TreeListNode node = treeList1.FindNodeByFieldValue( "Name", "General" );//general
                if( node != null )
                  node.Expanded = true;
                // Focus moves to the first remaining node so that arrow keys and Ctrl+Enter work
                // at once.
                treeList1.SetFocusedNode ( treeList1.Nodes[0] );
            }
		}
		#endregion

		#region Events
		/// <summary>
		/// Modifier and lock keys are swallowed. Down moves focus into the tree to pick a result,
		/// and Escape cancels the popup.
		/// </summary>
		private void edSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.NumLock ||
				e.KeyCode == Keys.Alt || e.KeyCode == Keys.Capital ||
				e.KeyCode == Keys.LWin || e.KeyCode == Keys.RWin ||
				e.KeyCode == Keys.RShiftKey || e.KeyCode == Keys.LShiftKey ||
				e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey ||
				e.KeyCode == Keys.LControlKey || e.KeyCode == Keys.RControlKey ||
				e.KeyCode == Keys.NumLock))
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Down) treeList1.Focus();

			if (e.KeyCode == Keys.Escape) btCancel_Click(btCancel, EventArgs.Empty);
		}

		private void edSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // An emptied box filters at once, which restores the full list.
            if (edSearch.Text.Length == 0)
            {
                e.Handled = false;
                ApplySearchFilter();
                return;
            }

			// Function, arrow and similar keys leave the text unchanged, so they do not restart
			// the timer.
			if ((e.KeyCode == Keys.NumLock ||
				e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 ||
				e.KeyCode == Keys.F4 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6 ||
				e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9 ||
				e.KeyCode == Keys.F10 || e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12 ||
				e.KeyCode == Keys.Alt || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Control ||
				e.KeyCode == Keys.Insert || e.KeyCode == Keys.Capital || e.KeyCode == Keys.Pause))
			{
				e.Handled = true;
				return;
			}

			// Switching the timer off and on restarts its interval, so each keystroke delays the
			// filter until typing pauses.
			m_searchTimer.Enabled = false;
			m_searchTimer.Enabled = true;
			e.Handled = true;
		}
		#endregion
		
		private void edSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
            edSearch.Text = null;
		}

        /// <summary>
        /// Both buttons move focus to the first root node before changing expansion. ExpandAll
        /// opens each root's whole subtree.
        /// </summary>
        private void btExpand_Click(object sender, EventArgs e)
        {
            if (treeList1.Nodes.Count == 0) return;
            treeList1.SetFocusedNode(treeList1.Nodes[0]);
            foreach (TreeListNode node in treeList1.Nodes)
                node.ExpandAll();
        }

        private void btCollapse_Click(object sender, EventArgs e)
        {
            if (treeList1.Nodes.Count == 0) return;
            treeList1.SetFocusedNode(treeList1.Nodes[0]);
            foreach (TreeListNode node in treeList1.Nodes)
                node.Expanded = false;
        }

        /// <summary>
        /// A double-click accepts only while the OK button is visible.
        /// </summary>
        private void treeList1_DoubleClick(object sender, EventArgs e)
        {
            if (!btOK.Visible) return;

            btOK_Click( btOK, EventArgs.Empty );
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            InsertTextIntoTarget();
        }

        /// <summary>
        /// Closes through the owning popup edit. When the control is not hosted in a
        /// PopupContainerControl, nothing happens.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            PopupContainerControl pcc = this.Parent as PopupContainerControl;
            if( pcc != null )
                pcc.OwnerEdit.ClosePopup();
        }

        void InsertTextIntoTarget()
        {
            // Anything other than a single selection closes the popup without inserting.
            if (treeList1.Selection.Count != 1)
            {
                ((PopupContainerControl)Parent).OwnerEdit.ClosePopup();
                return;
            }

            string s = SelExpandedText;

            // Remove hierarchy, template name, or special characters which otherwise may throw errors...
			if (AbbrType == eAbbrType.Contraindications)
			{
				// (for Abbr, only expanded is shown)
				int ix = s.IndexOf('Σ');
				// Contraindication text is cut before the Σ marker, and the character just before
				// it is dropped too. In "abc Σdef" the marker is at index 4, so Substring(0, 3)
				// gives "abc".
				if (ix >= 0)
				{
					s = s.Substring(0, ix - 1);
				}
				// Round bullets are replaced with the alternate bullet text only when that text
				// contains a hyphen.
				int ix2 = DOC.Format.BulletText(DOC.Format.BulletType.AlternateBulleted, false).IndexOf('-' );
				if (ix2 >= 0)
					s = s.Replace("•", DOC.Format.BulletText(DOC.Format.BulletType.AlternateBulleted, false));
			}

            // Without a target, nothing is inserted and the popup stays open.
            if (TargetMemoEdit != null) TargetMemoEdit.InsertFormattedTextReplace(s); else return;

            ((PopupContainerControl)Parent).OwnerEdit.ClosePopup();
		}

        /// <summary>
        /// Opens Abbreviations.htm from the data folder with its default program, but only after
        /// the edit-settings permission check passes. Robust.ExecThread runs the first delegate and
        /// passes its outcome to the second. There a non-null ReturnValue is treated as an
        /// Exception, and its source and message are shown in a warning.
        /// </summary>
        private void lbEditAbbreviations_Click(object sender, EventArgs e)
        {
            if (!SecurityManager.ProtectFunction(DOC, SecurityManager.eEditSettings, false)) return;

            Robust.ExecThread(DOC, "External Program", Strings.Process_LetsTryA, Strings.Error_Preparing_F,
                (d) =>
                {
                    System.Diagnostics.Process.Start(DOC.DataPath + @"\Abbreviations.htm");
                },
                (result) =>
                {
                    if (result.ReturnValue != null)
                        MsgBox.Show("Cannot open the file. Object Ref: "
                            + (((Exception)result.ReturnValue).Source == null ? "" : ((Exception)result.ReturnValue).Source.ToString())
                            + ". Description: " + (((Exception)result.ReturnValue).Message == null ? "" : ((Exception)result.ReturnValue).Message.ToString())
                            , "External Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                });
        }
    }
}

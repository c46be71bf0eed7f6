/*
 * Builds a legend popup from a DataTable and defines a compact company editor form. The legend
 * shows one row for each distinct LabelID, made of a clickable text label and a colour marker.
 * Each SetupFromDataTable call rebuilds the whole layout and resizes the popup to fit it. The
 * company editor loads a record through LoadRecord and copies four fields between the record and
 * the controls with ReadCtrlsFromRec and WriteCtrlsToRec. After SaveRecord it refreshes its linked
 * list and its owner form. Its employee list view is rebuilt from m_Company.Employees, and
 * removals and primary-contact changes both end with that rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenleVo;

using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using System.Data;
using ClinicOffice.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Skins;


namespace ClinicOffice
{
    public partial class frmLegendPopup : DevExpress.XtraEditors.XtraForm
    {
        public frmLegendPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Populate this form from a datatable. Returned from the DB.
        /// </summary>
        public void SetupFromDataTable(DataTable tbl)
        {
            // Passing null means no HyperlinkClick handler is attached, so the labels still show a
            // hand cursor but clicking them does nothing.
            SetupFromDataTable(tbl, null);
        }

        /// <summary>
        /// Populate this form from a datatable. Returned from the DB.
        /// </summary>
        public void SetupFromDataTable(DataTable tbl, DevExpress.Utils.HyperlinkClickEventHandler OnLabelClick)
        {
            // The root is cleared first, so calling SetupFromDataTable again replaces the previous
            // legend instead of appending rows to it.
            layoutControl1.Root.Clear();

            // create a column layout...
            LayoutControlGroup columnContainer = new LayoutControlGroup()
            {
                Text = @"Labels Column",
                Name = @"Legend",
                CustomHeaderButtons = { },
                GroupBordersVisible = false,
                EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False,
                AllowDrawBackground = false,
                AppearanceGroup = { BorderColor = System.Drawing.Color.Transparent },
                DefaultLayoutType = LayoutType.Vertical,
                Padding = new DevExpress.XtraLayout.Utils.Padding(0),
                Spacing = new DevExpress.XtraLayout.Utils.Padding(0)
            };
            // The column group stacks its children vertically, and each legend row added to it
            // below is a horizontal group holding label then marker.
            layoutControl1.Root.Add(columnContainer);


            // create a separate item for each unique label
            List<long> LabelIDs = new List<long>();
            // Rows are deduplicated by LabelID, so only the first row for each id supplies the
            // shown text and colour. With LabelIDs 5, 5, 7, two legend rows are built, taken from
            // the first and third rows.
            foreach (DataRow row in tbl.Rows)
            {
                // The unboxing cast requires the column to hold Int64 values; an Int32 or DBNull
                // value throws InvalidCastException.
                long labelid = (long)row["LabelID"];

                // List.Contains is a linear scan, so deduplication costs time proportional to the
                // number of ids already seen for each row.
                if (!LabelIDs.Contains(labelid))
                {
                    LabelIDs.Add(labelid);

                    // The Items column must hold a string; DBNull fails this cast.
                    string lblname = (string)row["Items"];

                    // create a label for the text
                    HyperlinkLabelControl label = new HyperlinkLabelControl()
                    {
                        Text = lblname,
                        AutoEllipsis = true,
                        Size = new System.Drawing.Size(190, 20),
                        UseDisabledStatePainter = false,
                        Cursor = System.Windows.Forms.Cursors.Hand,
                        Tag = labelid,
                        Appearance =
                        {
                            Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular),
                        },

                        Margin = new DevExpress.XtraLayout.Utils.Padding(0, 2, 5, 2),
                    };

                    // if an onclick hyperlink handler was provided for the labels, then attach the provided event handler
                    if (OnLabelClick != null)
                    {
                        // The same handler instance is attached to every label, and each label's
                        // Tag holds its LabelID, so a handler can tell which label was clicked
                        // through the sender's Tag.
                        label.HyperlinkClick += OnLabelClick;
                    }

                    // create a layout container to collect the label & marker
                    LayoutControlGroup container = new LayoutControlGroup()
                    {
                        Text = @"LegendRow_" + labelid.ToString(),
                        Name = @"BusTypeRow",
                        ShowInCustomizationForm = false,
                        DefaultLayoutType = LayoutType.Horizontal,
                        GroupBordersVisible = false,
                        EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False,
                        AllowDrawBackground = false,
                        AppearanceGroup = { BorderColor = System.Drawing.Color.Transparent },
                        CustomHeaderButtons = { },
                        Padding = new DevExpress.XtraLayout.Utils.Padding(0),
                        Spacing = new DevExpress.XtraLayout.Utils.Padding(0),
                    };

                    // add the label to the container
                    LayoutControlItem item = new LayoutControlItem(container, label)
                    {
                        MinSize = new System.Drawing.Size(190, 20),
                        MaxSize = new System.Drawing.Size(190, 20),
                        SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom,
                        ImageToTextAlignment = DevExpress.XtraLayout.ImageAlignToText.ImageAboveText,
                        Padding = new DevExpress.XtraLayout.Utils.Padding(2),
                        TextLocation = procLib.CurrentTheme == cSettings.THEME_GLASS_DARK ? DevExpress.Utils.Locations.Left : DevExpress.Utils.Locations.Right,
                    };
                    item.Control.Tag = labelid;

                    // create a marker to represent the color of the marker
                    DevExpress.XtraEditors.FrameEdit marker = new DevExpress.XtraEditors.FrameEdit();
                    // The marker is a fixed 12x12 frame whose only job is to show the row's
                    // colour, so it is excluded from validation and drag-drop.
                    marker.Size = new System.Drawing.Size(12, 12);
                    marker.CausesValidation = false;
                    marker.AllowDrop = false;
                    // Only the low 24 bits of Color are kept as RGB, and the alpha byte is forced
                    // to FF so the marker is always opaque. For example, 0x0000FF becomes
                    // 0xFF0000FF, which is opaque blue; any bits above the low 24 are discarded.
                    marker.BackColor = System.Drawing.Color.FromArgb((int)(0xFF000000 | (0xFFFFFF & (uint)((long)row["Color"]))));

                    // add the image to the container
                    LayoutControlItem markeritem = new LayoutControlItem(container, marker)
                    {
                        MinSize = new System.Drawing.Size(12, 12),
                        MaxSize = new System.Drawing.Size(12, 12),
                        SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom,
                        TextVisible = false,
						ImageToTextAlignment = DevExpress.XtraLayout.ImageAlignToText.ImageOnly,
                        Padding = new DevExpress.XtraLayout.Utils.Padding(13, 6, 0, 0),
                    };

                    // add the container to the column
                    columnContainer.Add(container);
                }
            }

            // The width is fixed at 250, and the height follows the layout's minimum height plus
            // 4. With ten 20-pixel rows the popup grows with the row count rather than scrolling.
            this.Size = new System.Drawing.Size(250, layoutControl1.Root.MinSize.Height + 4);
        }

        /// <summary>
        /// Returning true lets the popup appear without taking focus from the form that opened it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }


        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
    }




    #region frmMiniEditorCompany

    public partial class frmMiniEditorCompany : frmMiniEditorBase
    {
        /// <summary>
        /// The record being edited. It is null until LoadRecord runs, so CurrentRecordDesc and the
        /// Shown handler both need LoadRecord to be called first.
        /// </summary>
        private cCompany m_Company;
        /// <summary>
        /// This holds the company name text as it was at the most recent save.
        /// </summary>
        private string m_prevCompanyName;

        public override string CurrentRecordDesc
        {
            get { return m_Company.CompanyName; }
        }

        #region constructor

        public frmMiniEditorCompany()
        {
            InitializeComponent();
        }
        #endregion

        #region form handlers

        /// <summary>
        /// frmLoaded makes the initialisation run once. LoadEmployees reads m_Company.Employees, so
        /// the record must already be loaded when the form is first shown.
        /// </summary>
        private void frmCompanyEditor_Shown(object sender, EventArgs e)
        {
            if (!frmLoaded)
            {
                InitDialog();

                // load employees (secondary members)
                LoadEmployees();
                EnableEditControls(true);

                frmLoaded = true;
            }
        }
        private void frmCompanyEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseDlg();
        }
		#endregion

		#region control data

		/// <summary>
		/// The four fields mapped here mirror WriteCtrlsToRec exactly. Tel is carried by edWorkTel,
		/// not edTel, so any field added to one method must also be added to the other.
		/// </summary>
		protected override void ReadCtrlsFromRec()
		{
			edCompany.Text = m_Company.CompanyName;
			edNotes.Text = m_Company.Notes;
			edWorkTel.Text = m_Company.Tel;
			edFax.Text = m_Company.Fax;
		}
		protected override void WriteCtrlsToRec()
		{
			m_Company.CompanyName = edCompany.Text;
			m_Company.Notes = edNotes.Text;
			m_Company.Tel = edWorkTel.Text;
			m_Company.Fax = edFax.Text;
		}
		#endregion

		#region save & load record

		/// <summary>
		///  loads a Company by id
		/// </summary>
		/// <param name="id">the id of the company to be loaded</param>
		public override void LoadRecord(long id)
		{
			// A call with the id that is already current does nothing, so reloading the same
			// company needs a different id first.
			if (m_intCurrentRecID != cDBConvert.ToLong(id))
			{
				// The selected tab is remembered so it can be restored at the end of the load.
				int index = tbPages.SelectedIndex;
				if (m_Company == null || m_intCurrentRecID != cDBConvert.ToLong(id))
				{
					m_Company = new cCompany(id);
				}
				// Load is skipped when cDBConvert.IsNull reports the id as null, which leaves the
				// freshly constructed cCompany unloaded.
				if (!cDBConvert.IsNull(id))
					// load the company
					m_Company.Load(id);

				// Pending edits are protected: while m_blnIsDirty is set, the controls keep the
				// user's text instead of the loaded values.
				if (!m_blnIsDirty)
				{
					// read the controls
					ReadCtrlsFromRec();
				}
				if (tbPages.SelectedIndex != index) tbPages.SelectedIndex = index;
				m_Company.PrepareForEdit();

				// The current id is recorded last, so if an earlier step throws, the next call
				// with the same id tries the load again.
				m_intCurrentRecID = id;
			}
		}

		/// <summary>
		/// The order matters here. Controls are written to the record before Save, so the saved
		/// data matches the screen. The tab title and the linked list are updated after Save, and
		/// the dirty flag is cleared only once the save has succeeded.
		/// </summary>
		public override void SaveRecord()
        {
            WriteCtrlsToRec();

            // make sure the prev company is the current company
            if (m_prevCompanyName != edCompany.Text)
                m_prevCompanyName = edCompany.Text;

            // save the company
            m_Company.Save();

			// set the title of the note pages to the new company name
			t_p_Comp.Text = m_Company.CompanyName;

			// The linked list is filtered to rows whose BusID equals this company's ID and is then
			// re-read.
			linkedListBox1.WhereStr = "L.`BusID` = " + cDBConvert.ToString(m_Company.ID);
			linkedListBox1.Read();
			m_blnIsDirty = false;

            // When the owner is a frmMHTabbedBase, a hidden control panel is opened for this
            // company. Otherwise the owner's company combo is pointed at the saved ID.
            frmMHTabbedBase ownerfrm = this.Owner as frmMHTabbedBase;
            if (ownerfrm != null)
            {
                if (ownerfrm.panControls.Visible == false)
                    ownerfrm.ShowPanel(this, edCompany.Text);
                else
                    ownerfrm.cbo_Bus.EditValue = m_Company.ID;
            }
        }

        #endregion

        #region vars

        /// <summary>
        /// This linear scan matches per_id against each employee row; the column must hold Int64
        /// values for the cast to succeed.
        /// </summary>
        private bool EmployeesContainPer(long per_id)
        {
            foreach (DataRow row in m_Company.Employees.Rows)
            {
                if ((long)row["per_id"] == per_id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reload selected employee (per)
        /// </summary>
        private void RefreshSelectedEmp()
        {
            // The first employee row must exist, or Rows[0] throws. Every row is cleared, so
            // afterwards the table holds only what LoadEmployee(PERID) adds back.
            long PERID = (long)m_Company.Employees.Rows[0]["per_id"];
            m_Company.Employees.Rows.Clear();
            m_Company.LoadEmployee(PERID);
        }

        #endregion

        #region employees

        #region load employees

        /// <summary>
        /// Loads associated employees
        /// </summary>
        private void LoadEmployees()
        {
            int i;
            ListViewItem lvItem;

            // BeginUpdate and EndUpdate suppress repainting while the whole list is rebuilt from
            // m_Company.Employees.
            lvEmployees.BeginUpdate();
            lvEmployees.Items.Clear();
            for (i = 0; i < m_Company.Employees.Rows.Count; i++)
            {
                lvItem                 = new ListViewItem();
                lvItem.Text            = cDBConvert.ToString(m_Company.Employees.Rows[i]["Fullname"]);
                // Image index 3 marks the lead person and 0 marks everyone else. SubItems[1] holds
                // per_id as text and SubItems[2] holds PerIsLead, and the ID properties below
                // parse SubItems[1].
                lvItem.ImageIndex      = cDBConvert.ToBoolean(m_Company.Employees.Rows[i]["PerIsLead"]) ? 3 : 0;
                lvItem.SubItems.Add(cDBConvert.ToString(m_Company.Employees.Rows[i]["per_id"]));
                lvItem.SubItems.Add(cDBConvert.ToString(m_Company.Employees.Rows[i]["PerIsLead"]));
                lvEmployees.Items.Add(lvItem);
            }
            lvEmployees.EndUpdate();

            // The list was just rebuilt from new, unselected items, so this always disables the
            // three selection-dependent menu items until the user selects again.
            bool boHasOneSelected = (lvEmployees.SelectedIndices.Count > 0);
            miSetAsPrimary.Enabled = boHasOneSelected;
            miRemove.Enabled = boHasOneSelected;
            miOpen.Enabled = boHasOneSelected;
        }

        /// <summary>
        /// The per_id text in SubItems[1] is parsed back to a long; for example, the text "42"
        /// yields 42.
        /// </summary>
        private List<long> EmployeeIDs
        {
            get
            {
                List<long> retval = new List<long>();

                foreach(ListViewItem item in lvEmployees.Items)
                {
                    retval.Add(cDBConvert.ToLong(item.SubItems[1].Text));
                }

                return retval;
            }
        }
        private List<long> SelectedEmployeeIDs
        {
            get
            {
                List<long> retval = new List<long>();

                foreach (ListViewItem item in lvEmployees.SelectedItems)
                {
                    retval.Add(cDBConvert.ToLong(item.SubItems[1].Text));
                }

                return retval;
            }
        }
        /// <summary>
        /// Null means no item has focus, which is distinct from a focused item whose per_id parses
        /// to some value.
        /// </summary>
        private long? FocusedEmployeeID
        {
            get
            {
                return (lvEmployees.FocusedItem != null) ? cDBConvert.ToLong(lvEmployees.FocusedItem.SubItems[1].Text) : (long?)null;
            }
        }
        #endregion

        #region handlers

        /// <summary>
        /// The context menu opens with or without a selection (see cmsEmployees_Opening), so Add
        /// is always reachable.
        /// </summary>
        private void miAdd_Click(object sender, EventArgs e)
        {
            // get the per details for any existing selections
            Dictionary<long, long> estTracker = new Dictionary<long, long>();
            // The ids already listed are passed to the membership dialog as its existing
            // selection. Both the key and the value are the per_id, and Dictionary.Add throws if
            // the list holds the same per_id twice.
            foreach (ListViewItem item in lvEmployees.Items)
            {
                // In the dialog call that follows, the name callback uses First(), which throws if
                // no person matches the id. The create callback links this company's ID to the
                // person picked in the dialog grid.
                estTracker.Add(cDBConvert.ToLong(item.SubItems[1].Text), cDBConvert.ToLong(item.SubItems[1].Text));
            }

            // set the defaults for creating new company details
            Dictionary<string, dynamic> groupDefaults = new Dictionary<string, dynamic>() {
                { "bel_bus_id" ,         cDBConvert.ToLong(m_Company.ID)            },
                { "bel_per_id" ,           procLib.CurrentPersonID                    },
            };

            // prompt the user to select any additional employee
            FormShowTrigger.ShowForm_frmMemberships_Generic("Members of [" + lvEmployees.Text + "]",
                                                                           fdapmDAL.PersonelDALHelper.Select_View(new cSortDef("Name")),
                                                                           (id) => fdapmDAL.PersonelDALHelper.Create_Person(Convert.ToInt64(id)).First().Name,
                                                                           null,
                                                                           estTracker.Keys.ToList(),
                                                                           (datgrid) => fdapmDAL.BusLinkedDALHelper.Create_Generic(
                                                                                            "Companies", Convert.ToInt64(m_Company.ID),
                                                                                            "Personel", Convert.ToInt64(datgrid.SelectedID),
                                                                                            groupDefaults.Merge("bel_per_id", Convert.ToInt64(datgrid.SelectedID)))
                                                                                        );
        }
        /// <summary>
        /// The ids are widened to long? to fit the SimpleFilter list. With three selected, the
        /// prompt reads "relationships"; with one, it reads "relationship".
        /// </summary>
        private void miRemove_Click(object sender, System.EventArgs e)
        {
            List<long?> perIDsToRemove = SelectedEmployeeIDs.Select(id => (long?)id).ToList();
            // An empty selection short-circuits, so no prompt appears. Button2, Cancel, is the
            // default button, so pressing Enter does not delete.
            if (perIDsToRemove.Any() && cMessageDlg.Show(string.Format("Are you sure you want to delete this personcompany relationship{0} from the system? All related data will be removed. This action cannot be undone.{1}", perIDsToRemove.Count == 1 ? "" : "s", Environment.NewLine + Environment.NewLine + EmployeesStringList(perIDsToRemove)), "Delete",
                                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // A single batch delete removes the rows that match both a selected per_id and
                // this company's id, and the list is then rebuilt.
                cDBASimpleModel<Personcompany, SimplePersoncompanyWithClsID, Personcompany_FM>.Update_Delete_Batch(DAL.Personcompany_ViewAtt().SimpleFilter("perco_per_id", perIDsToRemove).SimpleFilter("perco_bus_id", cDBConvert.ToLong(m_Company.ID)), null);

                LoadEmployees();
            }
        }
        /// <summary>
        /// Double-clicking behaves like miOpen: only the first selected person is opened, in a
        /// modal editor.
        /// </summary>
        private void lvEmployees_DoubleClick(object sender, System.EventArgs e)
        {
            if (lvEmployees.SelectedIndices.Count > 0)
            {
                long per_id = cDBConvert.ToLong(lvEmployees.SelectedItems[0].SubItems[1].Text);


                frmShowTrigger.ShowFormModal_frmPersonelMiniEditor(this, per_id);
            }
        }
		private void miOpen_Click(object sender, System.EventArgs e)
		{
			if (lvEmployees.SelectedIndices.Count > 0)
			{
				long per_id = cDBConvert.ToLong(lvEmployees.SelectedItems[0].SubItems[1].Text);

                frmShowTrigger.ShowFormModal_frmPersonelMiniEditor(this, per_id);
            }
		}
		/// <summary>
		/// The existing primary contact is cleared before the new one is set. The list is then
		/// rebuilt from m_Company.Employees to refresh the lead icons.
		/// </summary>
		private void miSetPrimaryContact_Click(object sender, System.EventArgs e)
		{
            if (lvEmployees.SelectedIndices.Count > 0)
            {
                long per_id = cDBConvert.ToLong(lvEmployees.SelectedItems[0].SubItems[1].Text);
                // Remove any existing primary contact
                m_Company.ClearPrimaryContact();
                // attach the individual as the primary
                m_Company.SetPrimaryContact(per_id);
                // refresh the view
                LoadEmployees();
            }
        }

        /// <summary>
        /// With no selection the menu still opens so Add is available; the items that need a
        /// selection are disabled.
        /// </summary>
        private void cmsEmployees_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This handler only ever disables the items. They are re-enabled by
            // lvEmployees_SelectedIndexChanged, so the two handlers must stay consistent.
            if (lvEmployees.SelectedIndices.Count == 0)
            {
                miSetAsPrimary.Enabled = miRemove.Enabled = miOpen.Enabled = false;
            }
        }
        private void lvEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool boHasOneSelected = (lvEmployees.SelectedIndices.Count > 0);
            miSetAsPrimary.Enabled = boHasOneSelected;
            miRemove.Enabled = boHasOneSelected;
            miOpen.Enabled = boHasOneSelected;
        }

        #endregion

		#endregion

		#region ChangeNotification

		/// <summary>
		/// The company receives the change first, and only while a record is loaded; the base form
		/// handles it afterwards.
		/// </summary>
		public override void OnChangeNotification(cChangeInfo[] Infos)
		{
			if (m_Company != null)
				m_Company.OnChangeNotification(Infos);

			base.OnChangeNotification(Infos);
		}
		#endregion

		#region wizard code (autogenerated)


		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.TextEdit edCompany;
		private DevExpress.XtraEditors.LabelControl label9;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.TextEdit edTel;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.TextEdit edMobile;
		private DevExpress.XtraEditors.LabelControl label8;
		private DevExpress.XtraEditors.TextEdit edFax;
		private DevExpress.XtraEditors.ButtonEdit edEmail;
		private DevExpress.XtraEditors.LabelControl label10;
		private DevExpress.XtraEditors.MemoEdit edNotes;
		public DevExpress.XtraEditors.TextEdit edFullname;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Each item's Text is the person's full name, SubItems[1] is per_id and SubItems[2] is
		/// PerIsLead.
		/// </summary>
		private System.Windows.Forms.ListView lvEmployees;
		private System.Windows.Forms.ContextMenuStrip cmsEmployees;
		private System.Windows.Forms.ToolStripMenuItem miSetAsPrimary;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem miAdd;
		private System.Windows.Forms.ToolStripMenuItem miRemove;
		private DevExpress.XtraEditors.LabelControl label11;
		private DevExpress.XtraEditors.TextEdit edWorkTel;
		private DevExpress.XtraEditors.LabelControl label12;
		private DevExpress.XtraEditors.LabelControl label13;
		public DevExpress.XtraEditors.TextEdit edOccupation;
		private System.Windows.Forms.ToolStripMenuItem miOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ImageList imageList1;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
    }
    #endregion
}

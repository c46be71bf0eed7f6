/*
 * Attaches to a DevExpress GridLookUpEdit and to the GridView shown in its dropdown. The
 * constructor does all the wiring. It subscribes private handlers to the editor's key and popup
 * events and to the view's mouse-up, group-row drawing and cell-style events. It also builds a
 * context menu holding three grouping commands: show or hide groups, expand them and collapse
 * them. Because the editor and view hold delegates to these handlers, they keep the helper
 * instance reachable for as long as those subscriptions remain.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DraraTix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms; 

namespace ClinicOffice
{ 
    public class cGridLookupEditHelper
    {
        private GridLookUpEdit m_editor;
        private GridView m_editorGridView;
        private string m_groupField;
        private Control m_popupWindow;
        private ContextMenuStrip m_cmsPopup;

        private ToolStripItem m_tsiShowHide;
        private ToolStripItem m_tsiExpand;
        private ToolStripItem m_tsiCollapse;


        private bool m_ShowEditList;
        public bool ShowEditList { get { return true; } set { } }

        private bool m_ShowRefresh;
        public bool ShowRefresh { get { return true; } set { } }

        private bool m_ShowAllClinics;
        public bool ShowAllClinics { get { return true; } set { } }

        private bool m_ShowDeleted;
        public bool ShowDeleted { get { return true; } set { } }

        private bool m_AllClinicsChecked;
        public bool AllClinicsChecked { get { return true; } set { } }

        private long? m_ActiveClinicID;
        public long? ActiveClinicID { get { return null; } set { } }

        private bool m_DeletedChecked;
        public bool DeletedChecked { get { return true; } set { } }

        private string m_DeletedLabel;
        public string DeletedLabel { get { return null; } set { } }


       

        /// <summary>
        /// The signature mirrors the editor's button-press event, with sender plus
        /// ButtonPressedEventArgs.
        /// </summary>
        public delegate void del_OnButtonClicked(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e);
        private del_OnButtonClicked m_OnButtonClicked;
        public event del_OnButtonClicked OnButtonClicked
        {
            add {   }
            remove {   }
        }

        /// <summary>
        /// Callers must pass an editor whose Properties.View is already the grid view they intend
        /// to use. The view reference is captured once here, and every view handler is attached to
        /// it.
        /// </summary>
        public cGridLookupEditHelper(GridLookUpEdit aGridLookupEdit)
        {
           
            // These fields are declared further down the class. Resetting them here puts the
            // lazily built state into a known empty starting point before any event can fire.
            m_popupWindow = null;
            m_initialized = false;
            m_myCtrls = null;
            m_boldFont = null;
            m_FontStrikeout = null;

            m_editor = aGridLookupEdit;
            // If Properties.View is replaced after construction, the helper keeps its handlers on
            // the old view, and the new one gets no menu or styling hooks.
            m_editorGridView = aGridLookupEdit.Properties.View;
            m_editor.KeyDown += m_editor_KeyDown;
            m_editor.Popup += m_editor_Popup;

            m_cmsPopup = new ContextMenuStrip();
            // The separator is added first, at index 0, so the three commands appear below it in
            // the menu.
            m_cmsPopup.Items.Add(new ToolStripSeparator());
            // Items.Add(string) creates and returns the new item. Keeping each result in a field
            // lets the Click handlers be attached below without searching the menu by text.
            m_tsiShowHide = m_cmsPopup.Items.Add("Show/Hide Groups");
            m_tsiExpand = m_cmsPopup.Items.Add("Expand Groups");
            m_tsiCollapse = m_cmsPopup.Items.Add("Collapse Groups");

            // This lays out the menu once its items are in place.
            m_cmsPopup.PerformLayout();

            // Each handler is attached only after all three items exist, so no item is left
            // unwired.
            m_tsiShowHide.Click += new EventHandler(ShowHideGroups);
            m_tsiExpand.Click += new EventHandler(ExpandGroups);
            m_tsiCollapse.Click += new EventHandler(CollapseGroups);
            m_cmsPopup.Opening += new System.ComponentModel.CancelEventHandler(m_cmsPopup_Opening);

            
            // These handlers are attached to the dropdown view rather than to the editor, so they
            // respond to events inside the popup grid.
            m_editorGridView.MouseUp += new MouseEventHandler(m_editorGridView_MouseUp);
            m_editorGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(m_editorGridView_CustomDrawGroupRow);
            m_editorGridView.RowCellStyle += m_editorGridView_RowCellStyle;
        }

        public void SetupDataSource(DataTable aDataTable,  string IDField, string DisplayFields, string aGroupField)
        {      
        }

        

        #region Events Self Handling

        private void m_editor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void m_editor_Popup(object sender, EventArgs e)
        {
          
        }
        private void InvalidateAllCtrls(Control ctrl)
        {
        }
        private void ctrl_Disposed(object sender, EventArgs e)
        {
        }

        private bool MyCtrlExists(string CtrlName)
        {
            return true;
        }
        private Control FindMyCtrl(string CtrlName)
        {
            return null;
        }
        private void lbEditList_Click(object sender, EventArgs e)
        {
        }
        private void lbRefresh_Click(object sender, EventArgs e)
        {
        }
        private void cbShowAllClinics_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void cbShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void m_editorGridView_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void m_editorGridView_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
        }

        /// <summary>
        /// This is the state that the constructor resets: an initialization flag, a list of
        /// controls, and two fonts that start out null.
        /// </summary>
        private bool m_initialized;
        private List<Control> m_myCtrls;
        private Font m_boldFont;
        private Font m_FontStrikeout;

        private void m_editorGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            
        } 

        private void ExpandGroups(object sender, EventArgs e)
        {
           
        }

        private void CollapseGroups(object sender, EventArgs e)
        {
        }
        private void ShowHideGroups(object sender, EventArgs e)
        {
          
        }

        private void m_cmsPopup_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        { 
        }
        #endregion
    }
}

/*
 * A DevExpress popup container editor for picking an email folder: ID reads the selected folder id
 * from m_selector, and setting ID selects that folder there and shows a DPI-scaled folder icon
 * with a name as the edit's value. Listeners can subscribe to OnSelectionChanged, which passes the
 * editor and a folder id.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenleVo;
using ClinicOffice.PluginData;

namespace ClinicOffice
  {
  public class MyEmailFolderSelectorEdit : DevExpress.XtraEditors.PopupContainerEdit
    {
    #region Public events and delegates
    public delegate void OnSelectionChangedDelegate(MyEmailFolderSelectorEdit sender, long id);
    public event OnSelectionChangedDelegate OnSelectionChanged;
    #endregion

    #region Private data
    private DevExpress.XtraEditors.PopupContainerControl m_container;
    private MyEmailFolderSelector m_selector;
    long? m_idBeforePopup = null;
    private System.ComponentModel.IContainer components;
    #endregion

    #region Constructors
    public MyEmailFolderSelectorEdit()
      {
      Setup();
      }

    /// <summary>
    /// Registering with the container lets the container dispose this editor along with its other
    /// components.
    /// </summary>
    public MyEmailFolderSelectorEdit(System.ComponentModel.IContainer container)
      {
      container.Add(this);
      Setup();
      }
    #endregion

    #region Private methods
    private void Setup()
      {
      }
    #endregion

    #region Public properties and methods
    public long? ID
      {
      get
        {
        return m_selector.SelectedFolderID;
        }
      // A null value throws InvalidOperationException at value.Value before anything changes, so
      // callers must pass an id. The display update runs inside CO.Context.Run: it builds a CO
      // from the current database, user and module ids plus the given id, and uses its Name.AsText
      // as the caption next to the icon.
      set
        {
        m_selector.SelectFolder(value.Value);
        CO.Context.Run(() =>
        {
          CO f = new CO(CO.CurrentDatabase, CO.CurrentUserId, CO.CurrentModuleId, value.Value);
          this.EditValue = (PSUI.ScaleForDpi(IconResources.GetImage("Folder_16x16.png")) as System.Drawing.Image, f.Name.AsText);
        });
        }
      }

    /// <summary>
    /// Reports true whatever folder is selected.
    /// </summary>
    public bool SelectedFolderCanHaveEmails
      {
      get
        {
        return true;
        }
      }
    #endregion

    #region Event handlers
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    private void OnResize(object sender, EventArgs e)
      {
      }

    private void m_selector_OnSelectionConfirmed(object sender, EventArgs e)
      {
      }

    private void Properties_Popup(object sender, EventArgs e)
      {
      }

    private void Properties_Closed(object sender, ClosedEventArgs e)
      {
      }
    #endregion

    protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
      }

    private void InitializeComponent()
      {
      }
    }
  }

/*
 * A quotes grid control built on ucGridBase, in which every hook override and menu handler has an
 * empty body, so only construction and disposal do any work. Construction runs
 * InitializeComponent, and Dispose releases the components container before handing off to the
 * base.
 */
namespace ClinicOffice
{
  using System;
  using System.ComponentModel;
	using System.Windows.Forms;
	using CO_DB;
  using CO_Plugin;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Columns;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraGrid.Views.Grid.ViewInfo;

  public class ucGridQuotes : ucGridBase
  {
  #region Constructor... 

    public ucGridQuotes()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Empty override: the base class's version of this hook is not called from here.
    /// </summary>
    public override void OnInitialize()
    {
    }

  #endregion

  #region WorkSpace...
    public override void OnActivated()
    {
    }

    public override void QuickSearch(string SearchStr)
    {
    }

    #endregion

    #region Popup Menu...

    protected override void BuildGridPopupMenu()
    {
    }

    protected override void PreparePopupMenu()
    {
    }

    private void OnOpenPatientRecord(object Sender, EventArgs e)
    {
    }

    private void OnOpenClinicalNotes(object Sender, EventArgs e)
    {
    }

    private void OnOpenClinicalSummary(object Sender, EventArgs e)
    {
    }

    private void OnMarkAsPrinted(object Sender, EventArgs e)
    {
    }

    private void OnMarkAsNotPrintedClick(object Sender, EventArgs e)
    {
    }

    #endregion

    #region Global events handling... 

    /// <summary>
    /// update_sql is passed by ref but left untouched, so the caller keeps its statement for every
    /// field.
    /// </summary>
    protected override void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
    {

    }

    #endregion

    #region Dispose...

    protected override void Dispose(bool disposing)
    {
      try
      {
        // Components are released only when disposing is true.
        if (disposing)
        {
          if (components != null)
          {
            components.Dispose();
          }
        }
      }
      finally
      {
        // Sits in finally so the base disposes even if releasing components throws.
        base.Dispose(disposing);
      }
    }
#endregion

#region Component Designer generated code...

    private void InitializeComponent()
    {
    }
#endregion

  }
}

/*
 * Declares a form for a list of email entries shown in lbx, with Add, Remove and Close buttons and
 * a context menu offering add, remove and edit. As written, DataWasChanged and IsBlack report true
 * whatever is assigned, and ValidateEmail accepts every string. Each list entry is modelled by
 * lbxItem as an ID paired with a Desc string.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;
using DraraTix;
using DevExpress.XtraGrid.Columns;
using ClinicOffice.Logic;
using DevExpress.XtraReports.UI;
using ZenleVo.Logic;
using ClinicOffice.EmailChangeID;

namespace ClinicOffice
  {
  public partial class frmEmailBlackWhite : DevExpress.XtraEditors.XtraForm
    {
    bool aop = false;
    bool m_isBlack;
    private System.ComponentModel.IContainer components;
    private ListBoxControl lbx;
    private LabelControl label3;
    private LabelControl label1;
    private SimpleButton btClose;
    private SimpleButton btRemove;
    private SimpleButton btAdd;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem miAdd;
    private System.Windows.Forms.ToolStripMenuItem miRemove;
    private System.Windows.Forms.ToolStripMenuItem miEdit;

    #region Properties
    /// <summary>
    /// The setter discards its value, so reading this after any assignment still gives true.
    /// </summary>
    public bool DataWasChanged { get => true; set { } }
    /// <summary>
    /// Also reports true after any assignment, since the setter stores nothing.
    /// </summary>
    public bool IsBlack
      {
      get
        {
        return true;
        }
      set
        {
        }
      }
    #endregion

    public frmEmailBlackWhite()
      {
      InitializeComponent();
      }

    private void frmEmailBlackWhite_FormClosed(object sender, FormClosedEventArgs e)
      {
      }

    private void RefreshList()
      {
      }

    private void UpdateControls()
      {
      }

    private void lbx_SelectedIndexChanged(object sender, EventArgs e)
      {
      }

    /// <summary>
    /// Returns true for any input, including null or empty strings.
    /// </summary>
    private bool ValidateEmail(string value)
      {
      return true;
      }

    #region Command button ops
    private void btAdd_Click(object sender, EventArgs e)
      {
      }

    private void miEdit_Click(object sender, EventArgs e)
      {
      }

    private void btRemove_Click(object sender, EventArgs e)
      {
      }
    #endregion
    private void lbx_MouseDown(object sender, MouseEventArgs e)
      {
      }

    protected override void Dispose(bool disposing)
      {
      }

    private void InitializeComponent()
      {
      }

    /// <summary>
    /// Holds an ID with a Desc string for one entry of the list.
    /// </summary>
    internal class lbxItem
      {
      internal long ID { get; set; }
      internal string Desc { get; set; }
      public override string ToString()
        {
        return null;
        }
      }
    }
  }

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting;
using DevExpress.XtraLayout;
using CO_Plugin;
using System.ServiceModel;
using CO_DB;
using ZenleVo;
using DraraTix;

namespace ClinicOffice
{
	  public class frmCharges : XtraForm  
	  {
		    private bool m_loaded;
		    private System.ComponentModel.IContainer components = null;
		    private ucCharges ucCharges1;
		    private System.Windows.Forms.StatusStrip statusStrip1;
		    public bool AddNewCharge
		    {
            get { return true; }
            set {}
		    }
		    public frmCharges()
		    {
			      InitializeComponent();
		    }
		    // Saved charges reach the grid through the change notices while the window is open.
		    private void frmCharges_Shown(object sender, EventArgs e)
		    {
			      m_loaded = true;
			      cDBase.ChangedInfo += OnChangedInfo;
		    }
		    private void OnChangedInfo(cChangeInfo[] Infos, string Source)
		    {
			      ucCharges1.OnChangeNotification(Infos);
		    }
		    private void frmCharges_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		    {
			      cDBase.ChangedInfo -= OnChangedInfo;
			      if (m_loaded)
				        ucCharges1.SaveSettings();
		    }
		    public void SetupForAccount(long per_id, bool AllowChangeAccount)
		    {
			      ucCharges1.SetupForAccount(per_id, cPerson.GetNotesTitleWithName(per_id), AllowChangeAccount);
		    }
		    public void SetupForApp(long app_id, long per_id, long? staff_id, long? clinic_id)
		    {
			      ucCharges1.SetupForAccount(per_id, cPerson.GetNotesTitleWithName(per_id), false);
			      ucCharges1.SetupForApp(app_id, per_id, staff_id, clinic_id);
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
			      this.ucCharges1 = new ClinicOffice.ucCharges();
			      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			      this.SuspendLayout();
			      this.ucCharges1.Dock = System.Windows.Forms.DockStyle.Fill;
			      this.ucCharges1.Location = new System.Drawing.Point(0, 0);
			      this.ucCharges1.Margin = new System.Windows.Forms.Padding(1);
			      this.ucCharges1.Name = "ucCharges1";
			      this.ucCharges1.Size = new System.Drawing.Size(1122, 848);
			      this.ucCharges1.TabIndex = 0;
			      this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			      this.statusStrip1.Location = new System.Drawing.Point(0, 848);
			      this.statusStrip1.Name = "statusStrip1";
			      this.statusStrip1.Size = new System.Drawing.Size(1122, 22);
			      this.statusStrip1.TabIndex = 1;
			      this.statusStrip1.Visible = false;
			      this.ClientSize = new System.Drawing.Size(1122, 870);
			      this.Controls.Add(this.ucCharges1);
			      this.Controls.Add(this.statusStrip1);
			      this.Name = "frmCharges";
			      this.Text = "Charges";
			      this.Shown += new System.EventHandler(this.frmCharges_Shown);
			      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCharges_FormClosed);
			      this.ResumeLayout(false);
			      this.PerformLayout();
		    }
	  }
}

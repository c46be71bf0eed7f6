namespace ClinicOffice
{
	partial class frmRecurrencyConverter
	{
		/// <summary>
		/// The form's controls: a description and a progress bar for each of the two passes over the
		/// appointments, with the storage and the scheduler that hold them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.schedulerStorage1 = new MySchedulerStorage(this.components);
			this.schedulerControl1 = new DevExpress.XtraScheduler.SchedulerControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.lbDescription = new DevExpress.XtraEditors.LabelControl();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			this.schedulerControl1.Storage = this.schedulerStorage1;
			this.schedulerControl1.Visible = false;
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Text = "Converting recurring appointments...";
			this.progressBar1.SetBounds(12, 36, 360, 18);
			this.lbDescription.Location = new System.Drawing.Point(12, 62);
			this.progressBar2.SetBounds(12, 86, 360, 18);
			this.ClientSize = new System.Drawing.Size(384, 118);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.progressBar1, this.lbDescription, this.progressBar2, this.schedulerControl1 });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmRecurrencyConverter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Recurring Appointments";
			this.ResumeLayout(false);
		}
	}
}

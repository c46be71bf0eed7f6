namespace ObvaNex
{
    /// <summary>
    /// The window a clinical control (ucClinicalBase) is popped out to: it hosts the control, filling the window,
    /// with the control's record name as its caption.
    /// </summary>
    public partial class frmClinicalNotes : DevExpress.XtraEditors.XtraForm
    {
        public frmClinicalNotes(ucClinicalBase Control)
        {
            Size = new System.Drawing.Size(800, 600);
            Control.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(Control);
            Control.Visible = true;
            Text = Control.RecordName;
        }
    }
}

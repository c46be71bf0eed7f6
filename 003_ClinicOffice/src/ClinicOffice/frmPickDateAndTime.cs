using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
	/// <summary>Asks for a date and time: OK takes the one in edDateTime.</summary>
	public class frmPickDateAndTime : XtraForm
	{
		public DateEdit edDateTime;
		public SimpleButton cmdOK;
		private SimpleButton cmdCancel;

		public frmPickDateAndTime()
		{
			// "g" is the culture's short date followed by its short time.
			edDateTime = new DateEdit { Location = new System.Drawing.Point(12, 12), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "g" };
			// OK starts disabled; while it stays so, Enter through AcceptButton does nothing.
			cmdOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 44), Enabled = false };
			cmdCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 44) };
			Controls.AddRange(new Control[] { edDateTime, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
			ClientSize = new System.Drawing.Size(224, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			Text = "Pick a date and time";
		}
	}
}

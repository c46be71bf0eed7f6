using System.Windows.Forms;

namespace ClinicOffice
{
	/// <summary>
	/// Shows a form that a FormManager method makes (the mail-scan notice's View log).
	/// </summary>
	public static class HelpFunctions
	{
		public static void FormContainer(Form aForm)
		{
			aForm.Show();
		}
	}

	/// <summary>
	/// Makes the forms that HelpFunctions.FormContainer shows.
	/// </summary>
	public static class FormManager
	{
		/// <summary>The log of the mail scans: the e-mail log.</summary>
		public static Form EmailScanProcessing()
		{
			return new frmEmailLog();
		}
	}
}

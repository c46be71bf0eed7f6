using DevExpress.XtraEditors;

namespace ClinicOffice
{
	/// <summary>
	/// A message to the user, with an OK button.
	/// </summary>
	public static class XPMessageBox
	{
		public static void Show(string Text)
		{
			XtraMessageBox.Show(Text, GlobalSettings.ApplicationTitle);
		}
	}
}

namespace ClinicOffice
{
	public static class cErrors
	{
		/// <summary>
		/// The product name followed by " - Error"; both parts are constants, so this is fixed when
		/// compiled.
		/// </summary>
		public const string CO_ERROR_DIALOG_CAPTION = cGlobals.PROP_APP_PRODUCT_NAME + " - Error";
	}
}

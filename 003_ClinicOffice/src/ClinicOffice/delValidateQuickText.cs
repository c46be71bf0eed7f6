namespace ClinicOffice
{
    /// <summary>Checks the text entered in frmQuickText; false, with ErrorMsg, keeps the box open.</summary>
    public delegate bool delValidateQuickText(string Text, out string ErrorMsg);
}

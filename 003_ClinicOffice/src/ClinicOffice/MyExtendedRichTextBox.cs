namespace ClinicOffice
{
    /// <summary>The rich text box the clinical summary shows its text in.</summary>
    public class MyExtendedRichTextBox : System.Windows.Forms.RichTextBox
    {
    }
}

using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>The edit in which a person is looked up: a text edit.</summary>
    public class MyPerLookupEdit : TextEdit
    {
    }
}

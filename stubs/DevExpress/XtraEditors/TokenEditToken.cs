// Stand-in for DevExpress.XtraEditors.TokenEditToken (DevExpress WinForms suite, not served here): one token
// of a token edit, its value and the text it shows.
namespace DevExpress.XtraEditors
{
    public class TokenEditToken
    {
        public object Value { get; set; }
        public string Description { get; set; }
    }
}

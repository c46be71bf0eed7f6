// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel (DevExpress WinForms
// suite, not served here): a label editor that keeps the links shown in its text.
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHypertextLabel : RepositoryItem
    {
        public List<string> Links { get; } = new List<string>();
    }
}

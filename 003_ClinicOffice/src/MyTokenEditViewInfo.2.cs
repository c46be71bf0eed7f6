/*
 * Subclasses DevExpress's TokenEditViewInfo, passing the repository item straight to the base.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ClinicOffice
{
  public class MyTokenEditViewInfo : TokenEditViewInfo
  {
    public MyTokenEditViewInfo(RepositoryItem item) : base(item)
    {
    }
  }
}

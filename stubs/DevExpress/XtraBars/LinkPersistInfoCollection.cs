// Stand-in for DevExpress.XtraBars.LinksPersistInfo (DevExpress WinForms suite, not served here): the
// designer's list of a sub-menu's links; each entry added becomes a link of the sub-menu.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class LinkPersistInfoCollection
    {
        private readonly BarItemLinkCollection m_links;

        public LinkPersistInfoCollection(BarItemLinkCollection links) { m_links = links; }

        public void AddRange(IEnumerable<LinkPersistInfo> infos)
        {
            foreach (LinkPersistInfo info in infos) m_links.Add(info.Item);
        }
    }
}

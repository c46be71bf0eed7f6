using ZenleVo;

namespace ObvaNex
{
    public partial class ucClinicalBase
    {
        /// <summary>The image of the control's kind of record (ImageIdx).</summary>
        protected cImageManager.ImageIndex m_ImageIdx;

        /// <summary>Shows the record's memo fields again; controls with memos override it.</summary>
        protected virtual void LoadMemos()
        {
        }

        /// <summary>Reads the record again and shows it.</summary>
        public virtual void RefreshData()
        {
            LoadRecord(id);
        }
    }
}

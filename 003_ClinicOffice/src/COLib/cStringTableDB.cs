using System.Text;

namespace COLib
{
    /// <summary>
    /// A table of strings held row by row (Rows x Cols items) that Combine joins into one text: the
    /// columns of a row with one separator, the rows with another.
    /// </summary>
    public class cStringTableDB
    {
        private readonly string[] m_items;
        private readonly int m_rows;
        private readonly int m_cols;
        private string m_text = "";

        public cStringTableDB(string[] Items, int Rows, int Cols)
        {
            m_items = Items;
            m_rows = Rows;
            m_cols = Cols;
        }

        public void Combine(string ColSeparator, string RowSeparator)
        {
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < m_rows; r++)
            {
                if (r > 0) sb.Append(RowSeparator);
                for (int c = 0; c < m_cols; c++)
                {
                    if (c > 0) sb.Append(ColSeparator);
                    sb.Append(m_items[r * m_cols + c]);
                }
            }
            m_text = sb.ToString();
        }

        public override string ToString()
        {
            return m_text;
        }
    }
}

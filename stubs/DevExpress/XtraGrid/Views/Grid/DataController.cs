// Stand-in for DevExpress.XtraGrid.Views.Grid.DataController (DevExpress WinForms suite, not served
// here): the filter a grid's find panel builds from typed text.
namespace DevExpress.XtraGrid.Views.Grid
{
    public static class DataController
    {
        /// <summary>The find text as a filter: the words a row's text must hold (each word, or the
        /// whole text when AllWords is false is given as one).</summary>
        public static string CreateGroupRowFilter(string Text, bool AllWords)
        {
            return (Text ?? "").Trim();
        }
    }
}

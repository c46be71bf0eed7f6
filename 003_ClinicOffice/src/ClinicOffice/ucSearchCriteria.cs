using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// A grid report's search: the field to search and the value its text starts with (or, from code,
    /// a WHERE clause); Search runs the report on the grid frame.
    /// </summary>
    public class ucSearchCriteria : UserControl
    {
        private readonly ucGrid2Base m_grid;
        public readonly ComboBox cbSearchField;
        public readonly TextBox txtSearchValue;
        private readonly Button btSearch;

        public ucSearchCriteria(ucGrid2Base Grid)
        {
            m_grid = Grid;
            Height = 34;
            Controls.Add(new Label { Text = "Search", Left = 6, Top = 9, Width = 50 });
            cbSearchField = new ComboBox { Left = 60, Top = 6, Width = 160, DropDownStyle = ComboBoxStyle.DropDown };
            txtSearchValue = new TextBox { Left = 226, Top = 6, Width = 200 };
            btSearch = new Button { Text = "Search", Left = 432, Top = 5, Width = 80 };
            btSearch.Click += (s, e) => PerformSearch();
            Controls.AddRange(new Control[] { cbSearchField, txtSearchValue, btSearch });
        }

        /// <summary>The field searched (a column of the report); empty for none.</summary>
        public string SearchFieldDisplay
        {
            get { return cbSearchField.Text; }
            set { cbSearchField.Text = value ?? ""; }
        }

        /// <summary>The text the field's values start with; empty for all rows.</summary>
        public object SearchValue
        {
            get { return txtSearchValue.Text; }
            set { txtSearchValue.Text = Convert.ToString(value); }
        }

        /// <summary>A WHERE clause for the next search, which then takes the place of the field and value.</summary>
        public string WhereClause { get; set; } = "";

        /// <summary>The fields to choose from, keeping the one chosen.</summary>
        public void SetFields(IEnumerable<string> Fields)
        {
            string chosen = SearchFieldDisplay;
            cbSearchField.Items.Clear();
            cbSearchField.Items.AddRange(Fields.Cast<object>().ToArray());
            SearchFieldDisplay = chosen;
        }

        public void PerformSearch()
        {
            string where = WhereClause;
            WhereClause = "";
            m_grid.RunReport(SearchFieldDisplay, SearchValue, where);
        }
    }
}

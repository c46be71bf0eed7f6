using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>
    /// The address box's look-up (MyEmailEdit): the addresses it knows (Email, DisplayName), shown as those that hold the
    /// text being typed; a click (MouseUp) or Enter picks the focused one.
    /// </summary>
    public class MyEmailEditLookup : GridControl
    {
        private readonly DataTable m_emails = new DataTable();

        public new event EventHandler MouseUp;
        public event EventHandler EnterPressed;

        public GridView CurrentView { get; } = new GridView();

        public MyEmailEditLookup()
        {
            m_emails.Columns.Add("Email");
            m_emails.Columns.Add("DisplayName");
            CurrentView.GridControl = this;
            MainView = CurrentView;
            CurrentView.OptionsBehavior.Editable = false;
            DataSource = m_emails.DefaultView;
            base.MouseUp += (s, e) => MouseUp?.Invoke(this, EventArgs.Empty);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) EnterPressed?.Invoke(this, EventArgs.Empty); };
        }

        /// <summary>The focused address ("" when there is none).</summary>
        public string Email
        {
            get
            {
                DataRow row = CurrentView.GetDataRow(Math.Max(CurrentView.FocusedRowHandle, 0));
                return row == null ? "" : Convert.ToString(row["Email"]);
            }
        }

        /// <summary>The addresses of a table with the columns Email and DisplayName, in place of those known.</summary>
        public void SetSourceTable(DataTable Value)
        {
            m_emails.Rows.Clear();
            foreach (DataRow row in Value.Rows)
                m_emails.Rows.Add(row["Email"], row["DisplayName"]);
        }

        public void AddEmail(MailBee.Mime.EmailAddress Email) { AddEmail(Email.Email, Email.DisplayName); }

        public void AddEmail(string Email, string DisplayName) { m_emails.Rows.Add(Email, DisplayName); }

        /// <summary>Shows the addresses whose address or name holds the text (any case), the first focused.</summary>
        public void Filter(string Text)
        {
            string like = CoreUtils.Str.AllTrim(Text).Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            m_emails.DefaultView.RowFilter = "Email LIKE '%" + like + "%' OR DisplayName LIKE '%" + like + "%'";
            CurrentView.FocusedRowHandle = 0;
        }

        public void Down() { if (CurrentView.FocusedRowHandle < CurrentView.DataRowCount - 1) CurrentView.FocusedRowHandle++; }

        public void Up() { if (CurrentView.FocusedRowHandle > 0) CurrentView.FocusedRowHandle--; }
    }
}

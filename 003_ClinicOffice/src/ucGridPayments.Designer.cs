using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ClinicOffice
{
	partial class ucGridPayments
	{
		private RepositoryItemComboBox repositoryItem_luMedicalCode;
		private TextEdit luMedicalCode;
		private LabelControl lbDate_Filter;
		private ucDateFilter scDateFilter;
		private cEventsView bandedGridViewEvents1;
		private System.Windows.Forms.Panel pnFilter;
		/// <summary>The medical code entry of this program's instance.</summary>
		private string strMedicalEntry;

		/// <summary>
		/// The payments (events) the list loads: InitialConstraint, a condition on them in place of the period;
		/// setting it lists them again.
		/// </summary>
		private class cEventsView
		{
			private string m_constraint = "";
			public event EventHandler ConstraintChanged;

			public string InitialConstraint
			{
				get { return m_constraint; }
				set { m_constraint = value ?? ""; ConstraintChanged?.Invoke(this, EventArgs.Empty); }
			}
		}
	}
}

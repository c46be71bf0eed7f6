using System;
using System.Windows.Forms;

namespace ClinicOffice
{
	/// <summary>
	/// The days a list's rows are limited to: from and to (the last month until the user chooses others).
	/// </summary>
	public class ucDateFilter : UserControl
	{
		private readonly DateTimePicker m_from = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100, Dock = DockStyle.Left };
		private readonly DateTimePicker m_to = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100, Dock = DockStyle.Left };

		/// <summary>Raised when the days change.</summary>
		public event EventHandler PeriodChanged;

		public ucDateFilter()
		{
			m_from.Value = DateTime.Today.AddMonths(-1);
			m_to.Value = DateTime.Today;
			Controls.Add(m_to);
			Controls.Add(new Label { Text = "to", AutoSize = true, Dock = DockStyle.Left });
			Controls.Add(m_from);
			Height = m_from.Height;
			Width = 230;
			m_from.ValueChanged += (s, e) => PeriodChanged?.Invoke(this, EventArgs.Empty);
			m_to.ValueChanged += (s, e) => PeriodChanged?.Invoke(this, EventArgs.Empty);
		}

		public DateTime From { get { return m_from.Value.Date; } set { m_from.Value = value; } }
		public DateTime To { get { return m_to.Value.Date; } set { m_to.Value = value; } }

		/// <summary>Limits the list to the period: UserRange, the days the user chose.</summary>
		public void SelectPeriod(Search.DateRange Range)
		{
			PeriodChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

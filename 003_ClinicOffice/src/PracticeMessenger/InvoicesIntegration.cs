using System;
using System.Collections.Generic;
using CO_DB;

namespace PracticeMessenger
{
	/// <summary>
	/// The invoice that the invoices list hands to the screen it shows next (Open Patient, Open Clinical Notes).
	/// </summary>
	public static class InvoicesIntegrationMck
	{
		public static long InvoiceID { get; private set; }

		public static void Create(ClinicOffice.ucGrid2Base.RowId Row)
		{
			InvoiceID = Row == null ? 0 : Row.id;
		}
	}
}

namespace PracticeMessageIntegration
{
	/// <summary>A change that a list sends to be made to the records.</summary>
	public abstract class IntegratorMessage
	{
		/// <summary>Makes the change in the database.</summary>
		public abstract void Apply();
	}

	/// <summary>An invoice's PAR (printed) mark set or cleared.</summary>
	public class InvoiceParBillChangedIntegrator
	{
		public long id;
		public bool oldVal, newVal;

		public IntegratorMessage ToIntegratorMessage()
		{
			return new ParMessage(this);
		}

		private class ParMessage : IntegratorMessage
		{
			private readonly InvoiceParBillChangedIntegrator m_change;
			public ParMessage(InvoiceParBillChangedIntegrator Change) { m_change = Change; }

			public override void Apply()
			{
				SQL.Execute("UPDATE invoice SET par_printed = {0}, par_date = CASE WHEN {0} THEN now() END WHERE id = {1}",
					CommandFlags.Parameters, m_change.newVal, m_change.id);
			}
		}
	}
}

namespace PracticeCommon
{
	/// <summary>How the words of a name search match: each word on its own, anywhere in the name.</summary>
	public enum SearchType
	{
		Words
	}

	/// <summary>The screens another list can open for the record it hands over (InvoicesIntegrationMck), and the lists'
	/// names.</summary>
	public static class Common
	{
		public const string PatientCardTitle = "Patient";
		public const string PatientCardPath = "patient";
		public const string ClinicalNotesTitle = "Clinical Notes";
		public const string ClinicalNotesPath = "clinical_notes";
		public const string PatientFlowSettingsTitle = "Clinical Summary";
		public const string PatientFlowSettingsPath = "clinical_summary";
		public const string operation = "open";

		/// <summary>The lists whose rows carry a receivable summary (Data_Payment_ReceivableSummary): the payments.</summary>
		public enum GridSortName
		{
			Caladium
		}
	}

	public static class SharedOfcFunctions
	{
		/// <summary>Opens the screen at Path for the patient of the invoice handed over; a screen the program does not
		/// have opens nothing.</summary>
		public static void DPSShowApp(string Title, string Path, string Operation)
		{
			object per = SQL.Scalar("SELECT per_id FROM invoice WHERE id = {0}", CommandFlags.Parameters, PracticeMessenger.InvoicesIntegrationMck.InvoiceID);
			var controller = ClinicOffice.cGlobals.MainForm?.Controller as ClinicOffice.cController;
			if (controller == null || per == null || per == DBNull.Value)
				return;
			if (Path == Common.PatientCardPath)
				controller.ShowCorrectPerEditor(Convert.ToInt64(per));
			else if (Path == Common.ClinicalNotesPath)
				controller.ShowCNEditor(Convert.ToInt64(per));
		}
	}

	/// <summary>Joins the parts of a search condition.</summary>
	public class SqlHelper
	{
		private readonly List<string> m_parts = new List<string>();

		public void Append(string Part)
		{
			m_parts.Add(Part);
		}

		public string Condition
		{
			get { return string.Concat(m_parts); }
		}
	}
}

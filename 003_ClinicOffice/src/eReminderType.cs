using System;

namespace ClinicOffice
{
	/// <summary>
	/// These are bit flags, so SMS | Email is 3, and 0 means none are set.
	/// </summary>
	[Flags] public enum eReminderType
	{
		Unknown = 0,
		SMS = 1,
		Email = 2,
		Letter = 4,
		/// <summary>What frmContactPatient's message is about.</summary>
		Recall = 8,
		Appointment = 16
	}
}

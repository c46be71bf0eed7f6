namespace ClinicOffice
{
	/// <summary>
	/// Patient is 0, the default. The SMS controller's record kinds follow Recall.
	/// </summary>
	public enum eMsgSrcType
	{
		Unknown = -1,
		Patient = 0,
		Appointment = 1,
		Recall = 2,
		simpleMsg,
		patientAppt,
		recallInvoke,
		intakeQForm,
		patReview,
		installment
	}
}

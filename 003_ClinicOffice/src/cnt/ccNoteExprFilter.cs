namespace cnt
{
    /// <summary>The patient notes that a note filter picks (CDoctorNoteEngine).</summary>
    public enum ccNoteExprFilter
    {
        /// <summary>The patient's own notes.</summary>
        CLINIC_NOTES,
        /// <summary>The patient's flags that warn of nothing (general and low priority).</summary>
        NonAlert,
        /// <summary>Note templates: the program keeps none for a patient.</summary>
        Templates,
        /// <summary>The patient's admin flags.</summary>
        Warnings,
        /// <summary>Medications: the program keeps none.</summary>
        Medications,
        /// <summary>Allergies: the program keeps none.</summary>
        Allergies,
        /// <summary>The patient's clinical flags.</summary>
        MedicalWarnings
    }
}

/*
 * Record kinds with fixed, explicit numbers: kinds 1 to 38, then the MAX counter, then further
 * kinds from 100 up.
 */
namespace ClinicOffice
{
    public enum eRecordType
    {
        Unknown = 0,
        Appointment = 1,
        Patient = 2,
        Contact = 3,
        Staff = 4,
        Invoice = 5,
        Payment = 6,
        Credit = 7,
        Refund = 8,
        Item = 9,
        PO = 10,
        Quote = 11,
        Ticket = 12,
        ClinicalNotes = 13,
        /// <summary>
        /// Values 0 to 13 match the eEditorType members of the same name, but from here they part:
        /// Charge is 20 here and 14 there, so a cast between the two holds only up to
        /// ClinicalNotes.
        /// </summary>
        Case = 14,
        Session = 15,
        Image = 16,
        File = 17,
        Form = 18,
        VisualNote = 19,
        Charge = 20,
        ActLog = 21,
        AuxPer = 22,
        Company = 23,
        Task = 24,
        Consent = 25,
        Doc = 26,
        Msg = 27,
        AppType = 28,
        AppStatus = 29,
        AppWait = 30,
        Recall = 31,
        Flag = 32,
        PCRule = 33,
        Alloc = 34,
        Hours = 35,
        Team = 36,
        Report = 37,
        EDocs = 38,

        /// <summary>
        /// MAX_eRecordType is 39, one past EDocs at 38; the kinds from 100 up lie above it, so a
        /// range check against it excludes them.
        /// </summary>
        MAX_eRecordType,

        // Types the editors name that the program has no table of.
        irScribble = 100,
        irLetterMerge = 101,
        irMail = 102,
        Vehicle = 103,
        Doctor = 104,
        MedicamentTemplate = 105,
        LetterTemplate = 106,
        Referral = 107,
        Referral_Template = 108,
        MedialMixer = 109,
        Receipt = 110,

        /// <summary>A patient's clinical notes, as the recalls panel names them.</summary>
        TrackingView = ClinicalNotes
    }
}

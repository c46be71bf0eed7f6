/*
 * Runs a dialog that picks where a person's checked files are filed and then imports them.
 * Changing the record type calls CalcSaveLocations, which reads rgPtLocation, queries the
 * database, sets SaveLocation and the case or session id, and rewrites the option descriptions. OK
 * runs ValidateAndSave, which checks the chosen location, imports each checked file through one
 * frmImportDocAnotherImage, and copies the ids it validated into the public properties. A caller
 * can pass SaveLocation, SaveToCasID and SaveToSessID to ShowDocumentSavedLocation to open the
 * matching view. SetupUIVerb sets the verb that the prompts and messages use.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using ZenleVo;
using System.Windows.Forms;
using System.IO;
using frmPatientManager = ClinicOffice.frmEditorPatient;
using frmContactManager = ClinicOffice.frmEditorContact;
using frmStaffManager = ClinicOffice.frmEditorStaff;
using cMisc = ClinicOffice.cDBForms;

namespace ClinicOffice
{
	public partial class frmSaveDocsToPer : DevExpress.XtraEditors.XtraForm
	{
		#region ======= Internal Data =======
		/// <summary>
		/// Selects both the store a save goes to and the manager form that
		/// ShowDocumentSavedLocation opens. Undefined (0) is also the property's default value, and
		/// ValidateAndSave refuses to save while it is set.
		/// </summary>
		public enum eDocSaveLocation
		{
			Undefined = 0,
			PatientDocs = 1,
			PatientCN_Pt = 2,
			PatientCN_Case = 3,
			PatientCN_Sess = 4,
			ContactDocs = 5,
			StaffDocs = 6
		}
		/// <summary>
		/// Verb given to SetupUIVerb; it is lowercased into the prompts and warnings of
		/// ValidateAndSave.
		/// </summary>
		string m_verb;
		/// <summary>
		/// Caption form of the verb, passed to the import form's constructor.
		/// </summary>
		string m_verbCap;
		#endregion ======= Internal Data =======

		#region ======= Properties =======
		public bool ShowFiles { get; set; }
		/// <summary>
		/// Set only by CalcSaveLocations and remains Undefined until a location branch completes.
		/// </summary>
		public frmSaveDocsToPer.eDocSaveLocation SaveLocation { get; private set; }
		/// <summary>
		/// Cleared on every recalculation, set for the case location, and overwritten at the end of
		/// a save with the value that ValidateAndSave checked.
		/// </summary>
		public System.Nullable<long> SaveToCasID { get; private set; }
		/// <summary>
		/// Follows the same pattern as SaveToCasID, but for the session location.
		/// </summary>
		public System.Nullable<long> SaveToSessID { get; private set; }
		public bool OfferShowAfterSave { get; set; }
		#endregion ======= Properties =======

		#region ======= Constructors =======
		public frmSaveDocsToPer()
		{
			InitializeComponent();
		}
		/// <summary>
		/// This runs on FormClosed, so an empty file list reports OK whichever button closed the
		/// form.
		/// </summary>
		private void frmSaveDocsToPer_FormClosed(object sender, FormClosedEventArgs e)
		{
			// If there is no data we need to import, we're done, fake acceptance from the user and kickstart saving document (no filenames into this form passed) also kickstart import to take care of Data import
			if (this.clbFiles.Items.Count == 0)
			{
				this.DialogResult = DialogResult.OK;
			}
		}
		#endregion ======= Constructors =======

		#region ======= UI Methods =======
		/// <summary>
		/// Locks the person and location pickers so that a person and location preset by the caller
		/// cannot be changed.
		/// </summary>
		public void MakePerReadOnly()
		{
			edPerID.Enabled = false;
			rgPtLocation.Enabled = false;
		}
		private void lbSelectAll_Click(object sender, EventArgs e)
		{
			// The bound is Count-1 inclusive, so an empty list runs no iterations.
			for (int i = 0, loopTo = this.clbFiles.Items.Count - 1; i <= loopTo; i++)
				this.clbFiles.SetItemChecked(i, true);
		}
		private void lbSelectNone_Click(object sender, EventArgs e)
		{
			for (int i = 0, loopTo = this.clbFiles.Items.Count - 1; i <= loopTo; i++)
				this.clbFiles.SetItemChecked(i, false);
		}
		/// <summary>
		/// The dialog closes only when ValidateAndSave returns true, and a false result keeps it
		/// open for correction.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			if (ValidateAndSave()) DialogResult = DialogResult.OK;
		}
		private void edPerID_OnPerChanged(object sender, long? per_id)
		{
			reloadData();
		}
		/// <summary>
		/// The location is recomputed before the height is updated.
		/// </summary>
		private void rgRecType_SelectedIndexChanged(object sender, EventArgs e)
		{
			CalcSaveLocations();
			UpdateUIHeight();
		}
		/// <summary>
		/// For example, "Scan" gives m_verbCap "Scanned", while "Import" gives "Import" unchanged.
		/// </summary>
		public void SetupUIVerb(string Verb)
		{
			m_verb = Verb;
			switch (Verb)
			{
				case "Scan":
					{
						m_verbCap = "Scanned";
						break;
					}
				default:
					{
						m_verbCap = Verb;
						break;
					}
			}
		}
		#endregion ======= UI Methods =======

		#region ======= Utility Methods =======
		/// <summary>
		/// Clears both ids first so that an earlier case or session choice cannot carry over. It
		/// then switches on rgPtLocation's index: 0 is patient documents, 1 the patient EHR, 2 a
		/// case and 3 a session. Any other index leaves SaveLocation as it was.
		/// </summary>
		private void CalcSaveLocations()
		{
			SaveToCasID = null;
			SaveToSessID = null;
			switch (this.rgPtLocation.SelectedIndex)
			{
				case 0:
					{
						// Looks up per_patientid for the selected person and puts that person's
						// lookup name in the first option's description.
						this.rgRecType.Properties.Items[0].Description = "Document will be saved in the patient documents for " + cPersonLookupEdit.LookupName(cDBMisc.ExecQueryScalarValue<long?>(cCO.m_ConnectString, "SELECT per_patientid FROM Persons WHERE Person_id = ?", false, cDBMisc.DBP("@Person_id", SelectedPerID)));
						this.SaveLocation = eDocSaveLocation.PatientDocs;
						break;
					}
				case 1:
					{
						// Check if patient has any progress notes, if not, force the location to inside case
						if (cDBMisc.ExecQueryScalarValue<long>(cCO.m_ConnectString, "SELECT COUNT(*) FROM progressnotes WHERE Case_id IN (SELECT Case_id FROM Cases WHERE per_ID = ? OR per_CareOf = ?)", false, cDBMisc.DBP("@per_id1", SelectedPerID), cDBMisc.DBP("@per_id2", SelectedPerID)) == 0L)
						{
							// Moves the radio group to the case option and leaves this pass
							// without setting SaveLocation or any description.
							rgPtLocation.EditValue = 2;
							break;
						}
						this.rgRecType.Properties.Items[1].Description = "Document will be saved in the patient EHR for " + cPersonLookupEdit.LookupName(cDBMisc.ExecQueryScalarValue<long?>(cCO.m_ConnectString, "SELECT per_patientid FROM Persons WHERE Person_id = ?", false, cDBMisc.DBP("@Person_id", SelectedPerID)));
						this.SaveLocation = eDocSaveLocation.PatientCN_Pt;
						break;
					}
				case 2:
					{
						// Counts cases in which the person is the patient or the care-of person.
						// With none, the method warns and returns with both ids null and
						// SaveLocation unchanged.
						if (cDBMisc.ExecQueryScalarValue<long>(cCO.m_ConnectString, "SELECT COUNT(*) FROM Cases WHERE per_ID = ? OR per_CareOf = ?", false, cDBMisc.DBP("@per_id1", SelectedPerID), cDBMisc.DBP("@per_id2", SelectedPerID)) == 0L)
						{
							xtraMessageBox.Warning("Patient has no cases.  Cannot save into case");
							return;
						}
						SaveToCasID = this.SelectedCaseID;
						this.rgRecType.Properties.Items[2].Description = "Document will be saved in the patient EHR for the " + this.SelectedCaseDescription + " case";
						this.SaveLocation = eDocSaveLocation.PatientCN_Case;
						break;
					}
				case 3:
					{
						// Counts notes across all of the person's cases whose DateSOAP falls on
						// the selected date; CONVERT(DATE, ...) drops the time part before
						// comparing.
						if (cDBMisc.ExecQueryScalarValue<long>(cCO.m_ConnectString, "SELECT COUNT(*) FROM progressnotes INNER JOIN vwCase ON vwCase.Case_id=progressnotes.case_id WHERE (per_ID = ? OR per_CareOf = ?) AND CONVERT(DATE, progressnotes.DateSOAP) = ?", false, cDBMisc.DBP("@per_id1", SelectedPerID), cDBMisc.DBP("@per_id2", SelectedPerID), cDBMisc.DBP("@session_date", this.SelectedSessionDate.Date)) == 0L)
						{
							xtraMessageBox.Warning("Patient has no progress notes for " + cdxDateEdit.DWDMY(this.SelectedSessionDate));
							return;
						}
						// The note is found by the selected case and date rather than by person,
						// so it may differ from the notes counted above.
						SaveToSessID = cDBMisc.ExecQueryScalarValue<long>(cCO.m_ConnectString, "SELECT ProgressNote_id FROM progressnotes WHERE case_id = ? AND CONVERT(DATE, progressnotes.DateSOAP) = ?", false, cDBMisc.DBP("@case_id", this.SelectedCaseID), cDBMisc.DBP("@session_date", this.SelectedSessionDate.Date));
						// The session is named in the description from that note's prescriptions
						// column.
						this.rgRecType.Properties.Items[3].Description = "Document will be saved within the patient EHR for the " + cDBMisc.ExecQueryScalarValue<string>(cCO.m_ConnectString, "SELECT prescriptions FROM progressnotes WHERE case_id = ? AND CONVERT(DATE, progressnotes.DateSOAP) = ?", false, cDBMisc.DBP("@case_id", this.SelectedCaseID), cDBMisc.DBP("@session_date", this.SelectedSessionDate.Date)) + " session";
						this.SaveLocation = eDocSaveLocation.PatientCN_Sess;
						break;
					}
			}
		}
		/// <summary>
		/// A false return keeps the dialog open, and true lets btOK close it with OK. The steps run
		/// in order: confirm an empty selection, reject Undefined, show the wait form, run the
		/// checks for the location, stop early for a session, then import each file. An exception
		/// outside the per-file import is reported by the outer catch, and the method still returns
		/// true.
		/// </summary>
		private bool ValidateAndSave()
		{
			// These locals hold only what this call validated, and they are copied into
			// SaveToCasID and SaveToSessID at the end.
			System.Nullable<long> savedToContactID_ID = null;
			System.Nullable<long> savedToCasID = null;
			System.Nullable<long> savedToSessID = null;
			string savedToLocationDescr = null;
			SplashScreenManager ssm = null;
			try
			{
				// Check if any files were selected

				string[] files = new string[] { };
				// With nothing checked, answering No returns false, while Yes continues with an
				// empty files array.
				if (CheckedFiles.Count == 0)
				{
					if (xtraMessageBox.AskDefaultNo("No files are selected, are you sure you don't want to " + this.m_verb.csToLower() + " any files?") == DialogResult.No)
						return false;
				}
				else
				{
					files = CheckedFiles.csToArray();
				}
				if (SaveLocation == eDocSaveLocation.Undefined)
				{
					xtraMessageBox.Warning("Unable to " + m_verb.csToLower() + " document, the \"save \" location is undefined");
					return false;
				}
				// Shown after the cheap checks; the finally block closes it on every exit path.
				ssm = new SplashScreenManager(this, typeof(wfrmWait), true, false);
				ssm.ShowWaitForm();
				string cnBasePath = cDBMisc.GetBasePath();
				if (SaveLocation == eDocSaveLocation.ContactDocs)
				{
					// Reads the first vwcase row for the person; when there is no row, Rows[0]
					// throws, and the outer catch reports the error.
					savedToContactID_ID = (long?)cDBMisc.ExecDataTable(cCO.m_ConnectString, "select per_id, per_ContactID_ID from vwcase where per_ID = (@per_ID)", false, cDBMisc.DBP("@per_ID", SelectedPerID)).Rows[0].ItemEx("per_contactid_id");
					if (!cImage.CanSaveContactImages(cCO.m_ConnectString, cnBasePath))
					{
						xtraMessageBox.Warning("Contact Image directory '" + cImage.GetContactImageDir(cnBasePath) + "' is not accessible - please make sure it exists and is shared with write permissions.");
						return false;
					}
				}
				else if (SaveLocation == eDocSaveLocation.PatientCN_Case)
				{
					// Re-reads the current case selection at OK time instead of relying on the
					// value CalcSaveLocations stored.
					SaveToCasID = this.SelectedCaseID;
					if (SaveToCasID == null)
					{
						xtraMessageBox.Warning("No case selected.  Can't " + m_verb.csToLower() + " in Case");
						return false;
					}
					savedToCasID = SaveToCasID;
				}
				else if (SaveLocation == eDocSaveLocation.PatientCN_Sess)
				{
					// Re-queries the note for the selected case and date, as CalcSaveLocations
					// does.
					SaveToSessID = cDBMisc.ExecQueryScalarValue<long>(cCO.m_ConnectString, "SELECT ProgressNote_id FROM progressnotes WHERE case_id = ? AND CONVERT(DATE, progressnotes.DateSOAP) = ?", false, cDBMisc.DBP("@case_id", this.SelectedCaseID), cDBMisc.DBP("@session_date", this.SelectedSessionDate.Date));
					if (SaveToSessID == null)
					{
						xtraMessageBox.Warning("No session selected.  Can't " + m_verb.csToLower() + " in session");
						return false;
					}
					savedToSessID = SaveToSessID;
				}
				bool problemDuringSave = false;
				string savedLocationMsg = null;

				// Progress notes have their own wizard
				if (SaveLocation == eDocSaveLocation.PatientCN_Sess)
				{
					// A session location stops here with a pointer message and returns true, so no
					// file is imported and the dialog closes with OK.
					XtraMessageBox.Show(this, "To save files for an EHR note, please use the Session Manager to open the progress note, and the Document button to automatically save incoming documents for that note.", "Document Scanning and Import", MessageBoxButtons.OK);
					return true;
				}

				if (CheckedFiles.Count == 0)
				{
					// No files to import.  We are just creating a stub filing location and don't want to create the filing record
					ssm.CloseWaitForm();
				}
				else
				{
					// The wait form is closed before importing, and the check on
					// IsSplashFormVisible keeps the finally block from closing it a second time.
					if (ssm.IsSplashFormVisible) ssm.CloseWaitForm();

					string verbCap = this.m_verbCap;
					// One import form serves every file, and only SourceFilePath changes between
					// iterations.
					frmImportDocAnotherImage frm = new frmImportDocAnotherImage(verbCap);
					frm.PerID = SelectedPerID.Value;

					for (int i = 0; i < files.Length; i++)
					{
						if (i == 0)
						{
							string fileExtension = Path.GetExtension(files[i]);
							// The title is set only for the first file, for example Title
							// "Referral" with "a.pdf" gives "Referral.pdf", and later files keep
							// it.
							frm.edTitle.Text = Title + fileExtension;
						}
						frm.SourceFilePath = files[i];
						try
						{
							// ImportFile reports the location description through
							// savedToLocationDescr, and the second out value is not used here.
							frm.ImportFile(out savedToLocationDescr, out int longint_othevalue, false);
						}
						catch (IOException exexx)
						{
							// An IOException whose message contains "Access denied" gets an error
							// shown over the import form. Every failure returns false and skips
							// the remaining files, while the files before it have already been
							// imported.
							if (exexx.Message.Contains("Access denied"))
							{
								xtraMessageBox.Error(frm, exexx.Message, "Document Scanning/Access", MessageBoxButtons.OK);
								return false;
							}
							problemDuringSave = true;
							xtraMessageBox.Warning("File " + frm.edTitle.ToStr() + " could not be saved in " + savedToLocationDescr + ". " + exexx.ToStr());
							return false;
						}
						catch (Exception exexx)
						{
							problemDuringSave = true;
							xtraMessageBox.Warning("File " + frm.edTitle.ToStr() + " could not be saved in " + savedToLocationDescr + ". " + exexx.ToStr());
							return false;
						}

						// Only patient documents build a result message here, one per file, so the
						// last file's message is the one kept.
						if (this.SaveLocation == eDocSaveLocation.PatientDocs)
						{
							savedToContactID_ID = null;
							savedToCasID = null;
							savedToSessID = null;
							savedToLocationDescr = "patient documents";
							if (problemDuringSave)
							{
								if (savedLocationMsg.csHasNoContent())
									savedLocationMsg = "File " + frm.edTitle.ToStr() + " could not be saved in " + savedToLocationDescr + ". Details unknown";
							}
							else
							{
								savedLocationMsg = "File " + frm.edTitle.ToStr() + " " + m_verb.csToLower() + " as " + savedToLocationDescr;
							}
						}
					}
				}

				// For patient documents, patient EHR and contact documents both ids end null; for
				// a case, SaveToCasID keeps the case id.
				SaveToCasID = savedToCasID;
				SaveToSessID = savedToSessID;
			}
			catch (Exception ex)
			{
				xtraMessageBox.Error("Error saving file! " + ex.Message);
			}
			finally
			{
				if (ssm != null && ssm.IsSplashFormVisible) ssm.CloseWaitForm();
			}
			return true;
		}

		/// <summary>
		/// Opens the view that matches a saved location. Only the case and session branches pass on
		/// the extra ids, and Undefined matches no case and does nothing.
		/// </summary>
		public static void ShowDocumentSavedLocation(frmSaveDocsToPer.eDocSaveLocation Location, long PerID, System.Nullable<long> SavedToCasID, System.Nullable<long> SavedToSessID)
		{
			switch (Location)
			{
				case eDocSaveLocation.PatientDocs:
					{
						// The patient document prompt is opened with the empty dialog host's
						// origin table.
						cPatientDocLookupEdit.PromptPatientDoc(cCO.m_ConnectString, cCN_Dialog_Host.EMPTY.OriginFormTable, PerID, false, false);
						break;
					}
				case eDocSaveLocation.PatientCN_Pt:
					{
						cMisc.ShowDBForm(typeof(frmPatientManager), "Documents", PerID);
						break;
					}
				case eDocSaveLocation.PatientCN_Case:
					{
						cMisc.ShowDBForm(typeof(frmPatientManager), "Documents", PerID, SavedToCasID);
						break;
					}
				case eDocSaveLocation.PatientCN_Sess:
					{
						cMisc.ShowDBForm(typeof(frmPatientManager), "Documents", PerID, SavedToCasID, SavedToSessID);
						break;
					}
				case eDocSaveLocation.ContactDocs:
					{
						cMisc.ShowDBForm(typeof(frmContactManager), "Documents", PerID);
						break;
					}
				case eDocSaveLocation.StaffDocs:
					{
						cMisc.ShowDBForm(typeof(frmStaffManager), "Documents", PerID);
						break;
					}
			}
		}
		#endregion ======= Utility Methods =======

		#region ======= Cleanup =======
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion ======= Cleanup =======

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btOK;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Its OnPerChanged event triggers reloadData.
		/// </summary>
		private MyPerLookupEdit edPerID;
		private DevExpress.XtraEditors.LabelControl lbPer;
		/// <summary>
		/// Lists the candidate files; only the checked ones feed CheckedFiles and the import loop.
		/// </summary>
		private DevExpress.XtraEditors.CheckedListBoxControl clbFiles;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		/// <summary>
		/// Index 0 to 3 maps to patient documents, patient EHR, case and session in
		/// CalcSaveLocations.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup rgPtLocation;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DraraTix.HyperlinkLabel lbSelectAll;
		private DraraTix.HyperlinkLabel lbSelectNone;
		private DevExpress.XtraEditors.LabelControl label1;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlFiles;
		private DraraTix.CaptionBar captionBar1;
		private System.Windows.Forms.Panel pnlPer;
		private System.Windows.Forms.Panel pnlRecType;
		private DevExpress.XtraEditors.LabelControl lbPerName;
		/// <summary>
		/// CalcSaveLocations rewrites the descriptions of items 0 to 3.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup rgRecType;
		private System.Windows.Forms.Panel pnlPtLocation;
		private System.Windows.Forms.Panel pnlShowAfterSave;
		private DevExpress.XtraEditors.CheckEdit cbShowAfterSave;
		private DraraTix.HelpPanel helpPanel1;
		private DevExpress.XtraEditors.SimpleButton btLater;
	}
}

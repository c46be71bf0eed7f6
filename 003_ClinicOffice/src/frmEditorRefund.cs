/*
 * Edits one refund record, kept as Records[0] of the base record editor, and ties it to the credit
 * note or payment receipt it refunds. ExecuteCommand either prepares a new refund from a cCredit
 * or cPay, filling defaults and a maximum amount, or loads a saved refund by ID; the base editor's
 * hooks then set buttons and derived values. Before a save the editors are copied into the refund
 * and a cAlloc is built for the source; afterwards the allocation is saved under the refund's ID,
 * the payment-link row is stamped and a receipt may print. Card refunds can go to payment
 * terminals or providers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using cPay = CO_DB.cPay;
using cPaydoo = FenleRel.cPaydoo_v1;
using cWorldpay = FenleRel.cWorldpay;

namespace ClinicOffice
{
    public partial class frmEditorRefund : frmEditorBaseRec
    {
        /// <summary>
        /// The refund being edited; code that replaces it (ResetInterface, OnAfterLoadRecord) also
        /// puts the new object in Records[0] so both stay the same.
        /// </summary>
        private cRefund m_Refund;
        /// <summary>
        /// Allocation tying the refund to its source document. It is created in OnBeforeSaveRecord
        /// only when a source is set, and saved after the refund, once the refund has an ID.
        /// </summary>
        private cAlloc m_Alloc;
        /// <summary>
        /// Source documents of the refund. ResetInterface clears both and each setup method then
        /// sets only one, which decides how OnBeforeSaveRecord fills the allocation.
        /// </summary>
        private cCredit m_Credit;
        private cPay m_Pay;
        /// <summary>
        /// Largest amount ValidateForm accepts. It is 0 after ResetInterface, so for a refund with
        /// no source any positive amount exceeds it and gets the amount rule.
        /// </summary>
        private decimal m_maxRefund;
        /// <summary>
        /// When true, the next save launches receipt printing once and clears the flag;
        /// OnAfterLoadRecord sets it for refunds already allocated.
        /// </summary>
        private bool m_reportNumAfterSave;
        /// <summary>
        /// ID of the refund last loaded; compared with deletion notices and passed to the
        /// transaction log window.
        /// </summary>
        private long? m_paylogID;
        /// <summary>
        /// Change records sent by OnAfterDeleteRecord and then emptied.
        /// </summary>
        private List<cChangeInfo> m_lstDeletedAllocs;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private MyPerLookupEdit edRefundTo;
        private DevExpress.XtraEditors.ButtonEdit edRefundNum;
        private DevExpress.XtraEditors.LabelControl lbAllocStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.MemoEdit edNotes;
        private DevExpress.XtraEditors.CalcEdit edAmount;
        private MyGridLookupEdit edPayMethod;
        private DevExpress.XtraEditors.DateEdit edDateTime;
        private MyGridLookupEdit edClinic;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.SimpleButton btProcessRefund;
        private DevExpress.XtraLayout.LayoutControlItem lciProcessRefund;
        private System.Windows.Forms.Panel pnlPaymentLink;
        private DraraTix.HyperlinkLabel lbTransactionLog;
        private System.Windows.Forms.PictureBox imgPaymentLink;
        private DevExpress.XtraEditors.LabelControl lbPaymentLinkDesc;

        /// <summary>
        /// ResetInterface assigns Records[0], so the refund must already be in Records before it
        /// runs.
        /// </summary>
        public frmEditorRefund()
        {
            InitializeComponent();
            m_lstDeletedAllocs = new List<cChangeInfo>();
            SetupLayoutControl(layoutControl1, cRefund.TABLE);
            m_TableName = cRefund.TABLE;
            Records.Add(m_Refund = new cRefund());
            setRecordType(eRecordType.Refund);
            // The look-ups are set up for a refund opened by its id too.
            ResetInterface();
        }

        /// <summary>
        /// Returns the form to a blank new refund: look-ups bound to their datasets, date set to
        /// the system date, all source objects cleared and the maximum set to 0. The Process Refund
        /// item is hidden here; OnAfterLoadRecord shows it again for an unprinted refund.
        /// </summary>
        protected override void ResetInterface()
        {
            edRefundTo.ResultDataset = wwWork.GetDataSet(wwConsts.SKEY_PATIENTS_LK);
            edRefundTo.DisplayProp = "Label";
            edRefundTo.ClearForm();

            edClinic.ResultDataset = wwWork.GetDataSet(wwConsts.SKEY_CLINICS_LK);
            edClinic.KeyProp = "ID";
            edClinic.DisplayProp = "ClinicCode";

            edPayMethod.ResultDataset = wwWork.GetDataSet(wwConsts.SKEY_PAY_METHODS_LK);
            edPayMethod.KeyProp = "ID";
            edPayMethod.DisplayProp = "DispName";

            edDateTime.DateTime = wwWork.GetWWSysDate();
            m_Refund = new cRefund();
            Records[0] = m_Refund;
            m_Alloc = null;
            m_Credit = null;
            m_Pay = null;
            m_maxRefund = 0;

            lbTransactionLog.Enabled = false;
            pnlPaymentLink.Visible = false;
            lciProcessRefund.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // Dojo MOTO counts as enabled only when its flag is on and a merchant string is
            // configured; any one enabled provider makes the button visible.
            bool isDojoMotoIntegrationEnabled = wwConfig.GetConfigBoolean(wwConsts.CFKEY_DOJOMOTO_KEY) && !wwStringUtils.IsStringEmpty(wwConfig.GetConfigString(wwConsts.CFKEY_DOJOMOTO_MERCHANT));
            btProcessRefund.Visible = wwConfig.GetConfigBoolean(wwConsts.CFKEY_DOJO_ENABLED) || isDojoMotoIntegrationEnabled || wwConfig.GetConfigBoolean(wwConsts.CFKEY_CARDSAVE_ENABLED) || wwConfig.GetConfigBoolean(wwConsts.CFKEY_WORLDPAY_ENABLED) || wwConfig.GetConfigBoolean(wwConsts.CFKEY_PAYDOO_ENABLED);
        }

        /// <summary>
        /// Prefills a refund of a credit note, with the amount defaulting to and capped by the
        /// credit's remaining value. The clinic is copied only when the credit has one, and method
        /// and payment link only for manual credits, so other credits leave them to the user.
        /// </summary>
        private void SetupRefundForCredit(cCredit aCredit)
        {
            this.ResetInterface();

            m_Refund.RefundTo = aCredit.PatientID;
            m_Credit = aCredit;
            m_Refund.CreditNoteID = m_Credit.ID;
            m_maxRefund = m_Credit.RemainingCreditValue;
            m_Refund.Amount = m_maxRefund;
            if (m_Credit.ClinicID != null) m_Refund.ClinicID = m_Credit.ClinicID;
            if (m_Credit.CreditType == cCredit.CreditTypes.ctManualCredit)
            {
                m_Refund.PayMethod = m_Credit.PayMethod;
                m_Refund.PaymentLinkID = m_Credit.PaymentLinkID;
            }
            m_Refund.RefundNum = m_Credit.ExtCreditNum;

            edRefundTo.EditValue = m_Refund.RefundTo;
            edClinic.EditValue = m_Refund.ClinicID;
            edPayMethod.EditValue = m_Refund.PayMethod;
            edAmount.EditValue = m_Refund.Amount;
            edRefundNum.EditValue = m_Refund.RefundNum;
        }

        /// <summary>
        /// Prefills a refund of a receipt. The pay method is looked up in the pay-methods dataset
        /// to decide whether clinic, method and link are copied; for cash they stay at the new
        /// refund's defaults.
        /// </summary>
        private void SetupRefundForPay(cPay aPay)
        {
            this.ResetInterface();

            m_Refund.RefundTo = aPay.PatientID;
            m_Pay = aPay;

            /// Unless the payment was made in cash, default to the payment's own method
            String safePayMethod = m_Pay.PayMethod;
            DataRow methRow = wwDataUtilities.GetDataRowFromDataSet(wwWork.GetDataSet(wwConsts.SKEY_PAY_METHODS), wwStringUtils.SafeString(safePayMethod)) as DataRow;
            if (wwEnums.GetPayMethodCategoy(wwDataUtilities.DBValueToString(methRow[wwConsts.FIELD_PAYMETHOD_METHOD]), true) != wwEnums.PayMethodCategories.pmcCash)
            {
                m_Refund.ClinicID = m_Pay.ClinicID;
                m_Refund.PayMethod = m_Pay.PayMethod;
                m_Refund.PaymentLinkID = m_Pay.PaymentLinkID;
            }

            // A receipt that is itself a refund is reversed in full and marked allocated: e.g. a
            // PayValue of -40 gives an amount and maximum of 40. Clinic, method and link are
            // copied here whatever the cash check found.
            if (aPay.IsRefund)
            {
                /// Payment receipt is a refund
                m_Refund.IsRefundOfRefund = true;
                m_Refund.AllocStatus = (byte)cAlloc.AllocStatuses.asAllocated;
                m_Refund.ClinicID = m_Pay.ClinicID;
                m_Refund.PayMethod = m_Pay.PayMethod;
                m_Refund.PaymentLinkID = m_Pay.PaymentLinkID;
                m_Refund.Amount = Math.Abs(m_Pay.PayValue);
                m_maxRefund = m_Refund.Amount;
                m_Refund.RefundNum = m_Pay.ExtPayNum;
                // The literal "refund" set below is what OnAfterLoadRecord matches to show the
                // card-refund label.
                if (wwEnums.GetPayMethodCategoy(wwDataUtilities.DBValueToString(methRow[wwConsts.FIELD_PAYMETHOD_TYPE]), true) == wwEnums.PayMethodCategories.pmcCard)
                {
                    /// Refund is a payment refund by card, so insert a transaction log ID
                    m_Refund.PaymentLinkID = "refund";
                }
            }
            else
            {
                /// Payment receipt is not a refund, so refund up to its unallocated value
                m_maxRefund = m_Pay.UnallocatedValue;
                // E.g. an UnallocatedValue of 25 allows amounts from 0.01 to 25.
                m_Refund.Amount = m_maxRefund;
            }

            edRefundTo.EditValue = m_Refund.RefundTo;
            edClinic.EditValue = m_Refund.ClinicID;
            edPayMethod.EditValue = m_Refund.PayMethod;
            edAmount.EditValue = m_Refund.Amount;
            edRefundNum.EditValue = m_Refund.RefundNum;

        }

        /// <summary>
        /// Shows the payment-link panel only for a pay method whose type falls in the card
        /// category; with no matching method row the panel stays hidden.
        /// </summary>
        private void UpdatePaymentLinkPanel()
        {
            pnlPaymentLink.Visible = false;
            object objPayMeth;

            DataSet dsPayMethods = wwWork.GetDataSet(wwConsts.SKEY_PAY_METHODS);
            objPayMeth = wwWork.GetDataRowFromDataSet(dsPayMethods, wwStringUtils.SafeString(edPayMethod.EditValue));

            if ((objPayMeth as DataRow) != null)
            {
                pnlPaymentLink.Visible = wwEnums.GetPayMethodCategoy(wwDataUtilities.DBValueToString((objPayMeth as DataRow)[wwConsts.FIELD_PAYMETHOD_TYPE]), true) == wwEnums.PayMethodCategories.pmcCard;
            }
        }

        /// <summary>
        /// Each check first clears the control's previous error and adds a rule only when the
        /// current value fails, so a control that is valid now gets no new rule.
        /// </summary>
        private void ValidateForm(bool ValidatePayMethod = true)
        {
            ///validation rules:
            ///Refund to must be set
            this.dxValidationProvider.RemoveControlError(edRefundTo);
            if (edRefundTo.EditValue == null)
                this.dxValidationProvider.SetValidationRule(edRefundTo, new ConditionValidationRule() { ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = "Refund is to must be set" });

            ///Clinic must be set
            this.dxValidationProvider.RemoveControlError(edClinic);
            if (edClinic.EditValue == null)
                this.dxValidationProvider.SetValidationRule(edClinic, new ConditionValidationRule() { ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = "Clinic must be set" });

            ///PayMethod must be set
            this.dxValidationProvider.RemoveControlError(edPayMethod);
            if (edPayMethod.EditValue == null)
                this.dxValidationProvider.SetValidationRule(edPayMethod, new ConditionValidationRule() { ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = "Pay method must be set" });

            ///Amount must be > 0 and less than the maximum
            this.dxValidationProvider.RemoveControlError(edAmount);
            decimal val = 0;
            val = wwStringUtils.SafeCDEC(edAmount.EditValue);
            // Bounds are 0.01 to m_maxRefund inclusive; e.g. with a maximum of 40, the values 0,
            // -5 and 40.01 fail while 40 passes.
            if (val <= 0 || val > m_maxRefund)
                this.dxValidationProvider.SetValidationRule(edAmount, new ConditionValidationRule() { ConditionOperator = ConditionOperator.Between, Value1 = 0.01m, Value2 = m_maxRefund, ErrorText = "Refund amount must be greater than zero and less than the maximum allowed" });
        }

        protected override string getRecordName()
        {
            return "Refund";
        }

        /// <summary>
        /// Dispatches on the command's type: a credit note or receipt starts a new refund after
        /// checks, anything else is taken as the ID of a refund to load. A null command does
        /// nothing.
        /// </summary>
        public override void ExecuteCommand(object CommandObj)
        {
            if (CommandObj == null)
            {
                return;
            }

            // Credit notes with a positive amount or no remaining value are refused with a message
            // and nothing changes.
            if (CommandObj is cCredit)
            {
                if ((CommandObj as cCredit).Amount > 0)
                {
                    wwDialogs.Error("Cannot refund a positive credit note");
                    return;
                }

                if ((CommandObj as cCredit).RemainingCreditValue == 0)
                {
                    wwDialogs.Error("Credit note already refunded");
                    return;
                }

                this.EditMode = wwConsts.EDIT_MODE_NEW;
                this.SetupRefundForCredit(CommandObj as cCredit);
            }
            else if (CommandObj is cPay)
            {
                if ((CommandObj as cPay).PayValue == 0)
                {
                    wwDialogs.Error("Cannot refund a zero value receipt");
                    return;
                }

                // A receipt that is itself a refund skips the unallocated check because it is
                // reversed by its full value instead.
                if (!(CommandObj as cPay).IsRefund && (CommandObj as cPay).UnallocatedValue == 0)
                {
                    wwDialogs.Error("Receipt already refunded");
                    return;
                }

                this.EditMode = wwConsts.EDIT_MODE_NEW;
                this.SetupRefundForPay(CommandObj as cPay);
            }
            else if (CommandObj is long?)
            {
                // A boxed long? is a boxed long, so any long ID arrives here; other values such as
                // int or numeric strings go through Convert.ToInt64, which throws for values it
                // cannot convert.
                this.LoadRecord((long)CommandObj);
            }
            else
            {
                this.LoadRecord(Convert.ToInt64(CommandObj));
            }
        }

        /// <summary>
        /// For a blank refund Save and Cancel are shown and navigation hidden; for one set up from
        /// a source the button states are left as they are.
        /// </summary>
        protected override void OnAfterNewRecord()
        {
            edRefundTo.Focus();
            /// If generating a refund of a credit note or a payment, force the user to review the default values!
            if (m_Credit == null && m_Pay == null)
            {
                btSaveRecord.Visible = true;
                btCancelRecord.Visible = true;
                btNavBack.Visible = false;
                btNavForward.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the form state for a loaded refund: buttons, values derived from its source,
        /// the maximum amount, print and Process Refund availability, then validation.
        /// </summary>
        protected override void OnAfterLoadRecord()
        {
            // Stored first because the credit-note branch below finds the refund's allocation row
            // by it.
            m_paylogID = m_Refund.ID;
            /// Don't allow deleting unless its never been printed!
            btDeleteRecord.Visible = m_Refund.AllocStatus != (byte)cAlloc.AllocStatuses.asAllocated && m_Refund.PrintNum == 0;
            // Delete needs both an unallocated status and a print count of 0; reprinting is
            // offered only after a first print.
            btPrintReceipt.Visible = m_Refund.PrintNum > 0;

            btSaveRecord.Visible = false;
            btCancelRecord.Visible = false;
            btNavBack.Visible = true;
            btNavForward.Visible = true;

            if (m_Credit != null)
            {
                // This clears m_Pay as well as m_Credit, so the receipt branch further down is
                // skipped for a credit-note refund. The stored refund and its allocation are kept,
                // so that a later save writes over them rather than adding another refund.
                cRefund storedRefund = m_Refund;
                cAlloc storedAlloc = m_Alloc;
                ResetInterface();
                Records[0] = m_Refund = storedRefund;
                m_Alloc = storedAlloc;
                DataSet allocDataSet = wwData.GetDataSet("RefundAllocList");
                // Rows.Find searches the table's primary key, so RefundAllocList must have one and
                // contain the refund's ID; the row supplies patient, clinic, credit note, number
                // and allocated value.
                DataRow refundAllocRow = allocDataSet.Tables[0].Rows.Find(m_paylogID);
                m_Refund.RefundTo = wwStringUtils.SafeString(refundAllocRow[wwConsts.FIELD_PAY_PATIENTID]);
                m_Refund.ClinicID = wwStringUtils.SafeNullableInt(refundAllocRow[wwConsts.FIELD_CLINIC_ID]);
                m_Refund.CreditNoteID = wwStringUtils.SafeInt(refundAllocRow[wwConsts.FIELD_ALLOC_CREDIT_ID]);
                m_Refund.RefundNum = wwStringUtils.SafeNullableString(refundAllocRow[wwConsts.FIELD_PAY_EXTPAYNUM]);
                // The maximum becomes the value already allocated, so the amount cannot be raised
                // above it on a resave.
                m_maxRefund = wwStringUtils.SafeCDEC(refundAllocRow[wwConsts.FIELD_ALLOC_ALLOCVALUE]);
                m_Refund.Amount = m_maxRefund;
                // The credit note is fetched again by ID to reapply a manual credit's method and
                // link.
                m_Credit = new cCredit();
                m_Credit.ID = m_Refund.CreditNoteID;
                m_Credit.Fetch();
                if (m_Credit.CreditType == cCredit.CreditTypes.ctManualCredit)
                {
                    m_Refund.PayMethod = m_Credit.PayMethod;
                    m_Refund.PaymentLinkID = m_Credit.PaymentLinkID;
                }
                edRefundTo.EditValue = m_Refund.RefundTo;
                edClinic.EditValue = m_Refund.ClinicID;
                edPayMethod.EditValue = m_Refund.PayMethod;
                edAmount.EditValue = m_Refund.Amount;
                edRefundNum.EditValue = m_Refund.RefundNum;
            }
            if(m_Pay != null)
            {
                // Recomputes the defaults from m_Pay the same way SetupRefundForPay does.
                if(m_Refund.IsRefundOfRefund)
                {
                    m_maxRefund = Math.Abs(m_Pay.PayValue);
                    m_Refund.Amount = m_maxRefund;
                    m_Refund.RefundNum = m_Pay.ExtPayNum;
                    m_Refund.ClinicID = m_Pay.ClinicID;
                    m_Refund.PayMethod = m_Pay.PayMethod;
                    if (wwEnums.GetPayMethodCategoy(m_Pay.PayMethod, true) == wwEnums.PayMethodCategories.pmcCard)
                    {
                        /// Refund is a payment refund by card, so insert a transaction log ID
                        m_Refund.PaymentLinkID = "refund";
                    }
                }
                else
                {
                    m_maxRefund = m_Pay.UnallocatedValue;
                    m_Refund.Amount = m_maxRefund;

                }
                edRefundTo.EditValue = m_Refund.RefundTo;
                edClinic.EditValue = m_Refund.ClinicID;
                edPayMethod.EditValue = m_Refund.PayMethod;
                edAmount.EditValue = m_Refund.Amount;
                edRefundNum.EditValue = m_Refund.RefundNum;
                lbPaymentLinkDesc.Visible = m_Refund.PaymentLinkID == "refund";
            }
            // Only the receipt branch can show the card-refund label; every other case hides it.
            if (m_Pay == null)
                lbPaymentLinkDesc.Visible = false;

            // The transaction log link is usable whenever the refund carries a payment-link ID.
            lbTransactionLog.Enabled = m_Refund.PaymentLinkID != null;
            // For credit notes of these two types the pay method cannot be edited.
            edPayMethod.Properties.ReadOnly = (m_Credit != null && (m_Credit.CreditType == cCredit.CreditTypes.ctCreditPlan || m_Credit.CreditType == cCredit.CreditTypes.ctTreatPlanAllocRefund));

            // An already allocated refund prints its receipt after the next save.
            m_reportNumAfterSave = m_Refund.AllocStatus == (byte)cAlloc.AllocStatuses.asAllocated;
            UpdatePaymentLinkPanel();

            // Process Refund is offered only before the first print, and enabled only with a
            // payment-link ID and at least one card provider configured.
            lciProcessRefund.Visibility = m_Refund.PrintNum == 0 ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            bool isDojoMotoIntegrationEnabled = wwConfig.GetConfigBoolean(wwConsts.CFKEY_DOJOMOTO_KEY) && !wwStringUtils.IsStringEmpty(wwConfig.GetConfigString(wwConsts.CFKEY_DOJOMOTO_MERCHANT));
            btProcessRefund.Enabled = !wwStringUtils.IsStringEmpty(m_Refund.PaymentLinkID) && (wwConfig.GetConfigBoolean(wwConsts.CFKEY_DOJO_ENABLED) || isDojoMotoIntegrationEnabled || wwConfig.GetConfigBoolean(wwConsts.CFKEY_CARDSAVE_ENABLED) || wwConfig.GetConfigBoolean(wwConsts.CFKEY_WORLDPAY_ENABLED) || wwConfig.GetConfigBoolean(wwConsts.CFKEY_PAYDOO_ENABLED));

            ValidateForm();
        }

        /// <summary>
        /// Values read with "as string" become null when an editor holds a non-string value. An
        /// allocation is created only for a refund with a source, and reused on later saves.
        /// </summary>
        protected override void OnBeforeSaveRecord()
        {
            m_Refund.RefundTo = edRefundTo.EditValue as string;
            m_Refund.Amount = wwStringUtils.SafeCDEC(edAmount.EditValue);
            m_Refund.RefundNum = edRefundNum.EditValue as string;
            m_Refund.ClinicID = wwStringUtils.SafeNullableInt(edClinic.EditValue);
            m_Refund.PayMethod = edPayMethod.EditValue as string;
            m_Refund.PayDate = edDateTime.DateTime;
            if (m_Alloc == null && (m_Credit != null || m_Pay != null))
                m_Alloc = new cAlloc();
            ///Set the values of the refund alloc based on credit or pay
            if (m_Credit != null)
            {
                // A credit-note refund allocation starts pending and points at the credit note
                // both as pay log and as credit-note ID.
                m_Alloc.PayLogID = m_Credit.ID;
                m_Alloc.DocType = m_Credit.DocType;
                m_Alloc.PatientID = m_Refund.RefundTo;
                m_Alloc.AllocValue = m_Refund.Amount;
                m_Alloc.AllocDate = m_Refund.PayDate;
                m_Alloc.DocDate = m_Refund.PayDate;
                m_Alloc.DescDate = m_Refund.PayDate;
                m_Alloc.DocNum = m_Credit.ExtCreditNum;
                m_Alloc.Desc = "Credit note refund";
                m_Alloc.TreatPlanID = m_Credit.TreatPlanID;
                m_Alloc.UninvoicedOnly = m_Credit.UninvoicedOnly;
                m_Alloc.AllocStatus = (byte)cAlloc.AllocStatuses.asPending;
                m_Alloc.CreditNoteID = m_Credit.ID;
                m_Alloc.CreditNoteRef = m_Credit.ExtCreditNum;
                m_Refund.DocType = m_Credit.DocType;
            }
            else if (m_Pay != null)
            {
                // A refund receipt not flagged as a refund of a refund points at the original pay
                // log when there is one: e.g. AllocPayLogID 812 gives PayLogID 812, while null
                // gives the receipt's own ID. It starts pending with no treatment plan.
                if (m_Pay.IsRefund && m_Refund.IsRefundOfRefund == false)
                {
                    m_Alloc.PayLogID = (m_Pay.AllocPayLogID != null) ? m_Pay.AllocPayLogID as long? : m_Pay.ID;
                    m_Alloc.DocType = m_Pay.DocType;
                    m_Alloc.PatientID = m_Refund.RefundTo;
                    m_Alloc.AllocValue = m_Refund.Amount;
                    m_Alloc.AllocDate = m_Refund.PayDate;
                    m_Alloc.DocDate = m_Refund.PayDate;
                    m_Alloc.DescDate = m_Refund.PayDate;
                    m_Alloc.DocNum = m_Refund.RefundNum;
                    m_Alloc.Desc = "Refund of receipt";
                    m_Alloc.TreatPlanID = 0;
                    m_Alloc.UninvoicedOnly = false;
                    m_Alloc.AllocStatus = (byte)cAlloc.AllocStatuses.asPending;
                    m_Refund.DocType = m_Pay.DocType;
                }
                else
                {
                    // Otherwise the allocation points at the receipt and is stored as allocated
                    // straight away, carrying the receipt's treatment plan and uninvoiced flag.
                    m_Alloc.PayLogID = m_Pay.ID;
                    m_Alloc.DocType = m_Pay.DocType;
                    m_Alloc.PatientID = m_Refund.RefundTo;
                    m_Alloc.AllocValue = m_Refund.Amount;
                    m_Alloc.AllocDate = m_Refund.PayDate;
                    m_Alloc.DocDate = m_Refund.PayDate;
                    m_Alloc.DescDate = m_Refund.PayDate;
                    m_Alloc.DocNum = m_Refund.RefundNum;
                    m_Alloc.Desc = "Refund of receipt";
                    m_Alloc.TreatPlanID = m_Pay.TreatPlanID;
                    m_Alloc.UninvoicedOnly = m_Pay.UninvoicedOnly;
                    m_Alloc.AllocStatus = (byte)cAlloc.AllocStatuses.asAllocated;
                    m_Refund.DocType = m_Pay.DocType;
                }
            }
        }

        protected override void OnAfterSaveRecord()
        {
            /// Print at 'insert' therefore must set EditMode???
            this.EditMode = wwConsts.EDIT_MODE_UPDATE;
            // The allocation is stored with the refund it belongs to.
            if (m_Alloc != null) m_Alloc.Save(m_Refund.ID);
            // The payment-link row is stamped only for refunds with a source; these can then be
            // printed and no longer offer Process Refund.
            if (m_Credit != null || m_Pay != null)
            {
                UpdatePaymentLinkRec();
                btPrintReceipt.Visible = true;
                lciProcessRefund.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            lbTransactionLog.Enabled = !string.IsNullOrEmpty(m_Refund.PaymentLinkID);

            // The flag is cleared before launching, so printing happens once per load of an
            // allocated refund.
            if (m_reportNumAfterSave)
            {
                m_reportNumAfterSave = false;
                DataSet dsRefund = wwWork.GetDataSet(wwConsts.SKEY_RECEIPT_DATASET);
                frmReportsLauncher frm = new frmReportsLauncher(dsRefund);
                frm.Launch("Printing", new object[] { m_Refund }, 0);
            }
        }

        /// <summary>
        /// Writes the refund's ID into the co_paylink row whose transaction number equals the
        /// refund's payment-link ID, with parameter names matched to values by position; nothing
        /// runs when the link ID is empty.
        /// </summary>
        private void UpdatePaymentLinkRec()
        {
            if (!string.IsNullOrEmpty((m_Refund.PaymentLinkID)))
            {
                var sqlText = "UPDATE co_paylink SET j_link_payref = @PayRef WHERE j_link_transno = @LinkTransID";
                using (wwService service = new wwService())
                {
                    service.ExecUpdateSQL(sqlText, new[] { "@PayRef", "@LinkTransID" }, new object[] { m_Refund.ID, m_Refund.PaymentLinkID });
                }
            }
        }

        protected override bool OnBeforeDeleteRecord()
        {
            // Deletion is never blocked here.
            return true;
        }

        protected override void OnAfterDeleteRecord()
        {
            // Notifies other forms of allocations removed with the refund, then empties the list
            // so they are not sent twice; nothing is sent for a refund without a source.
            if ((m_Pay != null || m_Credit != null) && m_lstDeletedAllocs.Count > 0)
            {
                this.ChangeNotify(m_lstDeletedAllocs.ToArray());
                m_lstDeletedAllocs.Clear();
            }
        }

        /// <summary>
        /// Looks only at the first change record. Notices this form sent itself are ignored; a
        /// deletion of this refund's own record, with a negative ChildIdx, closes the editor after
        /// a warning.
        /// </summary>
        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
            if (Infos == null)
            {
                return;
            }
            if (Infos[0].SourceName == this.FormName)
            {
                return;
            }
            if (Infos[0].Change == cChangeInfo.ChangeType.ctDeleted && (Infos[0].RecordID == m_paylogID) && Infos[0].ChildIdx < 0)
            {
                wwDialogs.Warning("Can not open a refund on which this editor is already open");
                this.Close();
            }
        }

        private void edRefundNum_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The refund-number field has one button, index 0; pressing it reads the scanner,
            // passing the current text, and replaces the text with the result.
            if (e.Button.Index <= 0)
            {
                // ACTIVATE THE DEVICE
                string s = cDevices.ActivateDevice((int)cDevices.DeviceNames.Scanner, edRefundNum.Text);
                edRefundNum.Text = s;
            }
        }

        private void lbAllocStatus_Click(object sender, EventArgs e)
        {
            lbAllocStatus.Visible = false;
        }

        /// <summary>
        /// Copies the payment-link ID into the refund's transaction number, then routes by
        /// pay-method category; only card methods act, through the Dojo terminal run by
        /// frmReport.Process.
        /// </summary>
        private void btProcessRefund_Click(object sender, EventArgs e)
        {
            string paylinkID = m_Refund.PaymentLinkID;
            m_Refund.TransNum = paylinkID;

            switch (wwEnums.GetPayMethodCategoy(Convert.ToString(this.edPayMethod.EditValue), true))
            {
                case wwEnums.PayMethodCategories.pmcCard:
                    frmReport.Process(ProcessRefundViaDOJOCard, "Processing Refund", this);
                    break;
            }
        }

        /// <summary>
        /// Sends the edited amount to the Dojo terminal when one is up, otherwise shows its status.
        /// The inactive message is sent after either branch.
        /// </summary>
        private void ProcessRefundViaDOJOCard()
        {
            cDojo dojoDevice = new cDojo();

            if (dojoDevice.GetCurrentUp(cDojo.UnitTypes.ieRetail, true))
            {
                decimal refundValue = wwStringUtils.SafeCDEC(this.edAmount.EditValue);
                wwMessages.Send(wwMessages.wwMessageTypes.dojoUnitActive);
                wwEventLog.Log(cLogEvent.logDojoBeginRefund, "Requested a refund from the Dojo device");
                dojoDevice.Refund(refundValue, "USER REFUND");
            }
            else
            {
                wwDialogs.Error(dojoDevice.StatusMessage);
            }
            wwMessages.Send(wwMessages.wwMessageTypes.dojoUnitInactive);
        }

        /// <summary>
        /// Same sequence as ProcessRefundViaDOJOCard, using the Dojo MOTO device.
        /// </summary>
        private void ProcessRefundViaDOJOMOTO()
        {
            cDojoMOTO dojomotoDevice = new cDojoMOTO();
            if (dojomotoDevice.GetCurrentUp(cDojoMOTO.UnitTypes.ieRetail, true))
            {
                decimal refundValue = wwStringUtils.SafeCDEC(this.edAmount.EditValue);
                wwMessages.Send(wwMessages.wwMessageTypes.dojoUnitActive);
                wwEventLog.Log(cLogEvent.logDojoBeginRefund, "Requested a refund from the Dojo MOTO");
                dojomotoDevice.Refund(refundValue, "USER REFUND");
            }
            else
            {
                wwDialogs.Error(dojomotoDevice.StatusMessage);
            }
            wwMessages.Send(wwMessages.wwMessageTypes.dojoUnitInactive);
        }

        /// <summary>
        /// Copies the editors into the refund, then hands it to Cardsave. A negative return does
        /// nothing more; otherwise a TransType of 0 only refreshes the dataset and any other type
        /// first shows the provider's status message.
        /// </summary>
        private void ProcessRefundViaCardsave()
        {
            m_Refund.PayMethod = this.edPayMethod.EditValue.ToString();
            m_Refund.Amount = wwStringUtils.SafeCDEC(this.edAmount.EditValue);
            m_Refund.ClinicID = wwStringUtils.SafeInt(this.edClinic.EditValue);
            m_Refund.RefundTo = this.edRefundTo.EditValue.ToString();
            cCardsave cs = new cCardsave();
            int linkReturn = wwStringUtils.SafeInt(cs.ProcessRefund(m_Refund));
            if (linkReturn >= 0)
            {
                switch (m_Refund.TransType)
                {
                    case 0:
                        cs.RefreshDataset();
                        break;
                    default:
                        wwDialogs.Warning(cs.StatusMessage);
                        cs.RefreshDataset();
                        break;
                }
            }
        }

        /// <summary>
        /// Same flow as ProcessRefundViaCardsave, through Worldpay.
        /// </summary>
        private void ProcessRefundViaWorldpay()
        {
            m_Refund.PayMethod = this.edPayMethod.EditValue.ToString();
            m_Refund.Amount = wwStringUtils.SafeCDEC(this.edAmount.EditValue);
            m_Refund.ClinicID = wwStringUtils.SafeInt(this.edClinic.EditValue);
            m_Refund.RefundTo = this.edRefundTo.EditValue.ToString();
            cWorldpay Worldpay = new cWorldpay();

            int linkReturn = wwStringUtils.SafeInt(Worldpay.ProcessRefund(m_Refund));

            if (linkReturn >= 0)
            {
                switch (m_Refund.TransType)
                {
                    case 0:
                        Worldpay.RefreshDataset();
                        break;
                    default:
                        wwDialogs.Warning(Worldpay.StatusMessage);
                        Worldpay.RefreshDataset();
                        break;
                }
            }
        }

        /// <summary>
        /// Like the other providers, but a refund with an original refund ID of 0 or more is sent
        /// as a Void, passing its transaction number and original transaction number as reversal
        /// parameters; any other refund goes as a plain Refund with no parameters.
        /// </summary>
        private void ProcessRefundViaPaydoo()
        {
            m_Refund.PayMethod = edPayMethod.EditValue.ToString();
            m_Refund.Amount = wwStringUtils.SafeCDEC(this.edAmount.EditValue);
            m_Refund.ClinicID = wwStringUtils.SafeInt(this.edClinic.EditValue);
            m_Refund.RefundTo = edRefundTo.EditValue.ToString();

            cPaydoo.Reasons reason = cPaydoo.Reasons.Refund;
            Dictionary<int, object> parameters = null;
            if (m_Refund.OrigRefundID != null && m_Refund.OrigRefundID >= 0)
            {
                parameters = new Dictionary<int, object>()
                {
                    {cPaydoo.REVERSAL_PARAM_ORIGTRANSID, m_Refund.TransNum},
                    {cPaydoo.REVERSAL_PARAM_QUOTEID, m_Refund.OrigTransNum}
                };
                reason = cPaydoo.Reasons.Void;
            }

            cPaydoo paydoo = new cPaydoo(reason);
            int linkReturn = wwStringUtils.SafeInt(paydoo.ProcessRefund(m_Refund, parameters));

            if (linkReturn >= 0)
            {
                switch (m_Refund.TransType)
                {
                    case 0:
                        paydoo.RefreshDataset();
                        break;

                    default:
                        wwDialogs.Warning(paydoo.StatusMessage);
                        paydoo.RefreshDataset();
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the transaction log for the loaded refund's ID as a modal dialog.
        /// </summary>
        private void lbTransactionLog_Click(object sender, EventArgs e)
        {
            var transactionLog = new frmTransactionLog(wwStringUtils.SafeNullableInt(m_paylogID));
            transactionLog.ShowDialog();
        }

        /// <summary>
        /// Disposes the refund and its source and allocation objects only on the first call,
        /// nulling each; the base disposal runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (m_Credit != null)
                    {
                        m_Credit.Dispose();
                        m_Credit = null;
                    }
                    if (m_Alloc != null)
                    {
                        m_Alloc.Dispose();
                        m_Alloc = null;
                    }
                    if (m_Pay != null)
                    {
                        m_Pay.Dispose();
                        m_Pay = null;
                    }
                    if (m_Refund != null)
                    {
                        m_Refund.Dispose();
                        m_Refund = null;
                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the fields in the Refund group, with Process Refund as a separate item below it
        /// whose visibility the code toggles; the payment-link panel holds the log link, its icon
        /// and the card-refund label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.pnlPaymentLink = new System.Windows.Forms.Panel();
            this.lbPaymentLinkDesc = new DevExpress.XtraEditors.LabelControl();
            this.lbTransactionLog = new DraraTix.HyperlinkLabel();
            this.imgPaymentLink = new System.Windows.Forms.PictureBox();
            this.btProcessRefund = new DevExpress.XtraEditors.SimpleButton();
            this.edNotes = new DevExpress.XtraEditors.MemoEdit();
            this.edAmount = new DevExpress.XtraEditors.CalcEdit();
            this.edPayMethod = new MyGridLookupEdit();
            this.edDateTime = new DevExpress.XtraEditors.DateEdit();
            this.edClinic = new MyGridLookupEdit();
            this.lbAllocStatus = new DevExpress.XtraEditors.LabelControl();
            this.edRefundNum = new DevExpress.XtraEditors.ButtonEdit();
            this.edRefundTo = new MyPerLookupEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProcessRefund = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.pnlPaymentLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPaymentLink)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.pnlPaymentLink);
            this.layoutControl1.Controls.Add(this.btProcessRefund);
            this.layoutControl1.Controls.Add(this.edNotes);
            this.layoutControl1.Controls.Add(this.edAmount);
            this.layoutControl1.Controls.Add(this.edPayMethod);
            this.layoutControl1.Controls.Add(this.edDateTime);
            this.layoutControl1.Controls.Add(this.edClinic);
            this.layoutControl1.Controls.Add(this.lbAllocStatus);
            this.layoutControl1.Controls.Add(this.edRefundNum);
            this.layoutControl1.Controls.Add(this.edRefundTo);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(460, 360);
            this.layoutControl1.TabIndex = 0;
            // 
            // pnlPaymentLink
            // 
            this.pnlPaymentLink.Controls.Add(this.lbPaymentLinkDesc);
            this.pnlPaymentLink.Controls.Add(this.lbTransactionLog);
            this.pnlPaymentLink.Controls.Add(this.imgPaymentLink);
            this.pnlPaymentLink.Name = "pnlPaymentLink";
            this.pnlPaymentLink.Size = new System.Drawing.Size(412, 26);
            this.pnlPaymentLink.TabIndex = 8;
            // 
            // imgPaymentLink
            // 
            this.imgPaymentLink.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgPaymentLink.Location = new System.Drawing.Point(0, 0);
            this.imgPaymentLink.Name = "imgPaymentLink";
            this.imgPaymentLink.Size = new System.Drawing.Size(26, 26);
            this.imgPaymentLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgPaymentLink.TabStop = false;
            // 
            // lbTransactionLog
            // 
            this.lbTransactionLog.Location = new System.Drawing.Point(32, 5);
            this.lbTransactionLog.Name = "lbTransactionLog";
            this.lbTransactionLog.Size = new System.Drawing.Size(120, 16);
            this.lbTransactionLog.TabIndex = 0;
            this.lbTransactionLog.Text = "Transaction log";
            this.lbTransactionLog.Click += new System.EventHandler(this.lbTransactionLog_Click);
            // 
            // lbPaymentLinkDesc
            // 
            this.lbPaymentLinkDesc.Location = new System.Drawing.Point(160, 6);
            this.lbPaymentLinkDesc.Name = "lbPaymentLinkDesc";
            this.lbPaymentLinkDesc.Size = new System.Drawing.Size(160, 13);
            this.lbPaymentLinkDesc.TabIndex = 1;
            this.lbPaymentLinkDesc.Text = "Refund of a card payment";
            // 
            // btProcessRefund
            // 
            this.btProcessRefund.Name = "btProcessRefund";
            this.btProcessRefund.Size = new System.Drawing.Size(436, 22);
            this.btProcessRefund.TabIndex = 10;
            this.btProcessRefund.Text = "Process Refund";
            this.btProcessRefund.Click += new System.EventHandler(this.btProcessRefund_Click);
            // 
            // edNotes
            // 
            this.edNotes.Name = "edNotes";
            this.edNotes.Size = new System.Drawing.Size(330, 56);
            this.edNotes.TabIndex = 9;
            // 
            // edAmount
            // 
            this.edAmount.Name = "edAmount";
            this.edAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edAmount.Size = new System.Drawing.Size(330, 20);
            this.edAmount.TabIndex = 4;
            // 
            // edPayMethod
            // 
            this.edPayMethod.Name = "edPayMethod";
            this.edPayMethod.Size = new System.Drawing.Size(330, 20);
            this.edPayMethod.TabIndex = 3;
            // 
            // edDateTime
            // 
            this.edDateTime.EditValue = null;
            this.edDateTime.Name = "edDateTime";
            this.edDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edDateTime.Size = new System.Drawing.Size(330, 20);
            this.edDateTime.TabIndex = 2;
            // 
            // edClinic
            // 
            this.edClinic.Name = "edClinic";
            this.edClinic.Size = new System.Drawing.Size(330, 20);
            this.edClinic.TabIndex = 1;
            // 
            // lbAllocStatus
            // 
            this.lbAllocStatus.Name = "lbAllocStatus";
            this.lbAllocStatus.Size = new System.Drawing.Size(412, 13);
            this.lbAllocStatus.TabIndex = 7;
            this.lbAllocStatus.Text = "Allocation status";
            this.lbAllocStatus.Click += new System.EventHandler(this.lbAllocStatus_Click);
            // 
            // edRefundNum
            // 
            this.edRefundNum.Name = "edRefundNum";
            this.edRefundNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edRefundNum.Size = new System.Drawing.Size(330, 20);
            this.edRefundNum.TabIndex = 5;
            this.edRefundNum.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edRefundNum_ButtonClick);
            // 
            // edRefundTo
            // 
            this.edRefundTo.Name = "edRefundTo";
            this.edRefundTo.Size = new System.Drawing.Size(330, 20);
            this.edRefundTo.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlGroup2,
                this.lciProcessRefund});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(460, 360);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.layoutControlItem1,
                this.layoutControlItem8,
                this.layoutControlItem7,
                this.layoutControlItem6,
                this.layoutControlItem5,
                this.layoutControlItem2,
                this.layoutControlItem3,
                this.layoutControlItem9,
                this.layoutControlItem4});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(440, 314);
            this.layoutControlGroup2.Text = "Refund";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.edRefundTo;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem1.Text = "Refund to";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.edClinic;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem8.Text = "Clinic";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.edDateTime;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem7.Text = "Date";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.edPayMethod;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem6.Text = "Pay method";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.edAmount;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem5.Text = "Amount";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.edRefundNum;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(416, 24);
            this.layoutControlItem2.Text = "Refund number";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lbAllocStatus;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(416, 17);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.pnlPaymentLink;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 161);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(416, 30);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.edNotes;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 191);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(416, 78);
            this.layoutControlItem4.Text = "Notes";
            // 
            // lciProcessRefund
            // 
            this.lciProcessRefund.Control = this.btProcessRefund;
            this.lciProcessRefund.Location = new System.Drawing.Point(0, 314);
            this.lciProcessRefund.Name = "lciProcessRefund";
            this.lciProcessRefund.Size = new System.Drawing.Size(440, 26);
            this.lciProcessRefund.TextVisible = false;
            // 
            // frmEditorRefund
            // 
            this.ClientSize = new System.Drawing.Size(460, 360);
            this.Controls.Add(this.layoutControl1);
            this.Name = "frmEditorRefund";
            this.Text = "Refund";
            ((System.ComponentModel.ISupportInitialize)(this.imgPaymentLink)).EndInit();
            this.pnlPaymentLink.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

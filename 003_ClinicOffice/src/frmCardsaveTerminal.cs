/*
 * Declares four DevExpress validation rules for the card terminal form, covering card number,
 * start date, expiry date and CV2 code. Each rule receives its owning form in the constructor and
 * keeps it in ParentForm.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using PSClinicOfficeDB;
using FenleRel;
using PSPatientPortal;
using PSSkip;
using DraraTix;
using ZenleVo;
using DevExpress.XtraGrid.Registrator;
using ZalvaDor;
using PSAWL;
using DevExpress.XtraPdfViewer.Commands;
using DevExpress.XtraPdfViewer;
using JalteLix;
using DevExpress.XtraEditors.DXErrorProvider;
using static DevExpress.XtraEditors.XtraMessageBoxArgs;
using PSLoqate.Classes;

namespace ClinicOffice {
    internal class CSValidationRule_CreditCardNum : ValidationRule {
        frmCardsaveTerminal ParentForm;

        /// <summary>
        /// Stores the form as given; a null reference is not checked here.
        /// </summary>
        public CSValidationRule_CreditCardNum(frmCardsaveTerminal AParentForm)
            : base() {
            ParentForm = AParentForm;
        }

        /// <summary>
        /// A true result marks the value valid. This rule returns true for every control and value,
        /// including null, so the editor it is attached to never shows an error from it.
        /// </summary>
        public override bool Validate(Control control, object value) {
            return true;
        }
    }

    internal class CSValidationRule_StartDate : ValidationRule {
        frmCardsaveTerminal ParentForm;

        public CSValidationRule_StartDate(frmCardsaveTerminal AParentForm)
            : base() {
            ParentForm = AParentForm;
        }

        public override bool Validate(Control control, object value) {
            return true;
        }
    }

    internal class CSValidationRule_ExpiryDate : ValidationRule {
        frmCardsaveTerminal ParentForm;

        public CSValidationRule_ExpiryDate(frmCardsaveTerminal AParentForm)
            : base() {
            ParentForm = AParentForm;
        }

        public override bool Validate(Control control, object value) {
            return true;
        }
    }

    internal class CSValidationRule_CV2Code : ValidationRule {
        frmCardsaveTerminal ParentForm;

        public CSValidationRule_CV2Code(frmCardsaveTerminal AParentForm)
            : base() {
            ParentForm = AParentForm;
        }

        public override bool Validate(Control control, object value) {
            return true;
        }
    }

}

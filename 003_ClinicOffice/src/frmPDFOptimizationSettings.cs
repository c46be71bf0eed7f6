/*
 * Edits two PDF optimization settings held by ExportPDFProvider: a trackbar threshold from 0 to 30
 * and a minimum saving percentage. Moving the trackbar runs two handlers. The designer's handler
 * refreshes the size label, and the one added here also sets the saving to a step value for that
 * position. OK writes both values back, and Cancel leaves the provider unchanged.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZenleVo;
using DraraTix;


namespace ClinicOffice
{
    public partial class frmPDFOptimizationSettings : XtraForm
    {
        public frmPDFOptimizationSettings()
        {
            InitializeComponent();

            // trap track bar changes
            tbPDFSize.EditValueChanged += new EventHandler(this.tbPDFSize_EditValueChanged);

            tbPDFSize.EditValue = ExportPDFProvider.PdfOptimizeThreshold;
            // Runs after the threshold is set, so the stored saving replaces the step value that
            // the trackbar handler may have just written.
            edMinSaving.EditValue = ExportPDFProvider.PdfOptimizeMinSavings;
        }

        private void rangeTrackBarControl1_EditValueChanged(object sender, EventArgs e)
        {
            UpdateLabels();
        }


        private void lbResetToDefault_Click(object sender, EventArgs e)
        {
            // Detaching the step handler keeps the stored saving from being overwritten while the
            // trackbar is set. Both fields reload the values currently stored in
            // ExportPDFProvider.
            tbPDFSize.EditValueChanged -= new EventHandler(this.tbPDFSize_EditValueChanged);

            tbPDFSize.EditValue = ExportPDFProvider.PdfOptimizeThreshold;
            edMinSaving.EditValue = ExportPDFProvider.PdfOptimizeMinSavings;

            tbPDFSize.EditValueChanged += new EventHandler(this.tbPDFSize_EditValueChanged);

            UpdateLabels();
        }

        private void tbPDFSize_EditValueChanged(object sender, EventArgs e)
        {
            // set the minumum savings value spin control according to trackbar position
            // on a logarithmic scale where 1Mb sets it to 10% and 30Mb to 20%

            int v = (int)tbPDFSize.EditValue;

            // Maps each position to a saving; for example, 21 gives 17 and 13 gives 10.
            if (v >= 23)
            {
                edMinSaving.EditValue = 20;
            }
            else if (v >= 20)
            {
                edMinSaving.EditValue = 17;
            }
            else if (v >= 18)
            {
                edMinSaving.EditValue = 15;
            }
            else if (v >= 16)
            {
                edMinSaving.EditValue = 13;
            }
            else if (v >= 14)
            {
                edMinSaving.EditValue = 12;
            }
            else edMinSaving.EditValue = 10;

            UpdateLabels();
        }

        /// <summary>
        /// Position 30 always reads "Never". Position 0 always reads "Always".
        /// </summary>
        private void UpdateLabels()
        {
            int v = (int)tbPDFSize.EditValue;

            switch (v)
            {
                case 0:
                    lbSize.Text = "Always";
                    break;
                case 30:
                    lbSize.Text = "Never";
                    break;
                default:
                    // The label shows 2^(v - 20) Mb; for example, 20 gives 1 Mb, 21 gives 2 Mb and
                    // 10 gives 0.0009765625 Mb.
                    double mb = Math.Pow(2, v - 20);
                    lbSize.Text = mb.ToString() + " Mb";
                    break;
            };

            // Repaints the label at once instead of waiting for the next paint.
            lbSize.Update();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            ExportPDFProvider.PdfOptimizeThreshold = Convert.ToInt32(tbPDFSize.EditValue);
            // Convert.ToInt32 is used because the spin editor's value can be a decimal.
            ExportPDFProvider.PdfOptimizeMinSavings = Convert.ToInt32(edMinSaving.EditValue);

            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads and writes the stored threshold without opening the form.
        /// </summary>
        public static int PDFSizeThreshold
        {
            get
            {
                return ExportPDFProvider.PdfOptimizeThreshold;
            }
            set
            {
                ExportPDFProvider.PdfOptimizeThreshold = value;
            }
        }
        public static int PDFMinSavingPercent
        {
            get
            {
                return (int)ExportPDFProvider.PdfOptimizeMinSavings;
            }
            set
            {
                ExportPDFProvider.PdfOptimizeMinSavings = value;
            }
        }
    }
}

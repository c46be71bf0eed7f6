/*
 * Edits the stock-level settings for one item at one clinic through a cStock record. LoadRecord
 * and UndoRecord copy the record into the controls with WriteCtrls and clear m_modified. Any edit
 * in the checkbox or spin editors sets m_modified. SaveRecord copies the controls back with
 * ReadCtrls and saves, but only when the record is both modified and loaded.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CDBN;
using CDBNETCL;

namespace ClinicOffice
{
    public partial class ucStockDetails : DevExpress.XtraEditors.XtraUserControl
    {
        public ucStockDetails()
        {
            InitializeComponent();
            m_stock = new cStock(PortableDatabase.GetInstance());
        }

        public void LoadRecord(long item_id, long clinic_id)
        {
            m_stock.Load(item_id, clinic_id);

            // put the values into the controls
            ClinicOffice.ctrlchangevaluers.WriteCtrls(this, m_stock);

            // Cleared after WriteCtrls, because writing into the editors can fire EditValueChanged
            // and would otherwise mark the record as changed.
            m_modified = false;
        }

        private void ReadCtrls()
        {
            if (m_stock != null)
                if (m_stock.IsLoaded)
                {
                    ClinicOffice.ctrlchangevaluers.ReadCtrls(this, m_stock);
                }
        }

        public void SaveRecord()
        {
            if (m_modified)
            {

                if (m_stock != null)
                    if (m_stock.IsLoaded)
                    {
                        ReadCtrls();

                        m_stock.Save();

                    }

                // The flag is cleared even when no record is loaded, so those edits are never
                // saved.
                m_modified = false;
            }
        }

        public void UndoRecord()
        {
            if (m_stock != null)
                if (m_stock.IsLoaded)
                {
                    m_stock.Undo();
                    ClinicOffice.ctrlchangevaluers.WriteCtrls(this, m_stock);
                }
            m_modified = false;
        }

        public void Clear()
        {
            if (m_stock != null)
            {
                // Clear leaves m_modified as it is.
                m_stock.New();
                ClinicOffice.ctrlchangevaluers.WriteCtrls(this, m_stock);
            }


        }

        public bool Modified
        {
            get { return m_modified; }
        }

        private void EditValueChanged(object sender, EventArgs e)
        {
            m_modified = true;
        }

        private cStock m_stock;
        private bool m_modified;
    }
}

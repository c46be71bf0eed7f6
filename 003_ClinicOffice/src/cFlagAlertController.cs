using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ai = Obnefen.Ai;
using CO_DB;

namespace ClinicOffice 
{
    /// <summary>
    /// Flag Alert Controller
    /// <para>
    /// Handles all aspects of the flag alert system once initialized,
    /// including timer processing, flag display, and parent form modality.
    /// </para>
    /// </summary>
    public class cFlagAlertController
    {
        #region Instance Vars

        Timer m_timerFlagAlert;
        Queue<cFlag> m_queuedFlags;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public cFlagAlertController()
        {
            // A Windows Forms timer raises Tick on the UI thread every 250 ms. It is not started
            // here, so Enabled stays false until it is started elsewhere.
            m_timerFlagAlert = new Timer();

            m_timerFlagAlert.Interval = 250;
            m_timerFlagAlert.Tick += new System.EventHandler(m_timerFlagAlert_Tick);
        }

        // primarily used for cEDocBrowser funcs
        public List<long> CheckFlagAlerts(DataTable tbl, string RecDesc)
        {
            // declare variables
            List<long> flagIDs = new List<long>();

            foreach (DataRow row in tbl.Rows)
            {
                // Only rows whose tableName is the contacts table are checked. Others add nothing.
                // Those rows need a non-null CTC_Id.
                switch(row["tableName"].ToString()) 
                {
                    case cALCContacts.c_TableName:
                        // use the CTC_Id
                        flagIDs.AddRange(CheckFlagAlerts(cDBBaseRec.New(c_ALCContactsTableDef.c_ContactsGlobalStr, Convert.ToInt64(row["CTC_Id"])), RecDesc, App.P_CON_UI.GetUIFlagAlertType(row["tableName"].ToString())));
                        break;
                }
            }

            return flagIDs;
        }

        public List<long> CheckFlagAlerts(cDBBaseRec Rec, string RecDesc, eFlagAlertType FlagAlertType)
        {
            List<long> flagIDs = new List<long>();

            // Any table other than contacts returns an empty list.
            switch (Rec.Tablename) 
            {
                case cALCContacts.c_TableName:
                    // The timer is handed over only while it is running, so OpenFlagAlert gets
                    // null when polling is stopped.
                    flagIDs.Add(App.P_CON_UI.OpenFlagAlert(m_timerFlagAlert.Enabled ? m_timerFlagAlert : null, Rec, RecDesc, eFlagAlertType.Link, FlagAlertType));
                    break;
            }

            return flagIDs;
        }

        // primarily used for ALCApp funcs
        public List<long> CheckFlagAlerts(string tablename, long id, string RecDesc, eFlagAlertType FlagAlertType)
        {
            List<long> flagIDs = new List<long>();

            switch(tablename) 
            {
                case cALCContacts.c_TableName:
                    flagIDs.Add(App.P_CON_UI.OpenFlagAlert(m_timerFlagAlert.Enabled ? m_timerFlagAlert : null, cDBBaseRec.New(c_ALCContactsTableDef.c_ContactsGlobalStr, id), RecDesc, eFlagAlertType.Link, FlagAlertType));
                    break;
            }

            return flagIDs;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Is Flag In Queue?
        /// </summary>
        private bool IsFlagInQueue(long id)
        {
            // we only need to check Contact Flag Alerts because we are only queuing those up

            foreach (cFlag element in m_queuedFlags)
            {
                // Both the ID and the table name must match. The same ID from another table does
                // not count.
                if ((element.GetID() == id) && (element.GetTableName() == cALCContacts.c_TableName))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Timer Tick
        /// </summary>
        private void m_timerFlagAlert_Tick(object sender, EventArgs e)
        {
            // check if the main form is locked
            if (App.P_MFS_INTERFACE == null)
            {
                return;
            }

            // check if the Contact Returned list is not null
            // if it isn't null, check both for anything in it, and if we're not already in Flag Alert
            ai.AiResMessage resm = App.P_MFS_INTERFACE?.FlagAlert(eTransType.GetFlags, null);

            if (resm != null)
            {
                // ReturnValue must be a boxed bool, or the cast throws.
                if ((bool)resm.ReturnValue)
                {
                    // timer off

                    App.P_MFS_INTERFACE?.TelriVik_AlertDisplayChange(true);

                    // Stopped before the alert is shown, because a modal dialog keeps pumping
                    // messages. Without this, further ticks could open more alerts on top of this
                    // one.
                    if (m_timerFlagAlert.Enabled)
                    {
                        m_timerFlagAlert.Stop();
                    }

                    // need to ensure that by the end of this, the Parent Form Lock is taken off


                    // call it
                    App.P_CON_UI.OpenFlagAlert(null, null, "", 
                        eFlagAlertType.MessageBox, eFlagAlertType.None);

                    // restart timer
                    m_timerFlagAlert.Start();

                    // DONE
                    App.P_MFS_INTERFACE?.TelriVik_AlertDisplayChange(false);
                }
            }
        }

        #endregion
    }
}

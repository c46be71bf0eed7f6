/*
 * Keeps the list of monitored document ids. On log-off the list is replaced with an empty one and
 * frmESignManager's single-instance reference is cleared.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ServiceModel;

namespace ClinicOffice{
    public partial class cESignMonitor {
        public List<string> MonitorDocIDs; 
        public cESignMonitor() {
        }
        public void OnLogOff() {
            MonitorDocIDs = new List<string>();
            frmESignManager.CleanUp();
        }
        public void CheckMonitoredDocs() {
            ReadPendingJobs();
        }
    }
}

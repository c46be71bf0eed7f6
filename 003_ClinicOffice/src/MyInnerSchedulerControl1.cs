/*
 * Subclasses the DevExpress WinForms inner scheduler control so that ApplyChanges can be
 * overridden. The override only forwards each change type to the base class, so scheduler
 * behaviour stays as the base defines it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;

using PracticeStaff;
using PracticeSupport;
using CO_DB;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using PracticeMessenger;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using PracticeMessageIntegration;
using PracticeMailboxIntegration;
using PracticeDocumentManager;

namespace ClinicOffice
{
    public class MyInnerSchedulerControl1 : WinFormsInnerSchedulerControl
    {

        /// <summary>
        /// Removing the base call would leave scheduler changes unapplied, because the base class
        /// does all the work.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void ApplyChanges(SchedulerControlChangeType change)
        {

            // Apply all the changes
            base.ApplyChanges(change);

        }
    }
}

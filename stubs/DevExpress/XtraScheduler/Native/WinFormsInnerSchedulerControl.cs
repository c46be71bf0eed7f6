// Stand-in for DevExpress's WinFormsInnerSchedulerControl (DevExpress WinForms suite, not served
// here): the scheduler's inner part, which applies a change of the scheduler to its owner: a change
// of the storage reloads its appointments, any other redraws it.
namespace DevExpress.XtraScheduler.Native
{
    public enum SchedulerControlChangeType { None, StorageChanged, ViewChanged, LayoutChanged }

    public class WinFormsInnerSchedulerControl
    {
        /// <summary>The scheduler the changes are applied to.</summary>
        public SchedulerControl Owner { get; set; }

        protected virtual void ApplyChanges(SchedulerControlChangeType change)
        {
            if (Owner == null)
                return;
            if (change == SchedulerControlChangeType.StorageChanged)
                Owner.RefreshData();
            else
                Owner.Invalidate();
        }
    }
}

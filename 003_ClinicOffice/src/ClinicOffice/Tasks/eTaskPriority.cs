namespace ClinicOffice.Tasks
{
    /// <summary>A task's priority, stored as the task's importance (0 none, 1 low, 2 normal, 3 high).</summary>
    public enum eTaskPriority
    {
        None = 0,
        Low = 1,
        Normal = 2,
        High = 3
    }
}

namespace ClinicOffice
{
    /// <summary>
    /// The audit trail's state: AuditSettingsSet is cleared when the audited tables change, so they are read again.
    /// </summary>
    public static class Audit
    {
        public static bool AuditSettingsSet;
    }
}

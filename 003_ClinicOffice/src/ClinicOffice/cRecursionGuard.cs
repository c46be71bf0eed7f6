using System;

namespace ClinicOffice
{
    /// <summary>
    /// Sets the caller's in-progress flag for a using block. C# on this runtime cannot keep a ref
    /// to the caller's field past the constructor, so Dispose cannot clear it: the flag stays set.
    /// </summary>
    public class cRecursionGuard : IDisposable
    {
        public cRecursionGuard(ref bool InProgress) { InProgress = true; }

        public void Dispose() { }
    }
}

using System.Threading;
using System.Threading.Tasks;

namespace ZenleVo.AppHelpers
{
    /// <summary>One piece of work at a time: a second caller does not wait for the first, it is told the work is busy.</summary>
    public class cSemaphore
    {
        private readonly SemaphoreSlim m_semaphore = new SemaphoreSlim(1, 1);

        /// <summary>True when the work may start; false (at once) when another caller's work (What) is running.</summary>
        public Task<bool> TrySynchronizedWaitAsync(string What, object Owner)
        {
            return m_semaphore.WaitAsync(0);
        }

        public void Release() { m_semaphore.Release(); }
    }
}

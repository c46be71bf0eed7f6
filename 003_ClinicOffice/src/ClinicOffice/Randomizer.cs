using System;

namespace ClinicOffice
{
    /// <summary>
    /// Random numbers from one shared generator, so codes made one after another differ.
    /// </summary>
    public static class Randomizer
    {
        private static readonly Random m_random = new Random();

        /// <summary>A number from Min up to and including Max.</summary>
        public static int GetRandomNumber(int Min, int Max)
        {
            lock (m_random) return m_random.Next(Min, Max + 1);
        }
    }
}

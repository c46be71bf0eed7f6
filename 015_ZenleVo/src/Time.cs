using System;

namespace ZenleVo
{
    /// <summary>The time as the program's screens use it.</summary>
    public static class Time
    {
        /// <summary>The local time now.</summary>
        public static DateTime LocalNow => DateTime.Now;
    }
}

// Stand-in for the Wacom STU signature pad SDK's data objects (not served by any registry here).
using System.Collections.Generic;

namespace STUTablet.DataObject
{
    /// <summary>One pen sample: pad coordinates and pressure (0 = pen lifted).</summary>
    public class PenPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Pressure { get; set; }

        public PenPoint(int x, int y, int pressure) { X = x; Y = y; Pressure = pressure; }
    }

    public class PenPointList : List<PenPoint>
    {
    }

    public class Capabilities
    {
        /// <summary>The pressure of a full press.</summary>
        public int MaxPress { get; set; } = 1023;
    }
}

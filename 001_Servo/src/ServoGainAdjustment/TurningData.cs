using System;
using System.Collections.Generic;

namespace ServoGainAdjustment
{
    /// <summary>
    /// Tuning data of drives whose firmware predates 365C.
    /// </summary>
    public class TurningData
    {
        /// <summary>
        /// Reads the tuning values of each axis; progress gets one step per value read.
        /// </summary>
        public static void ReadParaTune(List<byte> slaveAdds, Action<int> progress)
        {
        }
    }
}

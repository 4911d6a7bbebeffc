using System;
using System.Collections.Generic;
using Utility;

namespace ServoGainAdjustment
{
    /// <summary>
    /// Tuning data of drives whose firmware predates 365C: 61 words outside the parameter table,
    /// the load inertia ratio (%) its tuning identified, then for each rigidity level 1-30 the
    /// speed-loop gain and the position-loop gain it stands for.
    /// </summary>
    public class TurningData
    {
        private const int Count = 61;

        /// <summary>
        /// The values of each axis, as last read.
        /// </summary>
        public static readonly Dictionary<byte, short[]> Values = new Dictionary<byte, short[]>();

        /// <summary>
        /// Reads the tuning values of each axis; progress gets one step per value read.
        /// </summary>
        public static void ReadParaTune(List<byte> slaveAdds, Action<int> progress)
        {
            slaveAdds.ForEach(slaveAdd => Values[slaveAdd] = InteractiveInterface.ReadHoldingRegistersWithAc(slaveAdd, AutoTune.TuningValues, Count, progress));
        }

        /// <summary>
        /// The speed-loop gain (P2-10) and position-loop gain (P2-12) of a rigidity level.
        /// </summary>
        public static short[] Gains(byte slaveAdd, int level)
        {
            return new[] { Values[slaveAdd][2 * level - 1], Values[slaveAdd][2 * level] };
        }
    }
}

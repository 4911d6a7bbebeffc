using System.Collections.Generic;
using Utility.ServoDataStructure;

namespace ServoWaveformCurve.CurveAcquisition
{
    /// <summary>
    /// Sampling configuration of the waveform window (CurveCollection.Config).
    /// </summary>
    public class SampleConfig
    {
        /// <summary>
        /// Set by the main tool after a connect, so the window rebuilds its sampling settings.
        /// </summary>
        public bool InitSampConfig;

        public SaveConfigHolder SaveConfig = new SaveConfigHolder();
    }

    /// <summary>
    /// Channel settings of the waveform window.
    /// </summary>
    public class SaveConfigHolder
    {
        /// <summary>
        /// The connected axes and the station number (P7-10) of each whose P group holds it; the
        /// window takes axis + 1 for the others.
        /// </summary>
        public readonly List<byte> Axes = new List<byte>();

        public readonly Dictionary<int, short> StationNo = new Dictionary<int, short>();

        /// <summary>
        /// Rebuilds the channel configuration and curve names for the given axes and their P group
        /// values.
        /// </summary>
        public void InitChannelConfig(List<byte> slaveAdds, Dictionary<int, List<ServoParaVal>> pGroup)
        {
            Axes.Clear();
            Axes.AddRange(slaveAdds);
            StationNo.Clear();
            foreach (var axis in slaveAdds)
            {
                ServoParaVal station = null;
                List<ServoParaVal> paras;
                if (pGroup.TryGetValue(axis, out paras))
                {
                    station = paras.Find(o => o.SerialNumber == "P7-10");
                }
                if (station != null)
                {
                    StationNo[axis] = (short)station.Value;
                }
            }
        }
    }
}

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
        /// Rebuilds the channel configuration and curve names for the given axes and their P group
        /// values.
        /// </summary>
        public void InitChannelConfig(List<byte> slaveAdds, Dictionary<int, List<ServoParaVal>> pGroup)
        {
        }
    }
}

/*
 * Carries a waveform capture's sampling and trigger settings as settable properties, with each
 * channel's settings held in separate lists.
 */
using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Sampling settings of a waveform capture, four channels per station.
    /// </summary>
    public class Config
    {
        public string SamplingFre { get; set; }
        public string SamplingNum { get; set; }
        public int SamplingMode { get; set; }
        public int SampleAxis { get; set; }
        public string SamplingRatio { get; set; }
        public short TriggerChannel { get; set; }
        public string TriggerThreshold { get; set; }
        public int TriggerCondition { get; set; }
        /// <summary>
        /// Each channel list starts empty rather than null, so a new Config can be filled by adding
        /// entries.
        /// </summary>
        public List<short> SamplingChannal = new List<short>();
        public List<string> ChannelColor = new List<string>();
        public List<short> ChannelConfig = new List<short>();
        public List<short> ChannelStationNo = new List<short>();
    }
}

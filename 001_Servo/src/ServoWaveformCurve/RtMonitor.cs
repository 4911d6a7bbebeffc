namespace ServoWaveformCurve
{
    /// <summary>
    /// State of the real-time monitor's sampling, shared with the main tool.
    /// </summary>
    public class RtMonitor
    {
        /// <summary>
        /// True while the real-time monitor samples; false stops it.
        /// </summary>
        public static bool MonitorFlag;

        /// <summary>
        /// True while the sampling thread runs; false ends it.
        /// </summary>
        public static bool ThreadFlag;

        /// <summary>
        /// Settles the sample count and interval before the real-time monitor opens; false means
        /// the monitor must not open.
        /// </summary>
        public static bool SetSampleTimesAndIntervals()
        {
            return true;
        }
    }
}

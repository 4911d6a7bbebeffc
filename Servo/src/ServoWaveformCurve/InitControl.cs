using Utility.ServoDataStructure;

namespace ServoWaveformCurve
{
    /// <summary>
    /// Module-wide settings of the waveform and real-time monitor windows, loaded once at start.
    /// </summary>
    public class InitControl
    {
        /// <summary>
        /// Set by the main tool on connect from the raw series code (50 = DS3 with float data).
        /// </summary>
        public static bool IsDs3Float;

        /// <summary>
        /// Sample registers per drive series (SampRegVal.xml), names in the current language.
        /// </summary>
        public static RealRegConfig SampRegs = new RealRegConfig();

        /// <summary>
        /// Real-time monitor frequency ranges per baud rate and channel count (RTSampFreq.xml).
        /// </summary>
        public static RTMonitorFreq RtFreq = new RTMonitorFreq();

        /// <summary>
        /// Reads both tables from lib.xlib through Comm, so Lang must be initialised first.
        /// </summary>
        public static void Init()
        {
            SampRegs = new RealRegConfig();
            SampRegs.ReadSampRegs();
            RtFreq = new RTMonitorFreq();
            RtFreq.Read();
        }
    }
}

using Servo;
using Utility;
using Utility.ServoDataStructure;

namespace ServoWaveformCurve
{
    /// <summary>
    /// State of the real-time monitor's sampling, shared with the main tool.
    /// </summary>
    public class RtMonitor
    {
        /// <summary>
        /// True while the real-time monitor samples; false pauses it (mechanical measurements).
        /// </summary>
        public static bool MonitorFlag;

        /// <summary>
        /// True while the sampling thread runs; false ends it.
        /// </summary>
        public static bool ThreadFlag;

        /// <summary>
        /// The RTSampFreq.xml entry of the port's baud rate: for each channel count the sampling
        /// frequencies (Hz) allowed. Null when the table has no entry for it.
        /// </summary>
        public static BaundRate Freq;

        /// <summary>
        /// Settles the channel counts and intervals allowed at the port's baud rate before the
        /// real-time monitor opens or starts; false means the monitor must not sample. Offline a saved
        /// record may still be shown.
        /// </summary>
        public static bool SetSampleTimesAndIntervals()
        {
            string baudRate = ServoProject.SpConfig.BaudRate.ToString();
            Freq = InitControl.RtFreq.BaudRates.Find(b => b.BaundRateStr == baudRate);
            if (Freq != null || !InteractiveInterface.IsSerialPortOpen())
            {
                return true;
            }
            Util.ShowInfoMsg(string.Format(Lang.Tr("波特率{0}不支持实时监控。"), baudRate));
            return false;
        }
    }
}

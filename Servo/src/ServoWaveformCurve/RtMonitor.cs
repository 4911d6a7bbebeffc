using System.Linq;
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
        public static BaundRate Freq
        {
            get
            {
                string baudRate = ServoProject.SpConfig.BaudRate.ToString();
                return InitControl.RtFreq.BaudRates.Find(b => b.BaundRateStr == baudRate);
            }
        }

        /// <summary>
        /// The most parameters sampled together at the port's baud rate; 0 when it has no entry.
        /// </summary>
        public static int MaxChannels
        {
            get
            {
                var freq = Freq;
                return freq == null ? 0 : freq.Infos.Max(i => i.ChannelNum);
            }
        }

        /// <summary>
        /// Checks before the real-time monitor opens or starts that the port's baud rate allows it;
        /// false, after a message, means the monitor must not sample. Offline a saved record may
        /// still be shown.
        /// </summary>
        public static bool CheckBaudRate()
        {
            if (Freq != null || !InteractiveInterface.IsSerialPortOpen())
            {
                return true;
            }
            Util.ShowInfoMsg(string.Format(Lang.Tr("波特率{0}不支持实时监控。"), ServoProject.SpConfig.BaudRate));
            return false;
        }
    }
}

using System;
using System.Drawing;

namespace ServoMonitor
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.MonitorConfig).
    /// </summary>
    public class ServoMonitorComm
    {
        public static Func<bool> IsAfterDS5;
        public static Func<string, string> GetFirstSerial;
        public static Func<Icon> GetIcon;
    }
}

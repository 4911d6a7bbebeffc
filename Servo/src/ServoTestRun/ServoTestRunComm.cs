using System;
using System.Drawing;

namespace ServoTestRun
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.TestRunConfig).
    /// </summary>
    public class ServoTestRunComm
    {
        public static Func<byte, bool> IsTestRunEnable;
        public static Action<byte, bool> SetEnableState;
        public static Action<byte> TestRunStop;
        public static Func<Icon> GetIcon;
    }
}

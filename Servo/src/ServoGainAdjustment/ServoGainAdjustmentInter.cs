using System;
using Utility.ServoDataStructure;

namespace ServoGainAdjustment
{
    /// <summary>
    /// Device queries the main tool fills (Servo.ServoGainAdjustmentConfig).
    /// </summary>
    public class ServoGainAdjustmentInter
    {
        public static Func<byte, int> GetSerialseries;
        public static Func<DeviceInfo> GetDeviceInfo;
    }
}

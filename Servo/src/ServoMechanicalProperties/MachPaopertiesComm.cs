/*
 * Exposes static delegate slots through which mechanical-property code calls back into its host;
 * each slot is shared process-wide and starts null.
 */
using System;
using System.Drawing;
using Utility.ServoDataStructure;

namespace ServoMechanicalProperties
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.MachPaopertiesConfig).
    /// </summary>
    public class MachPaopertiesComm
    {
        /// <summary>
        /// Invoking any slot before it is assigned throws NullReferenceException, so the host must
        /// set these first.
        /// </summary>
        public static Func<byte, string> GetMaxSpeed;
        public static Action<string> ShowFilePath;
        public static Func<string> GetFileName;
        public static Action<bool> SetRealTimeMoiState;
        public static Action<byte, SampData> SetSampData;
        public static Func<MechSampData> GetMechSampData;
        public static Action<string> OpenFile;
        public static Func<DeviceInfo> GetDeviceInfo;
        public static Func<Icon> GetIcon;
    }
}

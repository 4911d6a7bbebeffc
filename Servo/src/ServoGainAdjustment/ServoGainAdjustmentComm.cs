using System;
using System.Drawing;

namespace ServoGainAdjustment
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.GainAdjustmentConfig): drive status, motor
    /// data and the state of the main tool's forms.
    /// </summary>
    public class ServoGainAdjustmentComm
    {
        public static Func<byte, bool> IsBbStatus;
        public static Func<byte, bool> IsIdle;
        public static Func<byte, bool> IsRun;
        public static Func<byte, bool> IsAllowOperating;
        public static Func<byte, bool> IsAllowCommandSetting;
        public static Func<byte, bool> IsManualAdjust;
        public static Action<byte, string> UpDataGroupParams;
        public static Func<byte, short> GetServoStatusWord;
        public static Func<byte, string> GetMotorFeedprecision;
        public static Func<byte, string> GetMotorRatedspeed;
        public static Action<bool> SetCrcCheck;
        public static Action SetFormState;
        public static Action<byte> StopTestRun;
        public static Action<byte, bool> MotroStop;
        public static Func<Icon> GetIcon;
    }
}

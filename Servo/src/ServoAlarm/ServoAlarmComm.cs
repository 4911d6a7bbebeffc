using System;
using System.Collections.Generic;
using System.Drawing;
using Utility.ServoDataStructure;

namespace ServoAlarm
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.AlarmConfig), so the alarm module reaches the
    /// project without referencing it.
    /// </summary>
    public class ServoAlarmComm
    {
        public static Func<byte, List<RealParaItem>> GetAlarmParamInfos;
        public static Func<Icon> GetIcon;
    }
}

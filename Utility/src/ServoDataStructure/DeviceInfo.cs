using System;
using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Identity of the connected drive (read from U2-00…U2-14 and U2-31) and its motors.
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// 型号: the model name from ServoSerial.xml, "" for an unknown model value.
        /// </summary>
        public string Servotype { get; set; }

        /// <summary>
        /// 型号系列码: the series code (a ServoModel value).
        /// </summary>
        public int Servoseries { get; set; }

        /// <summary>
        /// 序列码: serial type 49, 50 or 51.
        /// </summary>
        public int SerialNo { get; set; }

        public int ServoModelVal { get; set; }
        public string Firmversion { get; set; }
        public string Hardversion { get; set; }
        public string Runtime { get; set; }
        public string CurrentRunningTime { get; set; }
        public string Powfrequency { get; set; }
        public int NaturalFrequency { get; set; }
        public short ZJNum { get; set; }
        public Dictionary<byte, MotorBasicInfo> MotorBaiscInfos { get; set; }

        /// <summary>
        /// High-power DS5C drive (series 59).
        /// </summary>
        public bool IsDS5C1_
        {
            get { return Servoseries == (int)MachineProtocol.Ds5C1; }
        }

        /// <summary>
        /// Shares the DS5C2 behaviour: a DS5C2-kind series with serial type 49, or the
        /// multi-axis series 5 with serial type 51.
        /// </summary>
        public bool IsDS5C2OfTheSameKind
        {
            get { return IsDS5C2ofTheSameKind(Servoseries) && SerialNo == 49 || Servoseries == 5 && SerialNo == 51; }
        }

        /// <summary>
        /// DS5C2 (63), DS5C5 (65) and 66.
        /// </summary>
        public static bool IsDS5C2ofTheSameKind(int servoSeries)
        {
            return servoSeries == (int)ServoModel.DS5C2 || servoSeries == (int)ServoModel.DS5C5 || servoSeries == 66;
        }

        /// <summary>
        /// A DS5-family drive: series from DS5 on or a serial type above 49.
        /// </summary>
        public bool IsNormalDs5()
        {
            return Servoseries >= (int)MachineProtocol.DS5 || SerialNo > 49;
        }

        /// <summary>
        /// A drive with several axes on one station range: series 1, 2, 3 or 5 with serial type 51.
        /// </summary>
        public bool IsMultiAxisModel()
        {
            return SerialNo == 51 && (Servoseries == 1 || Servoseries == 2 || Servoseries == 3 || Servoseries == 5);
        }

        /// <summary>
        /// Orders two firmware texts, read as hex numbers ("364F" &lt; "3650"): -1, 0 or 1.
        /// </summary>
        public static int Compare(string version1, string version2)
        {
            return Convert.ToInt32(version1, 16).CompareTo(Convert.ToInt32(version2, 16));
        }

        /// <summary>
        /// Keys of the group arrays read at connect: P100 … PF00 and Pf00 are P groups 0 to 15
        /// (0x0000 … 0x0F00), U000 … U500 the U groups 0 to 5 (0x1000 … 0x1500).
        /// </summary>
        public enum PGroupParameter
        {
            P100,
            P200,
            P300,
            P400,
            P500,
            P600,
            P700,
            P800,
            P900,
            PA00,
            PB00,
            PC00,
            PD00,
            PE00,
            PF00,
            Pf00,
            U000,
            U100,
            U200,
            U300,
            U400,
            U500,
        }

        /// <summary>
        /// Drive series: the name is the series name of ServoSerial.xml and the prefix of its
        /// model names, the value the series code.
        /// </summary>
        public enum ServoModel
        {
            DM5F = 2,
            DS3 = 30,
            DS3E = 31,
            DS5 = 51,
            DS5L = 52,
            DS5C = 54,
            DS5L1 = 57,
            DS5C1 = 59,
            DS5K = 60,
            DS5K1 = 61,
            DS5C2 = 63,
            DS5C5 = 65,
        }
    }
}

using System;
using Utility.ServoDataStructure;

namespace ServoGainAdjustment
{
    /// <summary>
    /// The drive's auto-tuning registers and the lib tables of the parameters tuning touches.
    /// </summary>
    public static class AutoTune
    {
        public const ushort DriveAllow = 0x2100;    // F1-00 驱动允许: the servo is on for the tuning moves
        public const ushort Command = 0x2108;       // F1-08 自整定命令: 1 starts; reads 1 while tuning, 2 done, 0 stopped
        public const short Done = 2;
        public const ushort Progress = 0x2109;      // F1-09 整定进度: %
        public const ushort TuningValues = 0x2200;  // F2-00…F2-60: firmware before 365C keeps its tuning values here
        public const short Busy = 0x0200;           // status word (0x1F00) bit 9: tuning in progress
        public const string Rigidity = "P2-70";     // 自整定刚性等级

        /// <summary>
        /// The gain parameters and tuning registers of the connected firmware: the first table from
        /// 365C on, the second before.
        /// </summary>
        public static AutoTuneParas ReadParas()
        {
            return Comm.GetAutoTuneParas("AutoTuneParas.xml", "AutoTuneParasOld.xml");
        }

        /// <summary>
        /// The address of a register serial: group letter P 0x0000, U 0x1000, F 0x2000, then the group
        /// digit (hex) and the decimal index, as "F1-08" → 0x2108.
        /// </summary>
        public static ushort Address(string serialNumber)
        {
            int high = "PUF".IndexOf(serialNumber[0]) << 12 | Convert.ToInt32(serialNumber.Substring(1, 1), 16) << 8;
            return (ushort)(high | int.Parse(serialNumber.Substring(3)));
        }

        /// <summary>
        /// "name: value" of a status register, the value given by its StatusValue text where it has one.
        /// </summary>
        public static string Describe(ServoStatusRegister register, int value)
        {
            bool zh = Lang.Nation == "zh-CHS";
            var status = register.StatusValue.Find(v => v.Value == value);
            string text = status == null ? value.ToString() : zh ? status.Commentate : status.Commentate_En;
            return zh ? register.NumberInfo + "：" + text : register.NumberInfo_En + ": " + text;
        }
    }
}

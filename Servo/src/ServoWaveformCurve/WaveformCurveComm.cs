/*
 * Static delegate slots that link the waveform and real-time monitor code to its host. The host
 * assigns each field, and waveform code calls through them to read or store sample data, query the
 * device, toggle notifications and handle files, so neither side references the other directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Utility.ServoDataStructure;

namespace ServoWaveformCurve
{
    /// <summary>
    /// Delegates the main tool fills (Servo.CommConfig.WaveformCurveConfig): sample data, device
    /// info, notifications and file handling for the waveform and real-time monitor windows.
    /// </summary>
    public class WaveformCurveComm
    {
        /// <summary>
        /// Each field is null until assigned, so invoking one before the host sets it throws
        /// NullReferenceException. Plain assignment replaces any earlier handler rather than adding
        /// to it.
        /// </summary>
        public static Func<SampConfigAndData> GetSampData;
        public static Action<SampConfigAndData> SetSampData;
        public static Action<List<VCInfo>> SetSampDataVirtualDataList;
        public static Action<RealTimeDatas> SetRealData;
        public static Func<bool> CheckIsNull;
        public static Func<int> GetServoSerialNum;
        public static Action AddNotifyManager;
        public static Action ClearNotifyManager;
        public static Action AddChangeRTControlsState;
        public static Func<DeviceInfo> GetDeviceInfo;
        public static Func<byte, bool> IsTestEnable;
        public static Func<string> GetSaveFileName;
        public static Action<string> ShowFilePath;
        public static Action<string> OpenFileRsvm;
        public static Func<byte, double> GetGearRatio;
        public static Func<byte, double> GetPulsePerRevolutionNum;
        public static Func<bool> IsReSet;
        public static Action SetReSet;
        public static Func<Icon> GetIcon;
        public static Action<bool> SetCrcCheck;
    }
}

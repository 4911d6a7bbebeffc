using System;
using System.Collections.Generic;
using Utility.ServoDataStructure;

namespace Utility
{
    /// <summary>
    /// Delegates through which library code reaches the drive, the project and the main window.
    /// Servo's UtilityConfig.InitComm assigns all of them at start.
    /// </summary>
    public class InteractiveInterface
    {
        // Registers and parameters on the drive
        public static Func<byte, ushort, int, short[]> ReadHoldingRegisters;
        public static Func<byte, ushort, int, System.Action<int>, short[]> ReadHoldingRegistersWithAc;
        public static Action<byte, ushort, int> WriteSingleRegister;
        public static Action<byte, ushort, int[]> WriteMultipleRegisters;
        public static Action<byte, List<ServoParaVal>> WriteMultParam;
        public static Action<byte, ServoParaVal> WriteSingleParam;
        public static Func<byte, List<ServoParaVal>, List<ServoParaVal>> ReadMultParam;
        public static Func<byte, ServoParaVal, ServoParaVal> ReadSingleParam;

        // Connection and project state
        public static Func<byte, bool> IsEnable;
        public static Func<bool> IsSerialPortOpen;
        public static Func<bool> IsOpenFile;
        public static Func<List<byte>> GetAxisCount;
        public static Func<byte, bool> IsAlarm;
        public static System.Action<string> LogPringting;
        public static System.Action<string> LogReset;

        // Parameter table and drive model
        public static Func<string, RealParaItem> GetParamInfo;
        public static Func<byte, string, RealParaItem> GetFirstParamInfo;
        public static Func<byte, string, ServoParaVal> GetParamVal;
        public static Func<string, bool> IsExistParam;
        public static Func<bool> IsDs5C;
        public static Func<bool> IsDS5C2;
        public static Func<bool> IsDS5C5;
        public static Func<bool> IsDS5C2OfTheSameKind;
        public static Func<bool> IsProhibitParamsModify;
        public static Func<string, bool> IsLaterVersion;
        public static Func<bool> JudgeNewStatusShow;

        // Updates of the project's values and the main window
        public static Action<byte, ServoParaVal> UpdataSingleParams;
        public static Action<byte, List<ServoParaVal>> UpdataMultParams;
        public static Action Notify;
        public static Action OpenTimer;
        public static Action CloseTimer;
        public static Action<object, EventArgs> BlankingLabel;

        // Parameter groups and model names
        public static Func<int, ParmGroupChildNode> GetAllGroupParas;
        public static Func<int, List<ParmGroupChildNode>> GetRangeGroupParas;
        public static Func<string, string> DomesticConversionToOverseas;
        public static Func<string, string> DomesticConversionToOverseas2;
    }
}

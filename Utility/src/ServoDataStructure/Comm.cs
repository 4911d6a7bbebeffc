using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Loaders of lib.xlib entries, one per table class; each takes the entry name. Servo's
    /// DataStructureConfig.InitComm assigns them.
    /// </summary>
    public class Comm
    {
        public static Func<string, AllXmlParameter> GetAllXmlParameter;
        public static Func<string, AllServoAlarm> GetAllServoAlarm;
        public static Func<string, List<ServoSerial>> GetServoSerial;
        public static Func<string, List<OverseasServoSerial>> GetOverseasServoSerial;
        public static Func<string, AllMonitorType> GetAllMonitorType;
        /// <summary>
        /// The first entry serves firmware from 365C on, the second older firmware.
        /// </summary>
        public static Func<string, string, AutoTuneParas> GetAutoTuneParas;
        public static Func<string, ParmGroupChildNode> GetParmGroupChildNode;
        public static Func<string, RTMonitorFreq> GetRtMonitorFreq;
        public static Func<string, SampRegConfig> GetSampRegConfig;
        public static Func<string, VersionDifferernceXml> GetVersionDifferernce;
    }
}

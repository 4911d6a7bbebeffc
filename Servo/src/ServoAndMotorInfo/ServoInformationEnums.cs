/*
 * Enums for drive register addresses, operating modes, servo statuses and natural frequency
 * constants per model family. ServoMotoInfoAdd and NatFrequencu have no access modifier, so they
 * are internal to this assembly, while OperatingMode and ServoStatus are public.
 */
using Utility.ServoDataStructure;
using Utility.ServoDataStructure.DynamicSocketsData;
using Servo.ServoPara;
using Servo.Communication;

namespace Servo.ServoAndMotorInfo
{
    /// <summary>
    /// 定义交互界面上相关的数据REG地址
    /// </summary>
    enum ServoMotoInfoAdd
    {
        /// <summary>
        /// Each register address is a distinct hexadecimal value, so casting an address read back
        /// to this enum gives exactly one name.
        /// </summary>
        Channel = 0x0800,
        SampleMode = 0x0810,
        Servoadd = 0x1200,
        ServoType = 0x121f,
        ServoMol = 0x1219,
        Ds5BaftAdd = 0x1300,
        MotorInfoAdd = 0x0F00,
        SpecialModels = 0x1212,
        DS5C2NatFrequencu = 0x0E29
    }
    /// <summary>
    /// 操作模式
    /// </summary>
    public enum OperatingMode
    {
        Normal = 0,
        Madjust = 1,
        Aadjust = 2
    }
    /// <summary>
    /// 伺服状态
    /// </summary>
    public enum ServoStatus
    {
        Init = 0,
        Idle = 1,
        Run = 2,
        Error = 3,
        PowerOff = 4,
        Rse = 5,
        UnComm = 6,
        Pot = 7,
        Not = 8,
    }
    /// <summary>
    /// 固有频率
    /// </summary>
    enum NatFrequencu
    {
        Ds5BaftNatFre = 36000,
        Ds3ENatFre = 24000,
        Ds3Ds5NatFre = 8000,
        Ds5Ds5NatFre = 30000,
        Ds5l2NatFre = 20000
    }
}

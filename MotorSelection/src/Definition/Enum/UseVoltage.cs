namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// 電源電圧种类
    /// </summary>
    internal enum UseVoltage
    {
        /// <summary>
        /// Unlike the other filters, All is 2, so default(UseVoltage) is Standard, not All.
        /// </summary>
        All = 2,
        Standard = 0,       //1相标准电压
        ThreePhase = 1,     //3相标准电压
        LowTension = 3     //低电压
    }
}

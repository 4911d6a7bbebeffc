/*
 * Lists typical supply-voltage choices, with All at 0 ahead of V24 through V70.
 */
namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// 電源電圧标准
    /// </summary>
    internal enum UseTypicalVoltage
    {
        All = 0,
        V24 = 1,
        V36 = 2,
        V48 = 3,
        V60 = 4,
        V70 = 5,
    }
}

/*
 * Enumerates motor series choices; All, valued 0, stands for every series.
 */
namespace MotorSelection.Definition.Enum
{
    internal enum MotorSerial
    {
        All = 0,            //全て
        Ms = 1,             //MS
        Ms5 = 2,            //MS5
        Ms6 = 3,            //MS6
        MF = 4,
    }
}

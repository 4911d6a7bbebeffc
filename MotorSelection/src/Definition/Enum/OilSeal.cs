/*
 * Marks whether an oil seal is present: No is 0, Exist is 1.
 */
namespace MotorSelection.Definition.Enum
{
    internal enum OilSeal
    {
        No = 0,      //なし
        Exist = 1,   //あり
    }
}

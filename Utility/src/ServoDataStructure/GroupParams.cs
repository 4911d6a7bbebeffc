/*
 * Enums listing the parameter groups and the two parameter kinds, normal and CANopen.
 */
namespace Utility.ServoDataStructure
{
    public enum GroupParams
    {
        OverView,
        FunctionalGroup,
        GainAdjustment,
        CanOpenConfig,
    }

    public enum ParameterType
    {
        Normal,
        CanOpen
    }
}

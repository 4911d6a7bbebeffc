using MotorSelection.Definition.Enum;

namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// The display unit of a grid column: its current name and the kind of quantity it measures.
    /// </summary>
    internal class Unit
    {
        public string Name { get; set; }
        public UnitProcess.UnitType Type { get; set; }
    }
}

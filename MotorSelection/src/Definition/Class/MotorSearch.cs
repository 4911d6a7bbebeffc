namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// The filter choices of a selection screen, as combo values (0 is "all" where a filter has it).
    /// </summary>
    internal class MotorSearch
    {
        public int StepDriverMotorType { get; set; }
        public int StepDriverFlange { get; set; }
        public int DriveType { get; set; }
        public int UseTypicalVoltage { get; set; }
        public int Brake { get; set; }
        public int ZPhaseSignal { get; set; }
    }
}

namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// How the motor selection tool is opened and which judgement levels its images use.
    /// </summary>
    public enum MotorSelectionToolType
    {
        StepDriver = 0,         // step-driver selection
        WithoutSaveButton = 1   // opened from the Tool menu, no project is saved
    }
}

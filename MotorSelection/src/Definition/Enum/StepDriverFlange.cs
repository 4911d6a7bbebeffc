namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// StepDriverFlange
    /// </summary>
    internal enum StepDriverFlange
    {
        All = 0,
        /// <summary>
        /// Names round the flange width, so never take millimetres from the name.
        /// </summary>
        St42 = 1,   //42mm角
        St57 = 2,   //56.4mm角
        St60 = 3,   //60mm角
        St86 = 4    //85.5mm角
    }
}

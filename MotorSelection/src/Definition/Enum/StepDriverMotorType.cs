namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// StepDriverMotorType
    /// </summary>
    internal enum StepDriverMotorType
    {
        /// <summary>
        /// All is 0, the default value; MP3 is the only concrete type.
        /// </summary>
        All = 0,
        MP3 = 1,    /*MPシリーズ   */
    }
}

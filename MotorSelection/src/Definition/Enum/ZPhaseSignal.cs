namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// ZPhaseSignal
    /// </summary>
    internal enum ZPhaseSignal
    {
        /// <summary>
        /// No is 0, so a new or unset value means no index signal.
        /// </summary>
        No = 0,     //無し
        Exist = 1   //有り
    }
}

namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// StepDriveType
    /// </summary>
    internal enum StepDriveType
    {
        /// <summary>
        /// All is 0, the default value, so an unset drive type selects All.
        /// </summary>
        All = 0,
        OpenLoop = 1,   //開ループ
        CloseLoop = 2,  //閉ループ
        Bus = 3         //バスコントローラ付き
    }
}

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// Values of RealParaItem.ChangeState, when a changed parameter takes effect. 2 (changeable
    /// while the drive is disabled) has no name here.
    /// </summary>
    public class ChangeStatus
    {
        /// <summary>
        /// Takes effect only after the drive restarts.
        /// </summary>
        public const int DownloadedToFile = 0;

        /// <summary>
        /// Takes effect at once, also while enabled.
        /// </summary>
        public const int Online = 1;

        /// <summary>
        /// Not changeable on the drive.
        /// </summary>
        public const int NotExistsServo = 3;
    }
}

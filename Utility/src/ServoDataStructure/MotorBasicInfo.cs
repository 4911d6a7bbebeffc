namespace Utility.ServoDataStructure
{
    /// <summary>
    /// 电机基本信息, read from the drive per axis.
    /// </summary>
    public class MotorBasicInfo
    {
        /// <summary>
        /// 电机型号码, four upper-case hex digits
        /// </summary>
        public string Motorcode { get; set; }
        public string Motormodel { get; set; }
        public string Ratedspeed { get; set; }
        public string Maxspeed { get; set; }
        public decimal Ratedcurrent { get; set; }
        public decimal Peakcurrent { get; set; }
        public string Ratedtorque { get; set; }
        /// <summary>
        /// 反馈精度: feedback pulses per motor turn
        /// </summary>
        public string Feedprecision { get; set; }
    }
}

using System.Collections.Generic;

namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// MotorInfos.xml: the servo motors with their ratings.
    /// </summary>
    public class AllMotorInfo
    {
        public List<MotorInfo> Motors { get; set; } = new List<MotorInfo>();
    }

    /// <summary>
    /// A servo motor: currents as the drive parameters count them (MaximumCurrent in 0.1 A,
    /// RatedCurrent in mA), speeds in r/min.
    /// </summary>
    public class MotorInfo
    {
        public string MotorName { get; set; }
        public double MaximumCurrent { get; set; }
        public double RatedCurrent { get; set; }
        public double RatedSpeed { get; set; }
        public double MaximumSpeed { get; set; }
    }
}

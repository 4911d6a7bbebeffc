namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// One segment of the motion profile, in standard units: times in s, motor speed in r/min,
    /// load speed in mm/s (linear) or r/min (rotating), position in mm or 度.
    /// </summary>
    internal class MotionInfo
    {
        public double TimeInterval { get; set; }
        public double MotorSpeed { get; set; }
        public double LoadSpeed { get; set; }
        public double AccelerationTime { get; set; }
        public double DecelerationTime { get; set; }
        public double AbsolutePosition { get; set; }

        /// <summary>
        /// Sets the motor speed; the load speed follows through v, the load speed per motor r/min.
        /// </summary>
        public void ChangeMotorSpeed(double motorSpeed, double v)
        {
            MotorSpeed = motorSpeed;
            LoadSpeed = motorSpeed * v;
        }

        /// <summary>
        /// Sets the load speed; the motor speed follows through v.
        /// </summary>
        public void ChangeLoadSpeed(double loadSpeed, double v)
        {
            LoadSpeed = loadSpeed;
            MotorSpeed = loadSpeed / v;
        }

        /// <summary>
        /// Keeps the motor speed and recomputes the load speed after the mechanism changed.
        /// </summary>
        public void RefreshLoadSpeed(double v)
        {
            LoadSpeed = MotorSpeed * v;
        }

        public MotionInfo DeepClone()
        {
            return (MotionInfo)MemberwiseClone();
        }
    }
}

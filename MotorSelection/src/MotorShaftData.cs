namespace MotorSelection
{
    /// <summary>
    /// The mechanism as the motor shaft sees it.
    /// </summary>
    internal class MotorShaftData
    {
        /// <summary>
        /// Load speed per motor r/min: mm/s for a linear load, r/min for a rotating one.
        /// </summary>
        public double V { get; set; } = 1;

        /// <summary>
        /// Load inertia at the motor shaft, kg·cm².
        /// </summary>
        public double JL { get; set; }

        /// <summary>
        /// Friction torque of the load at the motor shaft, N·m.
        /// </summary>
        public double TF { get; set; }
    }
}

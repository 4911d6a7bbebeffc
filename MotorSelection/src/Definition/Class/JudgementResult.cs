using System.Collections.Generic;

namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// A motor that passed the determination, with its loads as ratios of its holding torque.
    /// </summary>
    internal class JudgementResult
    {
        public string MotorName { get; set; }
        public int Voltage { get; set; }
        public StepDrive StepDrive { get; set; }

        /// <summary>
        /// Load inertia at the motor shaft over the rotor inertia.
        /// </summary>
        public double InertiaRatio { get; set; }

        /// <summary>
        /// Highest motor speed of the profile, r/min.
        /// </summary>
        public double Speed { get; set; }

        public double AverageLoad { get; set; }
        public double FrictionTorque { get; set; }
        public double MaximumTorque { get; set; }

        /// <summary>
        /// Rated power of the motor in W. Step motors have none, so their results keep 0.
        /// </summary>
        public double Power { get; set; }

        /// <summary>
        /// True when every level this result is measured against is kept: the levels are upper
        /// limits in percent of the holding torque.
        /// </summary>
        public bool IsShowStepDrive(List<LevelSet> levelSets)
        {
            return levelSets.TrueForAll(level =>
            {
                if (level.Name == Lang.Tr("平均负载率（%）")) return AverageLoad * 100 <= level.Value;
                if (level.Name == Lang.Tr("摩擦转矩比（%）")) return FrictionTorque * 100 <= level.Value;
                if (level.Name == Lang.Tr("峰值转矩比（%）")) return MaximumTorque * 100 <= level.Value;
                return true;
            });
        }
    }
}

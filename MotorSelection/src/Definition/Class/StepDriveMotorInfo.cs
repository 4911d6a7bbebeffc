using System.Collections.Generic;
using System.Xml.Serialization;

namespace MotorSelection.Definition.Class
{
    /// <summary>
    /// A step motor of the catalogue with the drive it is sold with. The filter fields hold the
    /// values of the enums StepDriverMotorType, StepDriverFlange, UseTypicalVoltage and
    /// StepDriveType (in StepDrive.DriveSerial); Brake and ZPhaseSignal are 0 (none) or 1.
    /// </summary>
    public class StepDriveMotorInfo
    {
        public string MotorName { get; set; }
        public int StepDriverMotorType { get; set; }
        public int StepDriverFlange { get; set; }
        public int Voltage { get; set; }
        public int Brake { get; set; }
        public int ZPhaseSignal { get; set; }
        public StepDrive StepDrive { get; set; }

        /// <summary>
        /// Rotor inertia in g·cm².
        /// </summary>
        public double MomentInertia { get; set; }

        /// <summary>
        /// Holding torque in N·m.
        /// </summary>
        public double HoldingTorque { get; set; }

        /// <summary>
        /// Pull-out torque curve with this drive, by rising speed.
        /// </summary>
        public List<TorquePoint> TorqueCurve { get; set; } = new List<TorquePoint>();

        /// <summary>
        /// Pull-out torque at the speed, interpolated on the curve; above the curve's last speed
        /// the motor cannot run, 0.
        /// </summary>
        public double GetTorque(double speed)
        {
            for (int i = 1; i < TorqueCurve.Count; i++)
            {
                TorquePoint a = TorqueCurve[i - 1], b = TorqueCurve[i];
                if (speed <= b.Speed)
                {
                    return a.Torque + (b.Torque - a.Torque) * (speed - a.Speed) / (b.Speed - a.Speed);
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// The drive of a step motor: its name and its type (StepDriveType value).
    /// </summary>
    public class StepDrive
    {
        public string StepDriver { get; set; }
        public int DriveSerial { get; set; }
    }

    /// <summary>
    /// A point of a torque curve: speed in r/min, torque in N·m.
    /// </summary>
    public class TorquePoint
    {
        [XmlAttribute]
        public double Speed { get; set; }

        [XmlAttribute]
        public double Torque { get; set; }
    }
}

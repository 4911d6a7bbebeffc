using System;
using System.Collections.Generic;
using System.Linq;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;

namespace MotorSelection
{
    /// <summary>
    /// The mechanism reduced to the motor shaft and the torque the motion profile asks of a motor.
    /// </summary>
    internal class Calculation
    {
        /// <summary>
        /// Steel, kg/mm³, for the inertia of a screw shaft.
        /// </summary>
        private const double SteelDensity = 7.85e-6;

        private const double Gravity = 9.80665;

        /// <summary>
        /// Walks the chain from the motor to the load. Inertias (kg·cm²) and torques are reflected
        /// to the motor shaft through the reduction met so far and divided by the efficiency met so
        /// far. Part values: Ratio (input/output turns), Lead (mm per turn) or PitchDiameter (mm),
        /// Diameter and Length (mm, a steel shaft), Inertia (kg·cm²), Efficiency (%), Mass (kg),
        /// FrictionCoefficient, FrictionTorque (N·m).
        /// </summary>
        public static MotorShaftData GetMotorShaftData(List<PartInfo> parts)
        {
            double turns = 1;       // load turns per motor turn
            double travel = 0;      // load mm per motor turn
            double efficiency = 1;
            double jl = 0, tf = 0;
            bool linear = false;

            foreach (var part in parts)
            {
                switch (part.Type)
                {
                    case PartType.RotateToRotate:
                        jl += part.GetValue("Inertia") * turns * turns / efficiency;
                        efficiency *= part.GetValue("Efficiency") / 100;
                        turns /= part.GetValue("Ratio");
                        break;
                    case PartType.RotateToLinearMotion:
                        double shaft = Math.PI * SteelDensity * part.GetValue("Length")
                                       * Math.Pow(part.GetValue("Diameter"), 4) / 32 / 100;
                        jl += (part.GetValue("Inertia") + shaft) * turns * turns / efficiency;
                        efficiency *= part.GetValue("Efficiency") / 100;
                        travel = turns * (part.GetValue("Lead") + Math.PI * part.GetValue("PitchDiameter"));
                        linear = true;
                        break;
                    case PartType.RotatingLoad:
                        // A solid disc: m·D²/8, kg·mm² to kg·cm².
                        double disc = part.GetValue("Mass") * Math.Pow(part.GetValue("Diameter"), 2) / 8 / 100;
                        jl += disc * turns * turns / efficiency;
                        tf += part.GetValue("FrictionTorque") * turns / efficiency;
                        break;
                    case PartType.LinearMotionLoad:
                        // mm per motor radian.
                        double radius = travel / (2 * Math.PI);
                        double mass = part.GetValue("Mass");
                        jl += mass * radius * radius / 100 / efficiency;
                        tf += part.GetValue("FrictionCoefficient") * mass * Gravity * radius / 1000 / efficiency;
                        break;
                }
            }

            return new MotorShaftData
            {
                // r/min times mm per turn over 60 gives mm/s.
                V = linear ? travel / 60 : turns,
                JL = jl,
                TF = tf
            };
        }

        /// <summary>
        /// Torque on the motor shaft in each interval of the profile, for a motor of the given
        /// rotor inertia (kg·cm²): total inertia times angular acceleration, plus the friction
        /// against the direction of motion. Speed segments ramp from the previous segment's speed;
        /// position segments accelerate from rest, run and stop.
        /// </summary>
        public static List<IntervalTorque> GetIntervalTorque(double inertia, MotorShaftData shaft, List<MotionInfo> motions)
        {
            double j = (inertia + shaft.JL) * 1e-4;
            var torques = new List<IntervalTorque>();
            foreach (var interval in GetSpeedIntervals(motions))
            {
                double time = interval[0], from = interval[1], to = interval[2];
                if (time <= 0)
                {
                    continue;
                }
                double acceleration = (to - from) * Math.PI / 30 / time;
                torques.Add(new IntervalTorque
                {
                    Time = time,
                    Speed = Math.Max(Math.Abs(from), Math.Abs(to)),
                    Torque = j * acceleration + Math.Sign(from + to) * shaft.TF
                });
            }
            return torques;
        }

        /// <summary>
        /// The motor can drive the profile when no interval needs more than its pull-out torque at
        /// that interval's speed, nor runs faster than its torque curve reaches.
        /// </summary>
        public static bool CheckIsSatisfy(List<IntervalTorque> torques, StepDriveMotorInfo motor)
        {
            double maxSpeed = motor.TorqueCurve.Last().Speed;
            return torques.TrueForAll(t => t.Speed <= maxSpeed && Math.Abs(t.Torque) <= motor.GetTorque(t.Speed));
        }

        /// <summary>
        /// Effective (root mean square) torque over the whole profile, N·m.
        /// </summary>
        public static double GetAverageLoad(List<IntervalTorque> torques)
        {
            double time = torques.Sum(t => t.Time);
            return Math.Sqrt(torques.Sum(t => t.Torque * t.Torque * t.Time) / time);
        }

        /// <summary>
        /// The profile as intervals of { time, start speed, end speed } of the motor, r/min.
        /// </summary>
        private static IEnumerable<double[]> GetSpeedIntervals(List<MotionInfo> motions)
        {
            double previous = 0;
            foreach (var m in motions)
            {
                if (MotorProject.CurProject.IsSpeedModel)
                {
                    yield return new[] { m.TimeInterval, previous, m.MotorSpeed };
                    previous = m.MotorSpeed;
                }
                else
                {
                    yield return new[] { m.AccelerationTime, 0, m.MotorSpeed };
                    yield return new[] { m.TimeInterval - m.AccelerationTime - m.DecelerationTime, m.MotorSpeed, m.MotorSpeed };
                    yield return new[] { m.DecelerationTime, m.MotorSpeed, 0 };
                }
            }
        }
    }

    /// <summary>
    /// The torque of one interval of the profile: length s, highest speed r/min, torque N·m.
    /// </summary>
    internal class IntervalTorque
    {
        public double Time { get; set; }
        public double Speed { get; set; }
        public double Torque { get; set; }
    }
}

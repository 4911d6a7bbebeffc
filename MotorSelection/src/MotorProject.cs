using System;
using System.Collections.Generic;
using System.Linq;
using MotorSelection.Definition.Class;
using MotorSelection.Definition.Enum;

namespace MotorSelection
{
    /// <summary>
    /// The selection project being edited: the mechanism chain from the motor to the load and the
    /// motion profile.
    /// </summary>
    internal class MotorProject
    {
        /// <summary>
        /// Set by every edit of the project.
        /// </summary>
        public static bool IsChange;

        public static MotorProject CurProject = new MotorProject();

        /// <summary>
        /// The chain in order, the motor first.
        /// </summary>
        public List<PartInfo> PartInfos { get; set; } = new List<PartInfo>();

        /// <summary>
        /// The segments of the current input mode.
        /// </summary>
        public List<MotionInfo> MotionInfos { get; set; } = new List<MotionInfo>();

        /// <summary>
        /// True when MotionInfos are speed segments, false for absolute-position segments.
        /// </summary>
        public bool IsSpeedModel { get; set; } = true;

        public MotorShaftData MotorShaftData
        {
            get { return Calculation.GetMotorShaftData(PartInfos); }
        }

        /// <summary>
        /// True when the chain ends in linear motion: its last converter turns rotation into
        /// linear motion.
        /// </summary>
        public bool IsLinearMotion
        {
            get
            {
                var converter = PartInfos.LastOrDefault(p => p.Type == PartType.RotateToLinearMotion
                                                             || p.Type == PartType.LinearMotionToRotate);
                return converter != null && converter.Type == PartType.RotateToLinearMotion;
            }
        }

        /// <summary>
        /// Highest motor speed of the profile, r/min.
        /// </summary>
        public double GetMaxSpped()
        {
            return MotionInfos.Count == 0 ? 0 : MotionInfos.Max(m => Math.Abs(m.MotorSpeed));
        }
    }
}

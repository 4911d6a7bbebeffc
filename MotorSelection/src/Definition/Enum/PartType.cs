using System;

namespace MotorSelection.Definition.Enum
{
    /// <summary>
    /// PartType
    /// </summary>
    [Serializable()]
    public enum PartType
    {
        /// <summary>
        /// Values are explicit and the type is serializable, so renumbering members changes
        /// serialized values.
        /// </summary>
        Motor = 0,      // Motor
        RotateToLinearMotion = 1,   // Rotate to Linear motion
        RotateToRotate = 2,     // Rotate to Rotate
        LinearMotionToRotate = 3,    // Linear motion to Rotate
        RotatingLoad = 4,       // Rotating load
        LinearMotionLoad = 5    // Linear-Motion load
    }
}

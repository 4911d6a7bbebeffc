/*
 * Declares a rectangle of four int edges and AxisType, whose values run from 0 for a single axis
 * to 7 for eight axes.
 */
using System;
using System.Windows.Forms;
using Utility.ServoDataStructure;

namespace Servo
{
    internal struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    //轴的枚举定义
    public enum AxisType
    {
        Single = 0,
        TwoAxes = 1,
        Triaxial = 2,
        FourAxis = 3,
        FiveAxis = 4,
        SixAxis = 5,
        SevenAxis = 6,
        EightAxis = 7
    }
}

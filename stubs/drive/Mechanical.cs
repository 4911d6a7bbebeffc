// Stands in for the drive's frequency-response measurement (the registers of
// Servo/src/ServoMechanicalProperties/MechanicalPropertyForm.cs). The simulated load is a motor
// driving a load inertia through a shaft spring; torque to motor speed is
// H(s) = (J2·s² + c·s + k) / (s·(J1·J2·s² + c·(J1 + J2)·s + k·(J1 + J2))),
// with an anti-resonance at √(k/J2) (205 Hz) and a resonance at √(k·(J1 + J2)/(J1·J2)) (411 Hz).
// A measurement takes one second and yields Count points spaced evenly on a log scale.
using System;
using System.Diagnostics;
using System.Numerics;

namespace Drive
{
    internal static class Mechanical
    {
        // Settings: speed limit (r/min), start and end frequency (Hz); the command (1 starts; reads 1
        // while measuring, 2 done, 0 stopped); the points measured. Per point from Data six words:
        // frequency, real and imaginary part, each a float in two words, low word first.
        public const int Settings = 0x2900, Command = 0x2903, Points = 0x2904, Data = 0x7000;
        public const int Count = 100;
        private const double J1 = 1e-4, J2 = 3e-4, Spring = 500, Damping = 0.02;   // kg·m², N·m/rad, N·m·s/rad
        private const double Seconds = 1;

        public static void Write(Station s, ushort value)
        {
            if (value == 1)
                s.MeasurementClock = Stopwatch.StartNew();
            else
                s.MeasurementClock = null;
        }

        /// <summary>
        /// A measurement whose time has passed writes the response and shows done.
        /// </summary>
        public static void Update(Station s)
        {
            if (s.MeasurementClock == null || s.MeasurementClock.Elapsed.TotalSeconds < Seconds)
                return;
            s.MeasurementClock = null;
            double start = s.Reg[Settings + 1], end = s.Reg[Settings + 2];
            for (int i = 0; i < Count; i++)
            {
                double f = start * Math.Pow(end / start, i / (Count - 1.0));
                var jw = new Complex(0, 2 * Math.PI * f);
                Complex h = (J2 * jw * jw + Damping * jw + Spring)
                    / (jw * (J1 * J2 * jw * jw + Damping * (J1 + J2) * jw + Spring * (J1 + J2)));
                Put(s, Data + 6 * i, f);
                Put(s, Data + 6 * i + 2, h.Real);
                Put(s, Data + 6 * i + 4, h.Imaginary);
            }
            s.Reg[Points] = Count;
            s.Reg[Command] = 2;
        }

        private static void Put(Station s, int address, double value)
        {
            int bits = BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0);
            s.Reg[address] = (ushort)bits;
            s.Reg[address + 1] = (ushort)(bits >> 16);
        }
    }
}

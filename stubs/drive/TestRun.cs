// Stands in for the drive's test-run (jog) motion: a simulated motor that runs at the jog speed
// while the test run's "drive allow" is on and a jog command is held, and shows it in its speed
// and position monitor values (the registers of Servo/src/ServoTestRun/TestRunForm.cs).
using System;
using System.Diagnostics;

namespace Drive
{
    internal static class TestRun
    {
        public const int DriveAllow = 0x2100;       // F1-00: 1 = servo on for the test run
        public const int StopCommand = 0x2107;      // F1-07: 0x0A00 stops the motor
        public const int JogSpeed = 0x0312;         // P3-18 点动速度, r/min
        private const int MotorSpeed = 0x1000;      // U0-00 电机转速, U0-01 速度指令
        private const int Idle = 1 << 1, Run = 2 << 1;   // Drive.StateWord bits 1-3: 1 idle, 2 run
        // The jog command is F1-05 (Drive.Enable): 2 forward, 3 reverse.

        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        /// <summary>
        /// After a write: the stop command ends the jog; the motor follows the new command.
        /// </summary>
        public static void Write(Station s, int address, ushort value)
        {
            if (address == StopCommand && value == 0x0A00)
                s.Reg[Drive.Enable] = 0;
            Update(s);
        }

        /// <summary>
        /// Moves the position on by the time since the last update at the speed held since, then
        /// takes the speed the registers now command: the jog speed while the test run is on (the
        /// axis shows run) and a jog is commanded, else 0.
        /// </summary>
        public static void Update(Station s)
        {
            double now = Clock.Elapsed.TotalSeconds;
            if (s.Motor == null)
                s.Motor = new[] { now, 0.0 };
            double[] motor = s.Motor;

            s.Position += (long)Math.Round(motor[1] / 60 * (now - motor[0]) * Math.Pow(2, Math.Min((int)s.Reg[Drive.EncoderBits], 40)));

            if (s.Reg[DriveAllow] == 1 && s.Reg[Drive.StateWord] == Idle)
                s.Reg[Drive.StateWord] = Run;
            int jog = s.Reg[Drive.StateWord] != Run || s.Reg[DriveAllow] != 1 ? 0
                : s.Reg[Drive.Enable] == 2 ? 1 : s.Reg[Drive.Enable] == 3 ? -1 : 0;
            motor[0] = now;
            motor[1] = jog * s.Reg[JogSpeed];
            s.Reg[MotorSpeed] = s.Reg[MotorSpeed + 1] = (ushort)(short)motor[1];
        }
    }
}

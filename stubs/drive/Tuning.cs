// Stands in for the drive's auto-tuning (the registers of Servo/src/ServoGainAdjustment/AutoTune.cs):
// started with the test run's "drive allow" on, it runs for two seconds, shows its progress, then
// identifies the load inertia and, from firmware 360A on, sets the gains of the rigidity level P2-70.
using System;
using System.Diagnostics;

namespace Drive
{
    internal static class Tuning
    {
        public const int Command = 0x2108;          // F1-08: 1 starts; reads 1 while tuning, 2 done, 0 stopped
        private const int Progress = 0x2109;        // F1-09: %
        public const int Values = 0x2200;           // F2-00 inertia ratio %, then per rigidity level 1-30 the
                                                    // speed-loop and position-loop gain (TurningData)
        private const int Busy = 0x0200, Alarm = 0x0010;    // bits of Drive.StatusWord
        private const int SpeedGain = 0x020A, IntegralTime = 0x020B, PositionGain = 0x020C, Rigidity = 0x0246; // P2-10, P2-11, P2-12, P2-70
        private const double Seconds = 2;

        public static void Write(Station s, ushort value)
        {
            if (value == 1)
            {
                s.TuningClock = Stopwatch.StartNew();
                s.Reg[Progress] = 0;
            }
            else
            {
                s.TuningClock = null;
            }
            Update(s);
        }

        /// <summary>
        /// Seeds the gain table; moves a running tuning on, or ends it when the servo went off or an
        /// alarm came.
        /// </summary>
        public static void Update(Station s)
        {
            if (s.Reg[Values + 1] == 0)
            {
                for (int level = 1; level <= 30; level++)
                    s.Reg[Values + 2 * level - 1] = s.Reg[Values + 2 * level] = Gain(level);
            }
            if (s.TuningClock != null)
            {
                if (s.Reg[TestRun.DriveAllow] != 1 || (s.Reg[Drive.StatusWord] & Alarm) != 0)
                {
                    s.TuningClock = null;
                    s.Reg[Command] = 0;
                }
                else if (s.TuningClock.Elapsed.TotalSeconds < Seconds)
                {
                    s.Reg[Command] = 1;
                    s.Reg[Progress] = (ushort)(s.TuningClock.Elapsed.TotalSeconds / Seconds * 100);
                }
                else
                {
                    s.TuningClock = null;
                    Finish(s);
                }
            }
            s.Reg[Drive.StatusWord] = (ushort)(s.Reg[Drive.StatusWord] & ~Busy | (s.TuningClock != null ? Busy : 0));
        }

        private static void Finish(Station s)
        {
            s.Reg[Command] = 2;
            s.Reg[Progress] = 100;
            s.Reg[Values] = 250;
            if (s.Reg[Drive.Firmware] < 0x360A)
                return;
            int level = Math.Max(1, Math.Min(30, (int)s.Reg[Rigidity]));
            s.Reg[SpeedGain] = s.Reg[PositionGain] = Gain(level);
            s.Reg[IntegralTime] = (ushort)(64000 / Gain(level));
        }

        private static ushort Gain(int level)
        {
            return (ushort)Math.Round(10 * Math.Pow(1.12, level - 1));
        }
    }
}

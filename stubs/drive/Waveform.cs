// Stands in for the drive's waveform sampling (the registers of
// Servo/src/ServoWaveformCurve/CurveAcquisition/CurveCollection.cs). The drive samples its own
// simulated signals: channel register R at t seconds after the start reads
// Reg[R] + 1000·sin(2π·(1 + R % 8)·t), rounded; sample i lies at t = (trigger tick + i·ratio) / 8000.
using System;
using System.Diagnostics;

namespace Drive
{
    internal static class Waveform
    {
        // Settings: mode (1 immediate, 2 trigger), ratio, count, trigger channel, threshold,
        // condition (0 rising, 1 falling), CH1-CH4 registers (0 unused); then the command (1 start,
        // 0 stop) and the state (0 idle, 1 waiting or sampling, 2 done). Channel n's samples from
        // Data + 0x1000·n.
        public const int Settings = 0x2800, Command = 0x280A, State = 0x280B, Data = 0x3000;
        private const int BaseFrequency = 8000;

        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        /// <summary>
        /// The start command samples the channels into the data registers; the state shows done
        /// once the capture's time has passed. A trigger that does not come within 10 s of signal
        /// waits until the stop command.
        /// </summary>
        public static void Write(Station s, ushort value)
        {
            s.CaptureEnd = null;
            s.Reg[State] = value;
            if (value != 1)
                return;
            int ratio = Math.Max(1, (int)s.Reg[Settings + 1]), count = s.Reg[Settings + 2];
            long start = 0;
            if (s.Reg[Settings] == 2)
            {
                int trigger = s.Reg[Settings + 6 + s.Reg[Settings + 3] % 4];
                short threshold = (short)s.Reg[Settings + 4];
                bool rising = s.Reg[Settings + 5] == 0;
                for (start = 1; start < 10 * BaseFrequency; start++)
                {
                    int before = Signal(s, trigger, start - 1), now = Signal(s, trigger, start);
                    if (rising ? before < threshold && now >= threshold : before > threshold && now <= threshold)
                        break;
                }
                if (start == 10 * BaseFrequency)
                    return;
            }
            for (int ch = 0; ch < 4; ch++)
            {
                int reg = s.Reg[Settings + 6 + ch];
                for (int i = 0; reg != 0 && i < count; i++)
                    s.Reg[Data + 0x1000 * ch + i] = (ushort)Signal(s, reg, start + (long)i * ratio);
            }
            s.CaptureEnd = Clock.ElapsedMilliseconds + (start + (long)count * ratio) * 1000 / BaseFrequency;
        }

        /// <summary>
        /// Before a read: a capture whose time has passed is done.
        /// </summary>
        public static void Update(Station s)
        {
            if (s.CaptureEnd != null && Clock.ElapsedMilliseconds >= s.CaptureEnd)
            {
                s.CaptureEnd = null;
                s.Reg[State] = 2;
            }
        }

        private static short Signal(Station s, int reg, long tick)
        {
            double v = (short)s.Reg[reg] + 1000 * Math.Sin(2 * Math.PI * (1 + reg % 8) * tick / BaseFrequency);
            return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(v)));
        }
    }
}

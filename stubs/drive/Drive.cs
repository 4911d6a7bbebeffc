// Stands in for the servo drive on the serial line (a host these machines lack): one or two Modbus
// stations on the drive's end of a pty pair. It answers function 0x03 and 0x10 requests and the
// 13-byte PDO frames, keeps a register file per station seeded from the model's AllPara.xml, refuses
// a parameter value outside its range, and computes the side effects of the command registers
// (/work/shared/PROTOCOL.md §3, §5).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Utility;
using Utility.ServoDataStructure;

namespace Drive
{
    /// <summary>
    /// One axis of the drive: a Modbus station with its own register file.
    /// </summary>
    internal class Station
    {
        public readonly ushort[] Reg = new ushort[0x10000];

        /// <summary>
        /// The P groups (0x0000-0x0EFF) as a factory reset restores them.
        /// </summary>
        public ushort[] Defaults;

        /// <summary>
        /// TestRun: the time of the last update (s) and the speed since then (r/min).
        /// </summary>
        public double[] Motor;

        /// <summary>
        /// Waveform: the time (ms) a capture ends, while one runs.
        /// </summary>
        public long? CaptureEnd;

        /// <summary>
        /// Tuning, Mechanical: the clock of a running auto-tuning or measurement.
        /// </summary>
        public Stopwatch TuningClock, MeasurementClock;

        /// <summary>
        /// The absolute position U0-57～U0-60: 64 bits, low word first.
        /// </summary>
        public long Position
        {
            get
            {
                long position = 0;
                for (int i = 0; i < 4; i++)
                    position |= (long)Reg[Drive.AbsolutePosition + i] << 16 * i;
                return position;
            }
            set
            {
                for (int i = 0; i < 4; i++)
                    Reg[Drive.AbsolutePosition + i] = (ushort)(value >> 16 * i);
            }
        }
    }

    internal class Drive
    {
        // Registers the program names (PROTOCOL.md §3.2).
        internal const int StationAddress = 0x070A;     // P7-10
        internal const int AbsolutePosition = 0x1039;   // U0-57～U0-60, 64 bits, low word first (Station.Position)
        internal const int AlarmCode = 0x1100;          // U1-00 current alarm, U1-01 current warning; U1-02…U1-06 the alarm records
        internal const int AlarmRecords = 0x1102;
        internal const int Series = 0x1201, Firmware = 0x1207, RunTime = 0x1209, SpecialNum = 0x1212;
        internal const int ModelValue = 0x1219, SerialType = 0x121F;
        internal const int EncoderBits = 0x1307;        // U3-07: 2^n pulses per turn
        internal const int PGroupLengths = 0x1E01, UGroupLengths = 0x1E12;
        internal const int StatusWord = 0x1F00, IndirectResult = 0x1F09, StateWord = 0x1F0A;
        internal const int FactoryReset = 0x2001, MultiTurn = 0x2106, IndirectAddress = 0x2E04;
        internal const int Enable = 0x2105;             // F1-05: 1 enables; the test run's jog: 2 forward, 3 reverse
        internal const int Id = 0xF600, Id5 = 0xF50C;

        // Other registers the program reads that the lib need not define (address, count).
        private static readonly int[,] Fixed =
        {
            { 0x0E29, 1 }, { 0x0F00, 11 }, { 0x1300, 13 }, { 0x1308, 11 }, { 0x1325, 4 }, { 0x132D, 12 },
            { PGroupLengths, 16 }, { UGroupLengths, 6 }, { StatusWord, 16 }, { FactoryReset, 1 },
            { TestRun.DriveAllow, 2 }, { Enable, 3 }, { IndirectAddress, 1 }, { Id, 8 }, { Id5, 5 },
            { Waveform.State, 1 }, { Waveform.Data, 0x4000 },
            { Tuning.Command, 2 }, { Tuning.Values, 61 },
            { Mechanical.Settings, 5 }, { Mechanical.Data, 6 * Mechanical.Count },
        };

        public readonly List<Station> Stations = new List<Station>();
        public bool PowerOff;
        public bool Log;

        private readonly Dictionary<uint, uint> _pdo;
        private readonly Dictionary<uint, int> _pdoSizes;
        private readonly HashSet<int> _known = new HashSet<int>();
        private readonly HashSet<int> _reported = new HashSet<int>();

        /// <summary>
        /// The plain decimal P parameters by address, whose written value must lie in their range.
        /// </summary>
        private readonly Dictionary<int, RealParaItem> _ranges = new Dictionary<int, RealParaItem>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        [DllImport("libc")]
        private static extern int tcflush(int fd, int queue);

        /// <summary>
        /// stations 0 takes the count from the series: 1 or 2 with serial type 51 is a two-axis drive
        /// (PROTOCOL.md §3.3), others have one axis.
        /// </summary>
        public Drive(LibModel model, int stations)
        {
            if (stations == 0)
                stations = (model.Series == 1 || model.Series == 2) && model.SerialType == 51 ? 2 : 1;
            for (int axis = 0; axis < stations; axis++)
            {
                var s = new Station();
                foreach (var item in model.Items)
                {
                    short[] words = ReadwriteOperation.WriteBit(item, item.DefaultValue, (a, n) => new[] { (short)s.Reg[a] });
                    for (int i = 0; i < words.Length; i++)
                    {
                        s.Reg[item.ModbusAddress + i] = (ushort)words[i];
                        _known.Add(item.ModbusAddress + i);
                    }
                    Lengthen(s, item.ModbusAddress, words.Length);
                }
                s.Reg[StationAddress] = (ushort)(axis + 1);
                s.Defaults = s.Reg.Take(0x0F00).ToArray();

                s.Reg[Series] = (ushort)model.Series;
                s.Reg[Firmware] = Convert.ToUInt16(model.Version, 16);
                s.Reg[SpecialNum] = 0;
                s.Reg[ModelValue] = (ushort)model.ModelVal;
                s.Reg[ModelValue + 1] = (ushort)(model.ModelVal >> 16);
                s.Reg[SerialType] = (ushort)model.SerialType;
                // A stable ID per axis, answered from the first connect on.
                for (int i = 0; i < 8; i++)
                    s.Reg[Id + i] = (ushort)((axis + 1) << 8 | 0x11 * (i + 1));
                for (int i = 0; i < 5; i++)
                    s.Reg[Id5 + i] = (ushort)((axis + 1) << 8 | 0x11 * (i + 1));
                Stations.Add(s);
            }
            for (int i = 0; i < Fixed.GetLength(0); i++)
                _known.UnionWith(Enumerable.Range(Fixed[i, 0], Fixed[i, 1]));
            foreach (var item in model.Items.Where(i => i.BitLength == 0 && !i.IsHex && i.ModbusAddress < 0x1000))
                _ranges[item.ModbusAddress] = item;
            _pdo = new Dictionary<uint, uint>(model.PdoDefaults);
            _pdoSizes = model.PdoSizes;
        }

        /// <summary>
        /// The group length registers cover every parameter of the group (P groups at 0x1E01 + g,
        /// U groups at 0x1E12 + g), and the whole group counts as mapped.
        /// </summary>
        private void Lengthen(Station s, int address, int count)
        {
            int group = address >> 8 & 0x0F, end = (address & 0xFF) + count;
            int lengths = address < 0x1000 ? PGroupLengths : UGroupLengths;
            if (address >= 0x1600 || end <= s.Reg[lengths + group])
                return;
            s.Reg[lengths + group] = (ushort)end;
            _known.UnionWith(Enumerable.Range(address & 0xFF00, end));
        }

        /// <summary>
        /// Answers requests on the pty end at path until the line closes.
        /// </summary>
        public void Run(string path)
        {
            using (var port = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                // Requests written while the drive was down would otherwise wait in the pty.
                tcflush(port.SafeFileHandle.DangerousGetHandle().ToInt32(), 0);
                Console.WriteLine("ready: {0} station(s) on {1}", Stations.Count, path);
                var rx = new List<byte>();
                var buf = new byte[512];
                long lastByte = 0;
                int n;
                while ((n = port.Read(buf, 0, buf.Length)) > 0)
                {
                    // A partial frame that stalled is dropped.
                    if (_clock.ElapsedMilliseconds - lastByte > 50)
                        rx.Clear();
                    lastByte = _clock.ElapsedMilliseconds;
                    rx.AddRange(buf.Take(n));
                    byte[] frame;
                    while ((frame = NextFrame(rx)) != null)
                    {
                        byte[] reply;
                        lock (this)
                            reply = Handle(frame);
                        if (reply == null)
                            continue;
                        port.Write(reply, 0, reply.Length);
                        port.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the next frame by its length: 3C 3C 3C → 13 bytes, function 0x03 → 8, 0x10 → 9 + byte
        /// count. An unknown function byte is dropped.
        /// </summary>
        private static byte[] NextFrame(List<byte> rx)
        {
            while (rx.Count > 0)
            {
                int len;
                if (rx[0] == 0x3C && (rx.Count < 2 || rx[1] == 0x3C) && (rx.Count < 3 || rx[2] == 0x3C))
                    len = 13;
                else if (rx.Count < 2)
                    return null;
                else if (rx[1] == 0x03)
                    len = 8;
                else if (rx[1] == 0x10)
                    len = rx.Count < 7 ? int.MaxValue : 9 + rx[6];
                else
                {
                    rx.RemoveAt(0);
                    continue;
                }
                if (rx.Count < len)
                    return null;
                byte[] frame = rx.GetRange(0, len).ToArray();
                rx.RemoveRange(0, len);
                return frame;
            }
            return null;
        }

        private byte[] Handle(byte[] f)
        {
            Trace("<-", f);
            byte crcLo, crcHi;
            DataAlgorithm.CalcCrc(f, f.Length - 2, out crcLo, out crcHi);
            if (crcLo != f[f.Length - 2] || crcHi != f[f.Length - 1])
                Console.Error.WriteLine("drive: CRC mismatch in request {0}", Hex(f));
            byte[] reply = f.Length == 13 && f[0] == 0x3C && f[1] == 0x3C ? Pdo(f) : Modbus(f);
            if (reply == null)
                return null;
            DataAlgorithm.CalcCrc(reply, reply.Length - 2, out reply[reply.Length - 2], out reply[reply.Length - 1]);
            Trace("->", reply);
            return reply;
        }

        /// <summary>
        /// Only the station whose P7-10 equals the address byte answers; a write of P7-10 is answered
        /// at the old address and moves the station.
        /// </summary>
        private byte[] Modbus(byte[] f)
        {
            var s = Stations.Find(st => st.Reg[StationAddress] == f[0]);
            if (s == null)
                return null;
            int address = f[2] << 8 | f[3], count = f[4] << 8 | f[5];
            byte[] reply;
            if (f[1] == 0x03)
            {
                Refresh(s);
                reply = new byte[5 + 2 * count];
                reply[2] = (byte)(2 * count);
                for (int i = 0; i < count; i++)
                {
                    ushort a = (ushort)(address + i);
                    if (!_known.Contains(a) && _reported.Add(a))
                        Console.Error.WriteLine("drive: read of unmapped register 0x{0:X4}", a);
                    reply[3 + 2 * i] = (byte)(s.Reg[a] >> 8);
                    reply[4 + 2 * i] = (byte)s.Reg[a];
                }
            }
            else
            {
                // A value out of range is refused as Illegal Data, the exception frame padded to the
                // 8 bytes of a write reply (PROTOCOL.md §2.1).
                for (int i = 0; i < count; i++)
                    if (!InRange(address + i, (short)(f[7 + 2 * i] << 8 | f[8 + 2 * i])))
                        return new byte[] { f[0], 0x90, 0x03, 0, 0, 0, 0, 0 };
                for (int i = 0; i < count; i++)
                    Write(s, (ushort)(address + i), (ushort)(f[7 + 2 * i] << 8 | f[8 + 2 * i]));
                reply = new byte[8];
                Array.Copy(f, 2, reply, 2, 4);
            }
            reply[0] = f[0];
            reply[1] = f[1];
            return reply;
        }

        private bool InRange(int address, short word)
        {
            RealParaItem item;
            if (!_ranges.TryGetValue(address, out item))
                return true;
            int value = item.IsUnsigned ? (ushort)word : word;
            return value >= item.Min && value <= item.Max;
        }

        /// <summary>
        /// Stores a written word and acts on the command registers.
        /// </summary>
        private void Write(Station s, ushort address, ushort value)
        {
            s.Reg[address] = value;
            _known.Add(address);
            switch (address)
            {
                case IndirectAddress:
                    s.Reg[IndirectResult] = s.Reg[value];
                    break;
                case FactoryReset:
                    if (value == 1)
                    {
                        Array.Copy(s.Defaults, s.Reg, s.Defaults.Length);
                        s.Reg[FactoryReset] = 0;
                    }
                    break;
                case MultiTurn:
                    // 1 clears the turns above the encoder's single-turn bits, 3 sets the position zero.
                    if (value == 1 || value == 3)
                    {
                        s.Position = value == 3 ? 0 : s.Position & (1L << Math.Min((int)s.Reg[EncoderBits], 63)) - 1;
                        s.Reg[MultiTurn] = 0;
                    }
                    break;
                // Registers that later modules define beside their own code (alarm reset, test run,
                // sampling, tuning): add their cases here.
                case Alarm.Reset: Alarm.Write(s, value); break;
                case TestRun.DriveAllow: case Enable: case TestRun.StopCommand: case TestRun.JogSpeed:
                    TestRun.Write(s, address, value);
                    break;
                case Waveform.Command: Waveform.Write(s, value); break;
                case Tuning.Command: Tuning.Write(s, value); break;
                case Mechanical.Command: Mechanical.Write(s, value); break;
            }
        }

        /// <summary>
        /// The words that follow the drive's state: the run time and the status words (alarm bit 4 of
        /// 0x1F00; state in bits 1-3 of 0x1F0A: 1 idle, 2 run, 3 alarm, 4 power off).
        /// </summary>
        private void Refresh(Station s)
        {
            var t = _clock.Elapsed;
            for (int i = 0; i < 6; i += 3)
            {
                s.Reg[RunTime + i] = (ushort)t.TotalHours;
                s.Reg[RunTime + i + 1] = (ushort)t.Minutes;
                s.Reg[RunTime + i + 2] = (ushort)t.Seconds;
            }
            bool alarm = s.Reg[AlarmCode] != 0;
            s.Reg[StatusWord] = (ushort)(s.Reg[StatusWord] & ~0x10 | (alarm ? 0x10 : 0));
            s.Reg[StateWord] = (ushort)((PowerOff ? 4 : alarm ? 3 : s.Reg[Enable] == 1 ? 2 : 1) << 1);
            TestRun.Update(s);
            Waveform.Update(s);
            Tuning.Update(s);
            Mechanical.Update(s);
        }

        /// <summary>
        /// PDO frames carry no station: one object store for the drive. Reads answer 0x4F/0x4B/0x43
        /// by the object's size, writes store the value masked to the written width and answer 0x60.
        /// </summary>
        private byte[] Pdo(byte[] f)
        {
            uint address = (uint)(f[4] << 16 | f[5] << 8 | f[6]);
            uint value = (uint)(f[7] << 24 | f[8] << 16 | f[9] << 8 | f[10]);
            var reply = (byte[])f.Clone();
            switch (f[3])
            {
                case 0x40:
                    int size;
                    if (!_pdoSizes.TryGetValue(address, out size))
                        size = 4;
                    _pdo.TryGetValue(address, out value);
                    reply[3] = (byte)(size == 1 ? 0x4F : size == 2 ? 0x4B : 0x43);
                    break;
                case 0x2F:
                    value &= 0xFF;
                    goto default;
                case 0x2B:
                    value &= 0xFFFF;
                    goto default;
                default:
                    _pdo[address] = value;
                    reply[3] = 0x60;
                    break;
            }
            for (int i = 0; i < 4; i++)
                reply[7 + i] = (byte)(value >> 24 - 8 * i);
            return reply;
        }

        /// <summary>
        /// A command from outside: alarm CODE, clear, limit pot|not|rse|off, set ADDRESS VALUE (each
        /// optionally followed by a station number 1, 2; without it every station), poweroff, poweron,
        /// quit.
        /// </summary>
        public void Execute(string line)
        {
            string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0)
                return;
            lock (this)
            {
                try
                {
                    int args = p[0] == "set" ? 3 : p[0] == "alarm" || p[0] == "limit" ? 2 : 1;
                    var stations = p.Length > args ? new List<Station> { Stations[int.Parse(p[args]) - 1] } : Stations;
                    switch (p[0])
                    {
                        case "alarm":
                            ushort code = ushort.Parse(p[1]);
                            foreach (var s in stations)
                            {
                                for (int a = AlarmRecords + 4; a > AlarmRecords; a--)
                                    s.Reg[a] = s.Reg[a - 1];
                                s.Reg[AlarmRecords] = code;
                                s.Reg[AlarmCode] = code;
                                s.Reg[Enable] = 0;
                            }
                            break;
                        case "clear":
                            stations.ForEach(s => s.Reg[AlarmCode] = 0);
                            break;
                        case "limit":
                            int bit = Array.IndexOf(new[] { "rse", "pot", "not" }, p[1]);
                            stations.ForEach(s => s.Reg[StatusWord] = (ushort)(s.Reg[StatusWord] & ~0x1C0 | (bit < 0 ? 0 : 0x40 << bit)));
                            break;
                        case "set":
                            stations.ForEach(s => s.Reg[Number(p[1])] = (ushort)Number(p[2]));
                            break;
                        case "poweroff":
                            PowerOff = true;
                            Stations.ForEach(s => s.Reg[Enable] = 0);
                            break;
                        case "poweron":
                            PowerOff = false;
                            break;
                        case "quit":
                            Environment.Exit(0);
                            break;
                        default:
                            Console.Error.WriteLine("drive: unknown command: {0}", line);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("drive: {0}: {1}", line, ex.Message);
                }
            }
        }

        private static int Number(string text)
        {
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(text.Substring(2), 16) : int.Parse(text);
        }

        private void Trace(string direction, byte[] frame)
        {
            if (Log)
                Console.Error.WriteLine("{0:F3} {1} {2}", _clock.Elapsed.TotalSeconds, direction, Hex(frame));
        }

        private static string Hex(byte[] frame)
        {
            return BitConverter.ToString(frame).Replace('-', ' ');
        }
    }
}

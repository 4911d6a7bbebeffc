using System;
using System.Collections.Generic;
using Utility.ServoDataStructure;

namespace Utility
{
    /// <summary>
    /// Turns register words into parameter values and back: bit fields, 32-bit pairs (low word at
    /// the parameter's address) and 64-bit quads, and runs of consecutive addresses.
    /// </summary>
    public class ReadwriteOperation
    {
        /// <summary>
        /// length bits of value from startBit, read unsigned: BitRead(0x000E, 1, 3) gives 7.
        /// </summary>
        public static int BitRead(short value, int startBit, int length)
        {
            return (int)(((uint)(ushort)value >> startBit) & (uint)((1L << length) - 1));
        }

        /// <summary>
        /// True when any of the bits is set.
        /// </summary>
        public static bool BitsRead(short value, int startBit, int length)
        {
            return BitRead(value, startBit, length) != 0;
        }

        public static int TypeConversion(short word, bool isUnsigned)
        {
            return isUnsigned ? (ushort)word : word;
        }

        /// <summary>
        /// A plain parameter (BitLength 0) is the whole word, signed unless IsUnsigned; a bit
        /// field is its bits, unsigned.
        /// </summary>
        public static int ReadBits(RealParaItem item, short word)
        {
            if (item.BitLength == 0)
            {
                return TypeConversion(word, item.IsUnsigned);
            }
            return BitRead(word, item.StartBit, item.BitLength);
        }

        /// <summary>
        /// Joins the two words of a 32-bit parameter. P parameters (pulse counts, gear ratios) are
        /// kept in decimal halves, high × 10000 + low; the others are binary, high &lt;&lt; 16 | low.
        /// </summary>
        public static int ReadPulseParas(string serialNumber, int high, int low)
        {
            if (IsDecimalSplit(serialNumber))
            {
                return high * 10000 + low;
            }
            return (high << 16) | (low & 0xFFFF);
        }

        /// <summary>
        /// Words to write for one parameter at item.ModbusAddress: two for 32 bits (low first),
        /// four for 64 bits, otherwise one. A bit field reads the current word through read and
        /// changes only its own bits.
        /// </summary>
        public static short[] WriteBit(RealParaItem item, int value, Func<ushort, int, short[]> read)
        {
            if (item.BitLength == 32)
            {
                return SplitPair(item.SerialNumber, value);
            }
            if (item.BitLength == 64)
            {
                return new[] { (short)value, (short)(value >> 16), (short)(value >> 31), (short)(value >> 31) };
            }
            if (item.BitLength == 0)
            {
                return new[] { (short)value };
            }
            return new[] { SetBits(read(item.ModbusAddress, 1)[0], item, value) };
        }

        /// <summary>
        /// Replaces values with one entry per register, in the order Write lists the addresses:
        /// each item once (first value given for its serial), 32-bit items as low then high
        /// word. Bit fields of one word build on each other, so only the first reads the drive.
        /// </summary>
        public static void TarValue(List<RealParaItem> items, ref List<ServoParaVal> values, Func<ushort, int, short[]> read)
        {
            var words = new List<ServoParaVal>();
            var changedWords = new Dictionary<ushort, short>();
            foreach (var item in items)
            {
                var value = values.Find(v => v.SerialNumber == item.SerialNumber).Value;
                if (item.BitLength == 32)
                {
                    var pair = SplitPair(item.SerialNumber, value);
                    words.Add(new ServoParaVal(item.SerialNumber, pair[0]));
                    words.Add(new ServoParaVal(item.SerialNumber, pair[1]));
                    continue;
                }
                if (item.BitLength == 0 || item.BitLength == 64)
                {
                    words.Add(new ServoParaVal(item.SerialNumber, value));
                    continue;
                }
                short word;
                if (!changedWords.TryGetValue(item.ModbusAddress, out word))
                {
                    word = read(item.ModbusAddress, 1)[0];
                }
                word = SetBits(word, item, value);
                changedWords[item.ModbusAddress] = word;
                words.Add(new ServoParaVal(item.SerialNumber, word));
            }
            values = words;
        }

        /// <summary>
        /// Lengths of the runs of consecutive addresses, in list order: 5, 6, 7, 20, 21 gives 3, 2.
        /// </summary>
        public static List<int> Gouping(List<int> addresses)
        {
            var runs = new List<int>();
            for (int i = 0; i < addresses.Count; i++)
            {
                if (i > 0 && addresses[i] == addresses[i - 1] + 1)
                {
                    runs[runs.Count - 1]++;
                }
                else
                {
                    runs.Add(1);
                }
            }
            return runs;
        }

        /// <summary>
        /// words holds, in items order, one word per register of each item (1, 2 for 32 bits, 4
        /// for 64 bits). Every value takes the decoded value of its item.
        /// </summary>
        public static List<ServoParaVal> DataProcessing(List<RealParaItem> items, List<short> words, List<ServoParaVal> values)
        {
            var decoded = new Dictionary<string, int>();
            int index = 0;
            foreach (var item in items)
            {
                int count = RegisterCount(item);
                decoded[item.SerialNumber] = Decode(item, words.GetRange(index, count).ToArray(), 0);
                index += count;
            }
            values.ForEach(v => v.Value = decoded[v.SerialNumber]);
            return values;
        }

        /// <summary>
        /// Decodes each value from the group arrays read at connect: the item's address picks the
        /// group (0x0g00 → P group g, 0x1g00 → U group g) and the index in it. A value whose words
        /// lie beyond the array keeps its old value. progress gets 1 per value.
        /// </summary>
        public static List<ServoParaVal> DataProcessing(List<RealParaItem> items, Dictionary<DeviceInfo.PGroupParameter, short[]> groups, List<ServoParaVal> values, System.Action<int> progress)
        {
            foreach (var value in values)
            {
                var item = items.Find(i => i.SerialNumber == value.SerialNumber);
                int group = (item.ModbusAddress >> 8) & 0x0F;
                var key = item.ModbusAddress >= 0x1000 ? DeviceInfo.PGroupParameter.U000 + group : DeviceInfo.PGroupParameter.P100 + group;
                short[] words;
                int offset = item.ModbusAddress & 0xFF;
                if (groups.TryGetValue(key, out words) && offset + RegisterCount(item) <= words.Length)
                {
                    value.Value = Decode(item, words, offset);
                }
                progress?.Invoke(1);
            }
            return values;
        }

        /// <summary>
        /// Registers one parameter spans: 4 for 64 bits, 2 for 32 bits, otherwise 1.
        /// </summary>
        public static int RegisterCount(RealParaItem item)
        {
            return item.BitLength == 64 ? 4 : item.BitLength == 32 ? 2 : 1;
        }

        /// <summary>
        /// A parameter's value from its RegisterCount words, starting at words[offset].
        /// </summary>
        public static int Decode(RealParaItem item, short[] words, int offset)
        {
            if (item.BitLength == 32)
            {
                return ReadPulseParas(item.SerialNumber, TypeConversion(words[offset + 1], item.IsUnsigned), TypeConversion(words[offset], item.IsUnsigned));
            }
            if (item.BitLength == 64)
            {
                // Value holds 32 bits, so only the two low words count.
                return ((ushort)words[offset + 1] << 16) | (ushort)words[offset];
            }
            return ReadBits(item, words[offset]);
        }

        private static bool IsDecimalSplit(string serialNumber)
        {
            return serialNumber.StartsWith("P", StringComparison.Ordinal);
        }

        private static short[] SplitPair(string serialNumber, int value)
        {
            if (IsDecimalSplit(serialNumber))
            {
                return new[] { (short)(value % 10000), (short)(value / 10000) };
            }
            return new[] { (short)value, (short)(value >> 16) };
        }

        private static short SetBits(short word, RealParaItem item, int value)
        {
            int mask = ((1 << item.BitLength) - 1) << item.StartBit;
            return (short)((word & ~mask) | ((value << item.StartBit) & mask));
        }
    }
}

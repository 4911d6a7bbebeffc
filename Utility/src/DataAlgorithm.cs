using System;

namespace Utility
{
    /// <summary>
    /// Modbus CRC-16 and the byte and word conversions for the serial frames.
    /// </summary>
    public class DataAlgorithm
    {
        /// <summary>
        /// CRC-16/MODBUS (reflected polynomial 0xA001, start 0xFFFF) over the first length bytes.
        /// The frame carries crcLo first, then crcHi.
        /// </summary>
        public static void CalcCrc(byte[] data, int length, out byte crcLo, out byte crcHi)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            crcLo = (byte)(crc & 0xFF);
            crcHi = (byte)(crc >> 8);
        }

        /// <summary>
        /// High byte first: 0x1234 gives 12 34.
        /// </summary>
        public static byte[] UshortToByteArray(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// High byte first: 0x009A9B00 gives 00 9A 9B 00.
        /// </summary>
        public static byte[] UintToByteArray(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Two bytes per word, high byte first, as ByteArrayToShortArray reads them back.
        /// </summary>
        public static byte[] ShortArrayToByteArray(short[] values)
        {
            var bytes = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                bytes[2 * i] = (byte)(values[i] >> 8);
                bytes[2 * i + 1] = (byte)values[i];
            }
            return bytes;
        }

        /// <summary>
        /// Two bytes per word, high byte first; a trailing odd byte is dropped.
        /// </summary>
        public static short[] ByteArrayToShortArray(byte[] bytes)
        {
            var values = new short[bytes.Length / 2];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (short)((bytes[2 * i] << 8) | bytes[2 * i + 1]);
            }
            return values;
        }

        /// <summary>
        /// The float held in two words, low word first: words[index] and words[index + 1].
        /// </summary>
        public static float WordsToSingle(short[] words, int index)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes((ushort)words[index] | (ushort)words[index + 1] << 16), 0);
        }
    }
}

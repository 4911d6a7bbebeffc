/*
 * Builds Modbus function 0x10 (write multiple registers) requests and checks their replies. Each
 * value goes out high byte first, the CRC covers the whole frame before it, and the reply is only
 * validated, never decoded.
 */
using System;
using System.IO;
using Utility;

namespace Servo.Communication.Modbus
{
    class WordsWriter
    {
        public static byte[] Request_Buffer(byte slaveAdd, ushort addresss, short[] val)
        {
            MemoryStream ms = new MemoryStream(7 + val.Length * 2);

            ms.WriteByte(SerialComm.Zh[slaveAdd]);                      // 从站地址
            ms.WriteByte(0x10);                                         // 功能码 0X10
            ms.Write(DataAlgorithm.UshortToByteArray(addresss), 0, 2);  // 寄存器起始地址
            ms.Write(DataAlgorithm.UshortToByteArray((ushort)val.Length), 0, 2);    // 寄存器的数目
            ms.WriteByte((byte)(val.Length * 2));                       // 字节数等于寄存器数目乘以2  
            for (int i = 0; i < val.Length; i++)
            {
                var data = BitConverter.GetBytes(val[i]);

                // On a little-endian machine GetBytes puts the low byte first, so writing index 1
                // and then index 0 sends the value big-endian.
                ms.WriteByte(data[1]);
                ms.WriteByte(data[0]);
            }
            byte[] frame = ms.ToArray();
            byte crcLo, crcHi;
            DataAlgorithm.CalcCrc(frame, frame.Length, out crcLo, out crcHi);      //计算crc校验

            ms.WriteByte(crcLo);                         // 低位写入
            ms.WriteByte(crcHi);                         // 高位写入
            byte[] res = ms.ToArray();
            ms.Close();
            return res;
        }

        public static SerialComm.ErrorCode Response_Buffer(byte[] buf)
        {
            return SerialComm.CheckData(SerialComm.CommProtocol.Modbus, buf, 0x10);
        }

        public static int CalcNumToReceive(byte[] buf)
        {
            // The reply echoes address, function, start and count plus CRC, so it is 8 bytes
            // whatever the request size.
            return 8;
        }

        /// <summary>
        /// 计算合适的长度
        /// </summary>
        /// <param name="length">要写入的长度</param>
        public static int CalcFitLength(int length)
        {
            // With at most 123 registers the byte count 123 * 2 = 246 fits the single byte written
            // above. Out-of-range lengths fall back to 123.
            return length <= 123 && length > 0 ? length : 123;
        }
    }
}

/*
 * Builds the write request for a PDO object. The frame has three 0x3C bytes, a command byte chosen
 * by value width (1, 2 or 4 bytes), three address bytes, the four-byte value and a CRC over
 * everything before it.
 */
using System.IO;
using Utility;

namespace Servo.Communication.PdoComm
{
    class PdoWriter
    {
        public static byte[] Request_Buffer(byte slaveAdd, uint addresss, byte type, uint val)
        {
            MemoryStream ms = new MemoryStream(14);

            ms.WriteByte(0x3C);     // 头 60
            ms.WriteByte(0x3C);     // 头0 60
            ms.WriteByte(0x3C);     // 命令 60
            if (type == 0x01)
                ms.WriteByte(0x2F);     // 写 8位
            if (type == 0x02)
                ms.WriteByte(0x2B);     // 写16位
            if (type == 0x04)
                ms.WriteByte(0x23);     // 写32位

            //PDO地址
            ms.Write(DataAlgorithm.UintToByteArray(addresss), 1, 3);             // 写PDO的地址              

            // 要写的值
            ms.Write(DataAlgorithm.UintToByteArray(val), 0, 4);                  // 值

            byte[] src = ms.ToArray();
            byte crcLo, crcHi;
            DataAlgorithm.CalcCrc(src, src.Length, out crcLo, out crcHi);

            ms.WriteByte(crcLo);                         // 低位写入
            ms.WriteByte(crcHi);                         // 高位写入

            byte[] res = ms.ToArray();
            ms.Close();
            return res;
        }

        public static SerialComm.ErrorCode Response_Buffer(byte[] buf)
        {
            // Only an error reply or a bad CRC is detected here; the reply's value bytes are
            // ignored.
            return SerialComm.CheckData(SerialComm.CommProtocol.Pdo, buf, 0);
        }

    }
}

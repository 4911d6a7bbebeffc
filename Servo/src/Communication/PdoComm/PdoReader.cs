/*
 * Builds the read request for a PDO object in the 0x3C-headed protocol and decodes the value from
 * its reply. The request is three 0x3C bytes, command 0x40, three address bytes, a zero value and
 * a CRC. Response_Buffer checks the reply through SerialComm.CheckData and takes the value from
 * bytes 7 to 10.
 */
using System;
using System.IO;
using Utility;
namespace Servo.Communication.PdoComm
{
    class PdoReader
    {
        public static byte[] Request_Buffer(byte slaveAdd, uint addresss, byte type)
        {
            //创建内存流对象,设置空间为14个字节
            MemoryStream ms = new MemoryStream(14);

            ms.WriteByte(0x3C);     // 头 60
            ms.WriteByte(0x3C);     // 头0 60
            ms.WriteByte(0x3C);     // 命令 60
            ms.WriteByte(0x40);     //读 64

            /***************************************/
            ms.Write(DataAlgorithm.UintToByteArray(addresss), 1, 3); // 写PDO的地址              

            // A read still carries a four-byte value field, here zero, so the frame keeps the same
            // layout as a write.
            ms.Write(DataAlgorithm.UintToByteArray(0), 0, 4);        // 值

            //计算校验码
            byte[] src = ms.ToArray();
            byte crcLo, crcHi;
            DataAlgorithm.CalcCrc(src, src.Length, out crcLo, out crcHi);
            //添加校验码
            ms.WriteByte(crcLo);                         // 低位写入
            ms.WriteByte(crcHi);                         // 高位写入

            byte[] res = ms.ToArray();
            ms.Close();
            return res;
        }

        public static SerialComm.ErrorCode Response_Buffer(byte[] buf, byte type, out uint value)
        {
            value = 0;
            try
            {
                SerialComm.ErrorCode err = SerialComm.CheckData(SerialComm.CommProtocol.Pdo, buf, 0);

                if (err == SerialComm.ErrorCode.Success)
                {
                    // Bytes 7 to 10 are reversed so that BitConverter reads buf[10] as the lowest
                    // byte. Type 1 uses buf[10] alone, and any type other than 1, 2 or 4 is read
                    // as 32 bits.
                    byte[] valueBytes = new byte[4] { buf[10], buf[9], buf[8], buf[7] };
                    if (type == 1)
                        value = buf[10];
                    else if (type == 2)
                        value = BitConverter.ToUInt16(valueBytes, 0);
                    else if (type == 4)
                        value = BitConverter.ToUInt32(valueBytes, 0);
                    else
                        value = BitConverter.ToUInt32(valueBytes, 0);
                }
                return err;
            }
            catch (Exception)
            {
                // Any exception, such as a reply shorter than 11 bytes, becomes RecvDataErr
                // instead of propagating.
                return SerialComm.ErrorCode.RecvDataErr;
            }
        }
    }
}
